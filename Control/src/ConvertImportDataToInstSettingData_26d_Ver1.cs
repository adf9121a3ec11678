/*
 * Builds a new InstSettingsData from an import of type InstSettingsExportData_26d, copying most
 * fields one to one and turning flag fields into booleans with Convert.ToBoolean. The custom items
 * and the UV setting come from the import only when an ImportDataValidator accepts them; otherwise
 * they fall back to the matching value in the caller's current settings, instSettingsData. Default
 * tolerances are passed to the validator with both the imported and the current value. The group
 * name and group filter tables go through count checks before they are stored. Any exception
 * becomes a single read error, and on success the validator's NotSupportedList goes back through
 * the out parameter.
 */
using System;
using System.Collections.Generic;

using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// ConvertImportDataToInstSettingData for 26d.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26d_Ver1 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// Gets the instrument file version.
        /// </summary>
        public string FileVersion { get; }
        /// <summary>
        /// Tolerance ID keys assigned to DefaultToreranceId only when FUNCID_DATA_TOLERANCE_SEL is
        /// in the function list; the field is static, so every call assigns the same list object.
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>() { "ID_TOLERANCE_DLST", "ID_TOLERANCE_DSAST", "ID_TOLERANCE_DSBST", "ID_TOLERANCE_DCST", "ID_TOLERANCE_DHST", "ID_TOLERANCE_DESTSASB", "ID_TOLERANCE_MI" };

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertImportDataToInstSettingData_26d_Ver1"/> class.
        /// </summary>
        public ConvertImportDataToInstSettingData_26d_Ver1()
        {
            // Fixed at construction; the property has no setter, so callers can only read it.
            this.FileVersion = "1";
        }

        /// <summary>
        /// Convert InstSettingsExportData_26d to InstSettingsData.
        /// </summary>
        /// <param name="instSettingsExportData">IInstSettingsExportData</param>
        /// <param name="capabilityofSettingItemList">CapabilityofSettingItemList</param>
        /// <param name="capabilityofFunctionList">List<FunctionID></param>
        /// <param name="instSettingsData">InstSettingsData</param>
        /// <param name="hasUVCCoefficient">Dictionary<string, bool></param>
        /// <param name="iDResourceConverter">IDResourceConverter</param>
        /// <param name="outerNotSupportedList">Dictionary<string, string></param>
        /// <returns>InstSettingsData</returns>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // A type test with as: an export object of any other class, or a null argument, leaves
            // exportData null here instead of throwing.
            var exportData = instSettingsExportData as InstSettingsExportData_26d;
            // The message puts the runtime type name of the argument in brackets, and for a null
            // argument the ?. leaves that part empty. If execution goes on with exportData null,
            // the first field read in the try throws NullReferenceException, which the catch turns
            // into the read error.
            HathorAssert.Assert2(exportData != null, $"Unexpected class [{instSettingsExportData?.GetType().FullName}]");

            // The result is built from scratch, so any member not assigned below keeps the value
            // the InstSettingsData constructor gives it, not the value held in instSettingsData.
            var ret = new InstSettingsData();
            // One validator per call, shared by the custom item, UV, group and tolerance checks;
            // its NotSupportedList is read only after the try block has finished.
            var validator = new ImportDataValidator();

            // Every step that can fail while reading the import, both the conversions and the
            // validator calls, sits inside this try so the caller sees only one kind of error.
            try
            {
                // Convert.ToBoolean is applied to each flag field of the import; for a numeric
                // field any nonzero value gives true, and a value it cannot convert throws into
                // the catch below.
                ret.IsEnableAdminFunctionEnable = Convert.ToBoolean(exportData.IsEnableCheckAdmin);
                ret.UserType = exportData.UserType;
                ret.Language = exportData.Language;
                ret.DateFormat = exportData.DateFormat;
                ret.Brightness = exportData.Brightness;
                ret.DisplayDir = exportData.DisplayDir;
                ret.Password = exportData.Password;
                ret.InstMode = exportData.InstMode;
                ret.AutoPowerOffMin = exportData.AutoPowerOffMin;
                ret.CalIntervalHour = exportData.CalIntervalHour;
                ret.IsAnualCalOn = Convert.ToBoolean(exportData.IsAnualCalOn);
                ret.IsUserCalOn = Convert.ToBoolean(exportData.IsUserCalOn);
                ret.IsZeroCalSkipOn = Convert.ToBoolean(exportData.IsZeroCalSkipOn);
                ret.IsAutoPrint = Convert.ToBoolean(exportData.IsAutoPrint);
                ret.IsBeepOn = Convert.ToBoolean(exportData.IsBeepOn);
                // The import field IsTargetProtected is stored in IsTargetProtectOn, so target
                // protection follows the file rather than the current settings.
                ret.IsTargetProtectOn = Convert.ToBoolean(exportData.IsTargetProtected);
                ret.MeasMode = exportData.MeasMode;
                ret.Illminant1 = exportData.Illminant1;
                ret.Illminant2 = exportData.Illminant2;
                ret.Observer1 = exportData.Observer1;
                ret.Observer2 = exportData.Observer2;
                ret.ColorSpace = exportData.ColorSpace;
                ret.Equation = exportData.Equation;
                // Each of the fourteen custom item slots is decided on its own: if the validator
                // accepts the imported item against the setting capability list, that item is
                // stored; otherwise the slot keeps its value from instSettingsData. For example,
                // if only item 3 is refused, ret.CustomItem3 equals instSettingsData.CustomItem3
                // while the other thirteen come from the file.
                ret.CustomItem1 = validator.IsCapableToSetCustomItem(exportData.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem1 : instSettingsData.CustomItem1;
                ret.CustomItem2 = validator.IsCapableToSetCustomItem(exportData.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem2 : instSettingsData.CustomItem2;
                ret.CustomItem3 = validator.IsCapableToSetCustomItem(exportData.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem3 : instSettingsData.CustomItem3;
                ret.CustomItem4 = validator.IsCapableToSetCustomItem(exportData.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem4 : instSettingsData.CustomItem4;
                ret.CustomItem5 = validator.IsCapableToSetCustomItem(exportData.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem5 : instSettingsData.CustomItem5;
                ret.CustomItem6 = validator.IsCapableToSetCustomItem(exportData.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem6 : instSettingsData.CustomItem6;
                ret.CustomItem7 = validator.IsCapableToSetCustomItem(exportData.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem7 : instSettingsData.CustomItem7;
                ret.CustomItem8 = validator.IsCapableToSetCustomItem(exportData.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem8 : instSettingsData.CustomItem8;
                ret.CustomItem9 = validator.IsCapableToSetCustomItem(exportData.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem9 : instSettingsData.CustomItem9;
                ret.CustomItem10 = validator.IsCapableToSetCustomItem(exportData.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem10 : instSettingsData.CustomItem10;
                ret.CustomItem11 = validator.IsCapableToSetCustomItem(exportData.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem11 : instSettingsData.CustomItem11;
                ret.CustomItem12 = validator.IsCapableToSetCustomItem(exportData.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem12 : instSettingsData.CustomItem12;
                ret.CustomItem13 = validator.IsCapableToSetCustomItem(exportData.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem13 : instSettingsData.CustomItem13;
                ret.CustomItem14 = validator.IsCapableToSetCustomItem(exportData.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem14 : instSettingsData.CustomItem14;
                ret.AutoAverageNum = exportData.AutoAverageNum;
                ret.ManualAverageNum = exportData.ManualAverageNum;
                // The UV check is given the imported SpecComp, the function list, the setting
                // capability list and the hasUVCCoefficient map. If the check refuses, the current
                // UV from instSettingsData is kept, while SpecComp on the next line is still taken
                // from the import.
                ret.UV = validator.IsCapableToSetUVCondition(exportData.UV, exportData.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? exportData.UV : instSettingsData.UV;
                ret.SpecComp = exportData.SpecComp;
                ret.IsSMCMode = Convert.ToBoolean(exportData.IsSMCMode);
                ret.SMCNum = exportData.SMCNum;
                ret.SMCThreshold = exportData.SMCThreshold;
                ret.IsManualSave = Convert.ToBoolean(exportData.IsManualSave);
                ret.IsDisplayAbs = Convert.ToBoolean(exportData.IsDisplayAbs);
                ret.IsDisplayAbsGraph = Convert.ToBoolean(exportData.IsDisplayAbsGraph);
                ret.IsDisplayDif = Convert.ToBoolean(exportData.IsDisplayDif);
                ret.IsDisplayDifGraph = Convert.ToBoolean(exportData.IsDisplayDifGraph);
                ret.IsDisplayAbsDif = Convert.ToBoolean(exportData.IsDisplayAbsDif);
                ret.IsDisplayCustom = Convert.ToBoolean(exportData.IsDisplayCustom);
                ret.IsDisplayPassFail = Convert.ToBoolean(exportData.IsDisplayPassFail);
                ret.IsDisplaySpecGraph = Convert.ToBoolean(exportData.IsDisplaySpecGraph);
                // Auto target is never taken from the import: every file converted here gets it
                // switched off with a threshold of 0.5.
                ret.IsAutoTargetOn = false;
                ret.AutoTargetThreshold = Convert.ToSingle(0.5f);
                // Both count checks run before the group name table, target filter or group filter
                // table is stored; if either throws, none of them is assigned and control goes to
                // the catch.
                validator.CheckGroupCount(exportData.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(exportData.SelectedGroupForFilter);
                ret.AllGroupNameTable = exportData.AllGroupNameTable;
                // The target filter and the group filter table are read from the import, the table
                // from its SelectedGroupForFilter field.
                ret.TargetFilter = exportData.TargetFilter;
                ret.SelectGroupFilterTable = exportData.SelectedGroupForFilter;
                // Each default tolerance slot goes through the validator with the imported value
                // and the same slot from the current settings, and whatever it returns is stored.
                // The SCE slots are handled before the SCI slots here.
                ret.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(exportData.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                ret.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(exportData.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                ret.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(exportData.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                ret.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(exportData.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                ret.SCIParametricCMCc = exportData.SCIParametricCMCc;
                ret.SCIParametricCMCl = exportData.SCIParametricCMCl;
                ret.SCIParametricE94c = exportData.SCIParametricE94c;
                ret.SCIParametricE94l = exportData.SCIParametricE94l;
                ret.SCIParametricE94h = exportData.SCIParametricE94h;
                ret.SCIParametricE00c = exportData.SCIParametricE00c;
                ret.SCIParametricE00l = exportData.SCIParametricE00l;
                ret.SCIParametricE00h = exportData.SCIParametricE00h;
                ret.SCEParametricCMCc = exportData.SCEParametricCMCc;
                ret.SCEParametricCMCl = exportData.SCEParametricCMCl;
                ret.SCEParametricE94c = exportData.SCEParametricE94c;
                ret.SCEParametricE94l = exportData.SCEParametricE94l;
                ret.SCEParametricE94h = exportData.SCEParametricE94h;
                ret.SCEParametricE00c = exportData.SCEParametricE00c;
                ret.SCEParametricE00l = exportData.SCEParametricE00l;
                ret.SCEParametricE00h = exportData.SCEParametricE00h;
                ret.WarningLevel = exportData.WarningLevel;

                // DefaultToreranceId
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    // Without FUNCID_DATA_TOLERANCE_SEL in the function list, DefaultToreranceId
                    // is not set and keeps its value from the InstSettingsData constructor.
                    ret.DefaultToreranceId = _defaultToreranceIdList;
                }

                ret.IsCheckedAdminMeasMode = Convert.ToBoolean(exportData.IsCheckedAdminMeasMode);
                ret.IsCheckedAdminSpecComp = Convert.ToBoolean(exportData.IsCheckedAdminSpecComp);
                ret.IsCheckedAdminUV = Convert.ToBoolean(exportData.IsCheckedAdminUV);
                ret.IsCheckedAdminAutoAveNum = Convert.ToBoolean(exportData.IsCheckedAdminAutoAveNum);
                ret.IsCheckedAdminManAveNum = Convert.ToBoolean(exportData.IsCheckedAdminManAveNum);
                ret.IsCheckedAdminIsManualSave = Convert.ToBoolean(exportData.IsCheckedAdminIsManualSave);
                ret.IsCheckedAdminSMC = Convert.ToBoolean(exportData.IsCheckedAdminSMC);
                ret.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(exportData.IsCheckedAdminObsIllmi1);
                ret.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(exportData.IsCheckedAdminObsIllmi2);
                ret.IsCheckedAdminColorSpace = Convert.ToBoolean(exportData.IsCheckedAdminColorSpace);
                ret.IsCheckedAdminEquation = Convert.ToBoolean(exportData.IsCheckedAdminEquation);
                ret.IsCheckedAdminDisplayItems = Convert.ToBoolean(exportData.IsCheckedAdminDisplayItems);
                ret.IsCheckedAdminCustomItem = Convert.ToBoolean(exportData.IsCheckedAdminCustomItem);
                ret.IsCheckedAdminTolerance = Convert.ToBoolean(exportData.IsCheckedAdminTolerance);
                ret.IsCheckedAdminWarning = Convert.ToBoolean(exportData.IsCheckedAdminWarning);
                ret.IsCheckedAdminParametric = Convert.ToBoolean(exportData.IsCheckedAdminParametric);
                ret.IsCheckedAdminGroupName = Convert.ToBoolean(exportData.IsCheckedAdminGroupName);
                ret.IsCheckedAdminUserCal = Convert.ToBoolean(exportData.IsCheckedAdminUserCal);
                ret.IsCheckedAdminAnualCal = Convert.ToBoolean(exportData.IsCheckedAdminAnualCal);
                ret.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(exportData.IsCheckedAdminAutoPowerOff);
                ret.IsCheckedAdminCalInterval = Convert.ToBoolean(exportData.IsCheckedAdminCalInterval);
                ret.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(exportData.IsCheckedAdminZeroCalSkip);
                ret.IsCheckedAdminAutoPrint = Convert.ToBoolean(exportData.IsCheckedAdminAutoPrint);
                ret.IsCheckedAdminBeep = Convert.ToBoolean(exportData.IsCheckedAdminBeep);
                ret.IsCheckedAdminBrightness = Convert.ToBoolean(exportData.IsCheckedAdminBrightness);
                ret.IsCheckedAdminDisplayDir = Convert.ToBoolean(exportData.IsCheckedAdminDisplayDir);
                ret.IsCheckedAdminDate = Convert.ToBoolean(exportData.IsCheckedAdminDate);
                ret.IsCheckedAdminDateFormat = Convert.ToBoolean(exportData.IsCheckedAdminDateFormat);
                ret.IsCheckedAdminLanguage = Convert.ToBoolean(exportData.IsCheckedAdminLanguage);
                ret.IsCheckedAdminUserType = Convert.ToBoolean(exportData.IsCheckedAdminUserType);
                ret.IsCheckedAdminInstMode = Convert.ToBoolean(exportData.IsCheckedAdminInstMode);
                // The admin flags for target protect and target filter are read from the import
                // like the other admin flags.
                ret.IsCheckedAdminTargetProtect = Convert.ToBoolean(exportData.IsCheckedAdminTargetProtect);
                ret.IsCheckedAdminTargetFilter = Convert.ToBoolean(exportData.IsCheckedAdminTargetFilter);

                // The test reads the admin switch from the current settings in instSettingsData,
                // not the ret.IsEnableAdminFunctionEnable just taken from the import; when the
                // switch is off, IsCheckedAdminAutoTarget keeps its constructor value.
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    ret.IsCheckedAdminAutoTarget = false;
                }
            }
            catch
            {
                // The bare catch takes every exception type and throws a new Exception whose
                // message is the resource ID; the original exception is not attached, so its type
                // and message do not reach the caller.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // Reached only on the success path, after the custom item, UV, group and tolerance
            // checks have all run on this validator.
            outerNotSupportedList = validator.NotSupportedList;

            // The caller gets a new object; this method assigns nothing to instSettingsData and
            // only reads it for fallbacks and comparisons.
            return ret;
        }
    }
}
