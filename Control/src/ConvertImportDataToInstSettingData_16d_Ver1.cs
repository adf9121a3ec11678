/*
 * Builds a new settings object from a 16d export, field by field: most values are copied straight
 * across, numeric flags go through Convert.ToBoolean, and custom items, default tolerances, the
 * tolerance selection and user equations are checked against the device's capability lists first.
 * One ImportDataValidator runs every capability and count check in a call, and its
 * NotSupportedList becomes the out result. All copying sits in one try block, so any failure
 * becomes the same read-error exception and no partial result escapes. FileVersion reports the
 * export version, "1", that this converter reads.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// Reads a version "1" 16d export file into a new InstSettingsData. Items the connected device
    /// cannot set keep their values from instSettingsData, and those items are recorded in the
    /// validator's NotSupportedList.
    /// </summary>
    public class ConvertImportDataToInstSettingData_16d_Ver1 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// The version is fixed here and FileVersion has no setter, so every instance reports "1".
        /// </summary>
        public ConvertImportDataToInstSettingData_16d_Ver1()
        {
            this.FileVersion = "1";
        }
        /// <summary>
        /// A get-only auto property, assignable only in the constructor.
        /// </summary>
        public string FileVersion { get; }

        /// <summary>
        /// instSettingsData holds the current settings and is only read, as the fallback source for
        /// custom items and tolerances. capabilityofSettingItemList and iDResourceConverter go to
        /// every validator call. capabilityofFunctionList is used twice: for the
        /// tolerance-selection test and for user equation validation. Nothing is written to
        /// instSettingsData; the result is a separate object.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // A plain cast would throw on a mismatched type. The as cast gives null instead, so
            // the check below can report the real type name. The cast and the check run before the
            // try, so a failure here is not turned into ID_ERROR_READSETTINGFILE.
            InstSettingsExportData_16d instSettingExport = instSettingsExportData as InstSettingsExportData_16d;
            // Only InstSettingsExportData_16d is accepted here; any other export type, or null,
            // fails this assertion before any field is read.
            HathorAssert.Assert2(instSettingExport != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // A fresh object is filled, so a failure partway through never leaves instSettingsData
            // half-overwritten.
            InstSettingsData instSettingData = new InstSettingsData();
            // This one validator serves every check in this call. What its NotSupportedList holds
            // at the end is handed back as outerNotSupportedList.
            ImportDataValidator importDataValidator = new ImportDataValidator();

            // Any exception between here and the end of the block discards the partly filled
            // instSettingData. The caller sees only the rethrown read error.
            try
            {
                // Flags are stored as numbers in the file; Convert.ToBoolean turns zero into false
                // and any other value into true.
                instSettingData.IsEnableAdminFunctionEnable = System.Convert.ToBoolean(instSettingExport.IsEnableCheckAdmin);
                // These general settings are copied as they are. This method checks neither their
                // range nor whether the device supports them.
                instSettingData.UserType = instSettingExport.UserType;
                instSettingData.Language = instSettingExport.Language;
                instSettingData.DateFormat = instSettingExport.DateFormat;
                instSettingData.Brightness = instSettingExport.Brightness;
                instSettingData.DisplayDir = instSettingExport.DisplayDir;
                instSettingData.Password = instSettingExport.Password;

                instSettingData.InstMode = instSettingExport.InstMode;
                instSettingData.AutoPowerOffMin = instSettingExport.AutoPowerOffMin;
                instSettingData.CalIntervalHour = instSettingExport.CalIntervalHour;
                // If a flag's stored value cannot be converted, Convert.ToBoolean throws, the
                // catch below handles it, and the whole import fails rather than skipping that one
                // flag.
                instSettingData.IsAnualCalOn = System.Convert.ToBoolean(instSettingExport.IsAnualCalOn);
                instSettingData.IsUserCalOn = System.Convert.ToBoolean(instSettingExport.IsUserCalOn);
                instSettingData.IsZeroCalSkipOn = System.Convert.ToBoolean(instSettingExport.IsZeroCalSkipOn);
                instSettingData.IsAutoPrint = System.Convert.ToBoolean(instSettingExport.IsAutoPrint);
                instSettingData.IsBeepOn = System.Convert.ToBoolean(instSettingExport.IsBeepOn);
                instSettingData.IsTargetProtectOn = System.Convert.ToBoolean(instSettingExport.IsTargetProtected);
                instSettingData.IsWakeOnModeOn = System.Convert.ToBoolean(instSettingExport.IsWakeOnMode);

                // Measurement conditions, illuminants, observers, color space and equation are
                // taken from the file without any capability check, unlike the custom items that
                // follow.
                instSettingData.MeasMode = instSettingExport.MeasMode;
                instSettingData.Illminant1 = instSettingExport.Illminant1;
                instSettingData.Illminant2 = instSettingExport.Illminant2;
                instSettingData.Observer1 = instSettingExport.Observer1;
                instSettingData.Observer2 = instSettingExport.Observer2;
                instSettingData.ColorSpace = instSettingExport.ColorSpace;
                // Equation is the last unchecked field before the custom items. Moving it below
                // would not change the result, because each line writes its own property.
                instSettingData.Equation = instSettingExport.Equation;
                // A custom item is taken from the file only if the device supports it; otherwise
                // the current setting from instSettingsData is kept.
                instSettingData.CustomItem1 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem1 : instSettingsData.CustomItem1;
                // Each slot is checked on its own, with one validator call per slot. For example,
                // if the file's value for slot 2 is supported and slot 3's is not, slot 2 takes
                // the file value and slot 3 keeps the current setting. The result can mix imported
                // and current items.
                instSettingData.CustomItem2 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem2 : instSettingsData.CustomItem2;
                instSettingData.CustomItem3 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem3 : instSettingsData.CustomItem3;
                instSettingData.CustomItem4 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem4 : instSettingsData.CustomItem4;
                instSettingData.CustomItem5 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem5 : instSettingsData.CustomItem5;
                instSettingData.CustomItem6 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem6 : instSettingsData.CustomItem6;
                instSettingData.CustomItem7 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem7 : instSettingsData.CustomItem7;
                instSettingData.CustomItem8 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem8 : instSettingsData.CustomItem8;
                instSettingData.CustomItem9 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem9 : instSettingsData.CustomItem9;
                instSettingData.CustomItem10 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem10 : instSettingsData.CustomItem10;
                instSettingData.CustomItem11 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem11 : instSettingsData.CustomItem11;
                instSettingData.CustomItem12 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem12 : instSettingsData.CustomItem12;
                instSettingData.CustomItem13 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem13 : instSettingsData.CustomItem13;
                instSettingData.CustomItem14 = importDataValidator.IsCapableToSetCustomItem(instSettingExport.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? instSettingExport.CustomItem14 : instSettingsData.CustomItem14;
                // From here back to plain copies: averaging counts, specular component and save
                // mode get no capability check.
                instSettingData.AutoAverageNum = instSettingExport.AutoAverageNum;
                instSettingData.ManualAverageNum = instSettingExport.ManualAverageNum;
                instSettingData.SpecComp = instSettingExport.SpecComp;
                instSettingData.IsSMCMode = System.Convert.ToBoolean(instSettingExport.IsSMCMode);
                // SMCNum and SMCThreshold are copied even when IsSMCMode converts to false, so the
                // file's values are kept for later use.
                instSettingData.SMCNum = instSettingExport.SMCNum;
                instSettingData.SMCThreshold = instSettingExport.SMCThreshold;
                instSettingData.IsManualSave = System.Convert.ToBoolean(instSettingExport.IsManualSave);

                // Display-item flags are converted one by one. Each is independent of the others
                // and of the custom item checks above.
                instSettingData.IsDisplayAbs = System.Convert.ToBoolean(instSettingExport.IsDisplayAbs);
                instSettingData.IsDisplayAbsGraph = System.Convert.ToBoolean(instSettingExport.IsDisplayAbsGraph);
                instSettingData.IsDisplayDif = System.Convert.ToBoolean(instSettingExport.IsDisplayDif);
                instSettingData.IsDisplayDifGraph = System.Convert.ToBoolean(instSettingExport.IsDisplayDifGraph);
                instSettingData.IsDisplayAbsDif = System.Convert.ToBoolean(instSettingExport.IsDisplayAbsDif);
                instSettingData.IsDisplayCustom = System.Convert.ToBoolean(instSettingExport.IsDisplayCustom);
                instSettingData.IsDisplayPassFail = System.Convert.ToBoolean(instSettingExport.IsDisplayPassFail);
                instSettingData.IsDisplaySpecGraph = System.Convert.ToBoolean(instSettingExport.IsDisplaySpecGraph);

                instSettingData.IsAutoTargetOn = System.Convert.ToBoolean(instSettingExport.IsAutoTargetOn);
                // The threshold is copied whether or not IsAutoTargetOn is true.
                instSettingData.AutoTargetThreshold = instSettingExport.AutoTargetThreshold;
                instSettingData.IsOutputMinusOn = System.Convert.ToBoolean(instSettingExport.IsOutputMinusOn);

                // Both group tables are checked before either is assigned; if a check throws, it
                // surfaces as the read error below.
                importDataValidator.CheckGroupCount(instSettingExport.AllGroupNameTable);
                importDataValidator.CheckSelectGroupFilterCount(instSettingExport.SelectedGroupForFilter);
                // Assigned only after both count checks pass. A table that fails its check never
                // reaches the new object, because the exception jumps to the catch.
                instSettingData.AllGroupNameTable = instSettingExport.AllGroupNameTable;
                // TargetFilter gets no count check here, unlike the two group tables around it.
                instSettingData.TargetFilter = instSettingExport.TargetFilter;
                // The file's SelectedGroupForFilter is stored under the settings'
                // SelectGroupFilterTable name. Keep this pairing if either property is renamed.
                instSettingData.SelectGroupFilterTable = instSettingExport.SelectedGroupForFilter;

                // Each tolerance falls back to the matching current value from instSettingsData
                // when the device cannot take the imported one.
                instSettingData.SCEDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(instSettingExport.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                // The four tolerance calls are independent. If SCI tolerance 1 falls back to the
                // current value while SCE tolerance 1 is accepted, the result holds one imported
                // and one current tolerance.
                instSettingData.SCIDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(instSettingExport.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingData.SCEDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(instSettingExport.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                instSettingData.SCIDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(instSettingExport.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);

                // SCI parametric factors (CMC, E94, E94SP and E00) are copied straight from the
                // file. No capability check or fallback applies to them.
                instSettingData.SCIParametricCMCc = instSettingExport.SCIParametricCMCc;
                instSettingData.SCIParametricCMCl = instSettingExport.SCIParametricCMCl;
                instSettingData.SCIParametricE94c = instSettingExport.SCIParametricE94c;
                instSettingData.SCIParametricE94l = instSettingExport.SCIParametricE94l;
                instSettingData.SCIParametricE94h = instSettingExport.SCIParametricE94h;
                instSettingData.SCIParametricE94SPc = instSettingExport.SCIParametricE94SPc;
                instSettingData.SCIParametricE94SPl = instSettingExport.SCIParametricE94SPl;
                instSettingData.SCIParametricE94SPh = instSettingExport.SCIParametricE94SPh;
                instSettingData.SCIParametricE00c = instSettingExport.SCIParametricE00c;
                instSettingData.SCIParametricE00l = instSettingExport.SCIParametricE00l;
                instSettingData.SCIParametricE00h = instSettingExport.SCIParametricE00h;

                // The SCE set mirrors the SCI set above, with the same eleven factors in the same
                // order and likewise unchecked.
                instSettingData.SCEParametricCMCc = instSettingExport.SCEParametricCMCc;
                instSettingData.SCEParametricCMCl = instSettingExport.SCEParametricCMCl;
                instSettingData.SCEParametricE94c = instSettingExport.SCEParametricE94c;
                instSettingData.SCEParametricE94l = instSettingExport.SCEParametricE94l;
                instSettingData.SCEParametricE94h = instSettingExport.SCEParametricE94h;
                instSettingData.SCEParametricE94SPc = instSettingExport.SCEParametricE94SPc;
                instSettingData.SCEParametricE94SPl = instSettingExport.SCEParametricE94SPl;
                instSettingData.SCEParametricE94SPh = instSettingExport.SCEParametricE94SPh;
                instSettingData.SCEParametricE00c = instSettingExport.SCEParametricE00c;
                instSettingData.SCEParametricE00l = instSettingExport.SCEParametricE00l;
                instSettingData.SCEParametricE00h = instSettingExport.SCEParametricE00h;

                // WarningLevel is copied unchecked and does not depend on the tolerance-selection
                // function tested next.
                instSettingData.WarningLevel = instSettingExport.WarningLevel;

                // Without this function on the device, DefaultToreranceId is never assigned and
                // stays at the new object's default, not the current setting.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    // When the function is present, the file's id is taken without any further
                    // check against the tolerances assigned above.
                    instSettingData.DefaultToreranceId = instSettingExport.DefaultToreranceId;
                }

                // The function list is passed as well, so whether the imported user equations are
                // kept can depend on device functions as well as on setting items.
                instSettingData.UserEquationTable = importDataValidator.ValidateUserEquation(instSettingExport.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);

                // Administrator lock flags follow, one ToBoolean per flag. A flag not listed in
                // this run is never set and keeps the new object's default, whatever the file
                // holds.
                instSettingData.IsCheckedAdminMeasMode = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminMeasMode);
                instSettingData.IsCheckedAdminSpecComp = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminSpecComp);
                instSettingData.IsCheckedAdminAutoAveNum = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminAutoAveNum);
                instSettingData.IsCheckedAdminManAveNum = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminManAveNum);
                instSettingData.IsCheckedAdminIsManualSave = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminIsManualSave);
                instSettingData.IsCheckedAdminSMC = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminSMC);
                instSettingData.IsCheckedAdminObsIllmi1 = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminObsIllmi1);
                instSettingData.IsCheckedAdminObsIllmi2 = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminObsIllmi2);
                instSettingData.IsCheckedAdminColorSpace = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminColorSpace);
                instSettingData.IsCheckedAdminEquation = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminEquation);
                instSettingData.IsCheckedAdminDisplayItems = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminDisplayItems);
                instSettingData.IsCheckedAdminCustomItem = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminCustomItem);
                instSettingData.IsCheckedAdminTolerance = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminTolerance);
                instSettingData.IsCheckedAdminWarning = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminWarning);
                instSettingData.IsCheckedAdminParametric = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminParametric);
                instSettingData.IsCheckedAdminGroupName = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminGroupName);
                instSettingData.IsCheckedAdminUserCal = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminUserCal);
                instSettingData.IsCheckedAdminAnualCal = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminAnualCal);
                instSettingData.IsCheckedAdminAutoPowerOff = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminAutoPowerOff);
                instSettingData.IsCheckedAdminCalInterval = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminCalInterval);
                instSettingData.IsCheckedAdminZeroCalSkip = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminZeroCalSkip);
                instSettingData.IsCheckedAdminAutoPrint = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminAutoPrint);
                instSettingData.IsCheckedAdminBeep = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminBeep);
                instSettingData.IsCheckedAdminBrightness = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminBrightness);
                instSettingData.IsCheckedAdminDisplayDir = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminDisplayDir);
                instSettingData.IsCheckedAdminDate = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminDate);
                instSettingData.IsCheckedAdminDateFormat = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminDateFormat);
                instSettingData.IsCheckedAdminLanguage = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminLanguage);
                instSettingData.IsCheckedAdminUserType = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminUserType);
                instSettingData.IsCheckedAdminInstMode = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminInstMode);
                instSettingData.IsCheckedAdminTargetProtect = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminTargetProtect);
                instSettingData.IsCheckedAdminWakeOnMode = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminWakeOnMode);
                instSettingData.IsCheckedAdminTargetFilter = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminTargetFilter);
                instSettingData.IsCheckedAdminAutoTarget = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminAutoTarget);
                // This is the last assignment in the try. Only after it completes does control
                // reach the out assignment below.
                instSettingData.IsCheckedAdminOutputMinus = System.Convert.ToBoolean(instSettingExport.IsCheckedAdminOutputMinus);
            }
            catch
            {
                // Every exception in the block, including a failed validator check, is turned into
                // this single resource ID and the cause is lost.
                throw new System.Exception("ID_ERROR_READSETTINGFILE");
            }

            // Filled in only on success; it lists the items that were replaced by current values.
            outerNotSupportedList = importDataValidator.NotSupportedList;
            // The returned object is new, so the caller decides whether and when it replaces the
            // current settings.
            return instSettingData;
        }
    }
}
