/*
 * Builds a new InstSettingsData from a 26d settings export of version "1.00.0005", merged with the
 * instrument's current settings. Most fields are copied from the file, and flags go through
 * Convert.ToBoolean. Only the four default tolerances and the group-name count pass through
 * ImportDataValidator; custom items and UV are taken from the file as they are. The target filter,
 * the selected filter groups, target protection and their two admin flags come from the current
 * settings rather than the file. Any exception during the copy becomes ID_ERROR_READSETTINGFILE,
 * and on success the validator's NotSupportedList is returned through the out parameter.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Belongs to the CM-26d collection and is matched only when the file's FileVersion is exactly
    /// "1.00.0005".
    /// </summary>
    public class ConvertImportDataToInstSettingData_26d_Ver1_00_0005 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// Tolerance IDs assigned as DefaultToreranceId when the tolerance-selection function is
        /// present. This one static list object is shared by every result this converter produces,
        /// so its contents must not be changed through a result.
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>
        {
            "ID_TOLERANCE_DLST",
            "ID_TOLERANCE_DSAST",
            "ID_TOLERANCE_DSBST",
            "ID_TOLERANCE_DCST",
            "ID_TOLERANCE_DHST",
            "ID_TOLERANCE_DESTSASB",
            "ID_TOLERANCE_MI"
        };

        public string FileVersion { get; }

        public ConvertImportDataToInstSettingData_26d_Ver1_00_0005()
        {
            // The dots mean this version can only be matched by ImportDataConverter's string
            // comparison; int.Parse, which that class uses when nothing matches, would throw on
            // this text.
            FileVersion = "1.00.0005";
        }

        /// <summary>
        /// instSettingsData is only read: it supplies the carried-over target settings, the
        /// fallbacks passed to the tolerance checks and the admin-enable check. The result is a new
        /// object, and a null argument surfaces as ID_ERROR_READSETTINGFILE through the catch.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // The as cast yields null instead of throwing when the export object is not
            // InstSettingsExportData_26d.
            var fileData = instSettingsExportData as InstSettingsExportData_26d;

            // If execution continues past the assertion with fileData null, the first property
            // read inside the try throws, and the catch reports that as ID_ERROR_READSETTINGFILE.
            HathorAssert.Assert2(fileData != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData");

            // Fields not assigned below keep the values of a freshly constructed InstSettingsData,
            // including DefaultToreranceId and IsCheckedAdminAutoTarget when their conditions are
            // false.
            var setInstSettingsData = new InstSettingsData();
            // The validator is created per call, and its NotSupportedList is the one returned
            // through the out parameter.
            var validator = new ImportDataValidator();

            // Every read of the file and of the current settings is inside this try, so any
            // failure leaves the method as one fixed error.
            try
            {
                // general setting
                setInstSettingsData.IsEnableAdminFunctionEnable = Convert.ToBoolean(fileData.IsEnableCheckAdmin);
                setInstSettingsData.UserType = fileData.UserType;
                setInstSettingsData.Language = fileData.Language;
                setInstSettingsData.DateFormat = fileData.DateFormat;
                setInstSettingsData.Brightness = fileData.Brightness;
                setInstSettingsData.DisplayDir = fileData.DisplayDir;
                setInstSettingsData.Password = fileData.Password;
                setInstSettingsData.InstMode = fileData.InstMode;
                setInstSettingsData.AutoPowerOffMin = fileData.AutoPowerOffMin;
                setInstSettingsData.CalIntervalHour = fileData.CalIntervalHour;
                // Where the source is a string, Convert.ToBoolean accepts only "True" or "False"
                // (ignoring case) and throws FormatException otherwise; for a numeric source, any
                // non-zero value gives true.
                setInstSettingsData.IsAnualCalOn = Convert.ToBoolean(fileData.IsAnualCalOn);
                setInstSettingsData.IsUserCalOn = Convert.ToBoolean(fileData.IsUserCalOn);
                setInstSettingsData.IsZeroCalSkipOn = Convert.ToBoolean(fileData.IsZeroCalSkipOn);
                setInstSettingsData.IsAutoPrint = Convert.ToBoolean(fileData.IsAutoPrint);
                setInstSettingsData.IsBeepOn = Convert.ToBoolean(fileData.IsBeepOn);

                // measure condition
                setInstSettingsData.MeasMode = fileData.MeasMode;
                setInstSettingsData.Illminant1 = fileData.Illminant1;
                setInstSettingsData.Illminant2 = fileData.Illminant2;
                setInstSettingsData.Observer1 = fileData.Observer1;
                setInstSettingsData.Observer2 = fileData.Observer2;
                setInstSettingsData.ColorSpace = fileData.ColorSpace;
                setInstSettingsData.Equation = fileData.Equation;
                // Custom items are copied from the file as they are, with no capability check and
                // no fallback to the current setting.
                setInstSettingsData.CustomItem1 = fileData.CustomItem1;
                setInstSettingsData.CustomItem2 = fileData.CustomItem2;
                setInstSettingsData.CustomItem3 = fileData.CustomItem3;
                setInstSettingsData.CustomItem4 = fileData.CustomItem4;
                setInstSettingsData.CustomItem5 = fileData.CustomItem5;
                setInstSettingsData.CustomItem6 = fileData.CustomItem6;
                setInstSettingsData.CustomItem7 = fileData.CustomItem7;
                setInstSettingsData.CustomItem8 = fileData.CustomItem8;
                setInstSettingsData.CustomItem9 = fileData.CustomItem9;
                setInstSettingsData.CustomItem10 = fileData.CustomItem10;
                setInstSettingsData.CustomItem11 = fileData.CustomItem11;
                setInstSettingsData.CustomItem12 = fileData.CustomItem12;
                setInstSettingsData.CustomItem13 = fileData.CustomItem13;
                setInstSettingsData.CustomItem14 = fileData.CustomItem14;
                setInstSettingsData.AutoAverageNum = fileData.AutoAverageNum;
                setInstSettingsData.ManualAverageNum = fileData.ManualAverageNum;
                // UV is copied from the file without validation and without a fallback to the
                // current value.
                setInstSettingsData.UV = fileData.UV;
                setInstSettingsData.SpecComp = fileData.SpecComp;
                setInstSettingsData.IsSMCMode = Convert.ToBoolean(fileData.IsSMCMode);
                setInstSettingsData.SMCNum = fileData.SMCNum;
                setInstSettingsData.SMCThreshold = fileData.SMCThreshold;
                setInstSettingsData.IsManualSave = Convert.ToBoolean(fileData.IsManualSave);
                setInstSettingsData.IsDisplayAbs = Convert.ToBoolean(fileData.IsDisplayAbs);
                setInstSettingsData.IsDisplayAbsGraph = Convert.ToBoolean(fileData.IsDisplayAbsGraph);
                setInstSettingsData.IsDisplayDif = Convert.ToBoolean(fileData.IsDisplayDif);
                setInstSettingsData.IsDisplayDifGraph = Convert.ToBoolean(fileData.IsDisplayDifGraph);
                setInstSettingsData.IsDisplayAbsDif = Convert.ToBoolean(fileData.IsDisplayAbsDif);
                setInstSettingsData.IsDisplayCustom = Convert.ToBoolean(fileData.IsDisplayCustom);
                setInstSettingsData.IsDisplayPassFail = Convert.ToBoolean(fileData.IsDisplayPassFail);
                setInstSettingsData.IsDisplaySpecGraph = Convert.ToBoolean(fileData.IsDisplaySpecGraph);
                // Auto-target is not read from this file version: it is switched off and the
                // threshold is set to 0.5 on every import.
                setInstSettingsData.IsAutoTargetOn = false;
                setInstSettingsData.AutoTargetThreshold = 0.5f;
                // Only the group-name count is checked. The selected filter groups are not taken
                // from the file in this version; they are carried over from the current settings
                // further down.
                validator.CheckGroupCount(fileData.AllGroupNameTable);
                setInstSettingsData.AllGroupNameTable = fileData.AllGroupNameTable;

                // tolerance
                setInstSettingsData.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(fileData.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                setInstSettingsData.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(fileData.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                setInstSettingsData.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(fileData.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                setInstSettingsData.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(fileData.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // The parametric coefficients are copied without validation.
                setInstSettingsData.SCIParametricCMCc = fileData.SCIParametricCMCc;
                setInstSettingsData.SCIParametricCMCl = fileData.SCIParametricCMCl;
                setInstSettingsData.SCIParametricE94c = fileData.SCIParametricE94c;
                setInstSettingsData.SCIParametricE94l = fileData.SCIParametricE94l;
                setInstSettingsData.SCIParametricE94h = fileData.SCIParametricE94h;
                setInstSettingsData.SCIParametricE00c = fileData.SCIParametricE00c;
                setInstSettingsData.SCIParametricE00l = fileData.SCIParametricE00l;
                setInstSettingsData.SCIParametricE00h = fileData.SCIParametricE00h;
                setInstSettingsData.SCEParametricCMCc = fileData.SCEParametricCMCc;
                setInstSettingsData.SCEParametricCMCl = fileData.SCEParametricCMCl;
                setInstSettingsData.SCEParametricE94c = fileData.SCEParametricE94c;
                setInstSettingsData.SCEParametricE94l = fileData.SCEParametricE94l;
                setInstSettingsData.SCEParametricE94h = fileData.SCEParametricE94h;
                setInstSettingsData.SCEParametricE00c = fileData.SCEParametricE00c;
                setInstSettingsData.SCEParametricE00l = fileData.SCEParametricE00l;
                setInstSettingsData.SCEParametricE00h = fileData.SCEParametricE00h;

                // exclude setting
                setInstSettingsData.WarningLevel = fileData.WarningLevel;

                // admin
                setInstSettingsData.IsCheckedAdminMeasMode = Convert.ToBoolean(fileData.IsCheckedAdminMeasMode);
                // Each admin lock flag is converted separately, and one value that cannot be
                // converted fails the whole import.
                setInstSettingsData.IsCheckedAdminSpecComp = Convert.ToBoolean(fileData.IsCheckedAdminSpecComp);
                setInstSettingsData.IsCheckedAdminUV = Convert.ToBoolean(fileData.IsCheckedAdminUV);
                setInstSettingsData.IsCheckedAdminAutoAveNum = Convert.ToBoolean(fileData.IsCheckedAdminAutoAveNum);
                setInstSettingsData.IsCheckedAdminManAveNum = Convert.ToBoolean(fileData.IsCheckedAdminManAveNum);
                setInstSettingsData.IsCheckedAdminIsManualSave = Convert.ToBoolean(fileData.IsCheckedAdminIsManualSave);
                setInstSettingsData.IsCheckedAdminSMC = Convert.ToBoolean(fileData.IsCheckedAdminSMC);
                setInstSettingsData.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(fileData.IsCheckedAdminObsIllmi1);
                setInstSettingsData.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(fileData.IsCheckedAdminObsIllmi2);
                setInstSettingsData.IsCheckedAdminColorSpace = Convert.ToBoolean(fileData.IsCheckedAdminColorSpace);
                setInstSettingsData.IsCheckedAdminEquation = Convert.ToBoolean(fileData.IsCheckedAdminEquation);
                setInstSettingsData.IsCheckedAdminDisplayItems = Convert.ToBoolean(fileData.IsCheckedAdminDisplayItems);
                setInstSettingsData.IsCheckedAdminCustomItem = Convert.ToBoolean(fileData.IsCheckedAdminCustomItem);
                setInstSettingsData.IsCheckedAdminTolerance = Convert.ToBoolean(fileData.IsCheckedAdminTolerance);
                setInstSettingsData.IsCheckedAdminWarning = Convert.ToBoolean(fileData.IsCheckedAdminWarning);
                setInstSettingsData.IsCheckedAdminParametric = Convert.ToBoolean(fileData.IsCheckedAdminParametric);
                setInstSettingsData.IsCheckedAdminGroupName = Convert.ToBoolean(fileData.IsCheckedAdminGroupName);
                setInstSettingsData.IsCheckedAdminUserCal = Convert.ToBoolean(fileData.IsCheckedAdminUserCal);
                setInstSettingsData.IsCheckedAdminAnualCal = Convert.ToBoolean(fileData.IsCheckedAdminAnualCal);
                setInstSettingsData.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(fileData.IsCheckedAdminAutoPowerOff);
                setInstSettingsData.IsCheckedAdminCalInterval = Convert.ToBoolean(fileData.IsCheckedAdminCalInterval);
                setInstSettingsData.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(fileData.IsCheckedAdminZeroCalSkip);
                setInstSettingsData.IsCheckedAdminAutoPrint = Convert.ToBoolean(fileData.IsCheckedAdminAutoPrint);
                setInstSettingsData.IsCheckedAdminBeep = Convert.ToBoolean(fileData.IsCheckedAdminBeep);
                setInstSettingsData.IsCheckedAdminBrightness = Convert.ToBoolean(fileData.IsCheckedAdminBrightness);
                setInstSettingsData.IsCheckedAdminDisplayDir = Convert.ToBoolean(fileData.IsCheckedAdminDisplayDir);
                setInstSettingsData.IsCheckedAdminDate = Convert.ToBoolean(fileData.IsCheckedAdminDate);
                setInstSettingsData.IsCheckedAdminDateFormat = Convert.ToBoolean(fileData.IsCheckedAdminDateFormat);
                setInstSettingsData.IsCheckedAdminLanguage = Convert.ToBoolean(fileData.IsCheckedAdminLanguage);
                setInstSettingsData.IsCheckedAdminUserType = Convert.ToBoolean(fileData.IsCheckedAdminUserType);
                setInstSettingsData.IsCheckedAdminInstMode = Convert.ToBoolean(fileData.IsCheckedAdminInstMode);
                // These five values are not read from the file; the current settings' values are
                // carried over, so importing this version leaves the target filter, the filter
                // groups and target protection as they were.
                setInstSettingsData.TargetFilter = instSettingsData.TargetFilter;
                setInstSettingsData.SelectGroupFilterTable = instSettingsData.SelectGroupFilterTable;
                setInstSettingsData.IsTargetProtectOn = instSettingsData.IsTargetProtectOn;
                setInstSettingsData.IsCheckedAdminTargetProtect = instSettingsData.IsCheckedAdminTargetProtect;
                setInstSettingsData.IsCheckedAdminTargetFilter = instSettingsData.IsCheckedAdminTargetFilter;
                // If the function list lacks FUNCID_DATA_TOLERANCE_SEL, DefaultToreranceId keeps
                // the fresh object's value.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    setInstSettingsData.DefaultToreranceId = _defaultToreranceIdList;
                }
                // The condition reads the current settings' admin-enable flag, not the one
                // imported from the file. When that flag is true, the auto-target admin lock is
                // cleared.
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    setInstSettingsData.IsCheckedAdminAutoTarget = false;
                }
            }
            catch
            {
                // The original exception is dropped, and only this fixed message key reaches the
                // caller.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // This line runs only when no exception occurred, so the out parameter is assigned
            // only on a normal return.
            outerNotSupportedList = validator.NotSupportedList;

            return setInstSettingsData;
        }
    }
}
