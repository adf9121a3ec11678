/*
 * Turns a settings record of the InstSettingsExportData_26d type into a fresh InstSettingsData,
 * copying most fields directly and converting flag fields with Convert.ToBoolean. An
 * ImportDataValidator screens the custom items, the UV condition and the four default tolerances
 * against the capability lists. Where it declines a value, the caller's current InstSettingsData
 * supplies the value instead. Auto-target and default-tolerance-ID fields are written only when
 * the function list permits them. Any failure while mapping is rethrown as one generic error, and
 * after success the validator's NotSupportedList comes back through the out parameter.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Converter for the 26d export layout that reports file version "2"; besides that string it
    /// keeps no state, since every conversion creates its own validator, so one instance can be
    /// reused freely.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26d_Ver2 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// FileVersion is set once here and, having only a getter, cannot change later.
        /// </summary>
        public ConvertImportDataToInstSettingData_26d_Ver2()
        {
            FileVersion = "2";
        }

        /// <summary>
        /// Read-only tag for the import file format this converter accepts; this class always
        /// reports "2".
        /// </summary>
        public string FileVersion { get; }

        /// <summary>
        /// The result is a newly built object. instSettingsData is only read, as the fallback for
        /// values the validator declines, and none of its properties are assigned here.
        /// outerNotSupportedList receives a value only on a normal return.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData,
            CapabilityofSettingItemList capabilityofSettingItemList,
            List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient,
            IDResourceConverter iDResourceConverter,
            out Dictionary<string, string> outerNotSupportedList)
        {
            // The as-cast gives null instead of throwing when the export object has any other
            // type, such as another layout's export class, so the assertion below is the only type
            // check.
            InstSettingsExportData_26d exportData = instSettingsExportData as InstSettingsExportData_26d;

            // The message includes the real runtime type name, or empty brackets if the argument
            // is null, because of the ?. operator. Should execution go on with a null exportData,
            // the first property read in the try block throws and comes out as the generic read
            // error.
            HathorAssert.Assert2(exportData != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData");

            // Any property this method leaves unassigned, such as the auto-target settings or
            // DefaultToreranceId when their capability is absent, keeps the default of a new
            // InstSettingsData rather than the value in instSettingsData.
            InstSettingsData retInstSettingsData = new InstSettingsData();

            // A single validator serves every check in this call, so whatever it gathers in
            // NotSupportedList across them is returned as one collection at the end. Creating it
            // per call keeps separate imports from mixing.
            ImportDataValidator validator = new ImportDataValidator();

            // All field mapping down to the final admin flag sits under one catch, so one failing
            // field stops the whole conversion and no partial result escapes.
            try
            {
                // Convert.ToBoolean turns the stored flag into a bool. A numeric field gives false
                // for 0 and true for anything else. An unconvertible value throws and is reported
                // through the generic error below.
                retInstSettingsData.IsEnableAdminFunctionEnable = Convert.ToBoolean(exportData.IsEnableCheckAdmin);
                // Plain fields such as user type, language, password and the measurement
                // conditions are taken over unchanged, with no range or capability check here.
                retInstSettingsData.UserType = exportData.UserType;
                retInstSettingsData.Language = exportData.Language;
                retInstSettingsData.DateFormat = exportData.DateFormat;
                retInstSettingsData.Brightness = exportData.Brightness;
                retInstSettingsData.DisplayDir = exportData.DisplayDir;
                retInstSettingsData.Password = exportData.Password;
                retInstSettingsData.InstMode = exportData.InstMode;
                retInstSettingsData.AutoPowerOffMin = exportData.AutoPowerOffMin;
                retInstSettingsData.CalIntervalHour = exportData.CalIntervalHour;
                retInstSettingsData.IsAnualCalOn = Convert.ToBoolean(exportData.IsAnualCalOn);
                retInstSettingsData.IsUserCalOn = Convert.ToBoolean(exportData.IsUserCalOn);
                retInstSettingsData.IsZeroCalSkipOn = Convert.ToBoolean(exportData.IsZeroCalSkipOn);
                retInstSettingsData.IsAutoPrint = Convert.ToBoolean(exportData.IsAutoPrint);
                retInstSettingsData.IsBeepOn = Convert.ToBoolean(exportData.IsBeepOn);
                retInstSettingsData.IsTargetProtectOn = Convert.ToBoolean(exportData.IsTargetProtected);
                retInstSettingsData.MeasMode = exportData.MeasMode;
                retInstSettingsData.Illminant1 = exportData.Illminant1;
                retInstSettingsData.Illminant2 = exportData.Illminant2;
                retInstSettingsData.Observer1 = exportData.Observer1;
                retInstSettingsData.Observer2 = exportData.Observer2;
                retInstSettingsData.ColorSpace = exportData.ColorSpace;
                retInstSettingsData.Equation = exportData.Equation;

                // カスタムアイテム
                retInstSettingsData.CustomItem1 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem1 : instSettingsData.CustomItem1;

                retInstSettingsData.CustomItem2 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem2 : instSettingsData.CustomItem2;

                retInstSettingsData.CustomItem3 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem3 : instSettingsData.CustomItem3;

                retInstSettingsData.CustomItem4 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem4 : instSettingsData.CustomItem4;

                retInstSettingsData.CustomItem5 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem5 : instSettingsData.CustomItem5;

                retInstSettingsData.CustomItem6 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem6 : instSettingsData.CustomItem6;

                retInstSettingsData.CustomItem7 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem7 : instSettingsData.CustomItem7;

                retInstSettingsData.CustomItem8 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem8 : instSettingsData.CustomItem8;

                retInstSettingsData.CustomItem9 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem9 : instSettingsData.CustomItem9;

                retInstSettingsData.CustomItem10 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem10 : instSettingsData.CustomItem10;

                retInstSettingsData.CustomItem11 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem11 : instSettingsData.CustomItem11;

                retInstSettingsData.CustomItem12 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem12 : instSettingsData.CustomItem12;

                retInstSettingsData.CustomItem13 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem13 : instSettingsData.CustomItem13;

                retInstSettingsData.CustomItem14 = validator.IsCapableToSetCustomItem(
                    exportData.CustomItem14, capabilityofSettingItemList,iDResourceConverter) ? exportData.CustomItem14 : instSettingsData.CustomItem14;

                // Both averaging counts are copied directly, with no capability check.
                retInstSettingsData.AutoAverageNum = exportData.AutoAverageNum;
                retInstSettingsData.ManualAverageNum = exportData.ManualAverageNum;
                // UV is checked against the imported SpecComp rather than the current one, using
                // both capability lists and hasUVCCoefficient. When it is declined, the current UV
                // stays, yet SpecComp below is still taken from the file.
                retInstSettingsData.UV = validator.IsCapableToSetUVCondition(
                    exportData.UV, exportData.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? exportData.UV : instSettingsData.UV;
                // SpecComp has no capability check of its own; it was already an input to the UV
                // decision above.
                retInstSettingsData.SpecComp = exportData.SpecComp;
                // SMC mode and the display-item flags use the same flag conversion as the others.
                retInstSettingsData.IsSMCMode = Convert.ToBoolean(exportData.IsSMCMode);
                retInstSettingsData.SMCNum = exportData.SMCNum;
                retInstSettingsData.SMCThreshold = exportData.SMCThreshold;
                retInstSettingsData.IsManualSave = Convert.ToBoolean(exportData.IsManualSave);
                retInstSettingsData.IsDisplayAbs = Convert.ToBoolean(exportData.IsDisplayAbs);
                retInstSettingsData.IsDisplayAbsGraph = Convert.ToBoolean(exportData.IsDisplayAbsGraph);
                retInstSettingsData.IsDisplayDif = Convert.ToBoolean(exportData.IsDisplayDif);
                retInstSettingsData.IsDisplayDifGraph = Convert.ToBoolean(exportData.IsDisplayDifGraph);
                retInstSettingsData.IsDisplayAbsDif = Convert.ToBoolean(exportData.IsDisplayAbsDif);
                retInstSettingsData.IsDisplayCustom = Convert.ToBoolean(exportData.IsDisplayCustom);
                retInstSettingsData.IsDisplayPassFail = Convert.ToBoolean(exportData.IsDisplayPassFail);
                retInstSettingsData.IsDisplaySpecGraph = Convert.ToBoolean(exportData.IsDisplaySpecGraph);

                // オートターゲット
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    // The two auto-target fields are set together, and only when
                    // IsCapableToSetSettings accepts FUNCID_AUTOTARGET. Otherwise neither the
                    // imported nor the current values are used, and the fields keep the new
                    // object's defaults.
                    retInstSettingsData.IsAutoTargetOn = Convert.ToBoolean(exportData.IsAutoTargetOn);
                    retInstSettingsData.AutoTargetThreshold = exportData.AutoTargetThreshold;
                }

                // These checks run before the tables are copied, and nothing they return is used.
                // They can act only on the validator's state or by throwing, which the catch turns
                // into the generic error.
                validator.CheckGroupCount(exportData.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(exportData.SelectedGroupForFilter);

                // The group name table, target filter and selected-group filter come straight from
                // the export object, whatever the checks above found, unless one of those checks
                // threw.
                retInstSettingsData.AllGroupNameTable = exportData.AllGroupNameTable;
                retInstSettingsData.TargetFilter = exportData.TargetFilter;
                retInstSettingsData.SelectGroupFilterTable = exportData.SelectedGroupForFilter;
                // ValidateToleranceCapability gets both the imported and the current tolerance and
                // returns the one to keep. The choice happens inside the validator, not through a
                // conditional here as with the custom items.
                retInstSettingsData.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(
                    exportData.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                retInstSettingsData.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(
                    exportData.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                retInstSettingsData.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(
                    exportData.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                retInstSettingsData.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(
                    exportData.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                
                // The SCI and SCE parametric factors are copied with no validation.
                retInstSettingsData.SCIParametricCMCc = exportData.SCIParametricCMCc;
                retInstSettingsData.SCIParametricCMCl = exportData.SCIParametricCMCl;
                retInstSettingsData.SCIParametricE94c = exportData.SCIParametricE94c;
                retInstSettingsData.SCIParametricE94l = exportData.SCIParametricE94l;
                retInstSettingsData.SCIParametricE94h = exportData.SCIParametricE94h;
                retInstSettingsData.SCIParametricE00c = exportData.SCIParametricE00c;
                retInstSettingsData.SCIParametricE00l = exportData.SCIParametricE00l;
                retInstSettingsData.SCIParametricE00h = exportData.SCIParametricE00h;

                retInstSettingsData.SCEParametricCMCc = exportData.SCEParametricCMCc;
                retInstSettingsData.SCEParametricCMCl = exportData.SCEParametricCMCl;
                retInstSettingsData.SCEParametricE94c = exportData.SCEParametricE94c;
                retInstSettingsData.SCEParametricE94l = exportData.SCEParametricE94l;
                retInstSettingsData.SCEParametricE94h = exportData.SCEParametricE94h;
                retInstSettingsData.SCEParametricE00c = exportData.SCEParametricE00c;
                retInstSettingsData.SCEParametricE00l = exportData.SCEParametricE00l;
                retInstSettingsData.SCEParametricE00h = exportData.SCEParametricE00h;

                // WarningLevel is taken over without a check.
                retInstSettingsData.WarningLevel = exportData.WarningLevel;
                // This test looks at capabilityofFunctionList directly rather than through the
                // validator. A missing capability here adds no entry to NotSupportedList and
                // leaves DefaultToreranceId at its default.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    retInstSettingsData.DefaultToreranceId = exportData.DefaultToreranceId;
                }

                // The admin check flags, one for each setting group, are converted like the other
                // flags and copied regardless of the capability results above.
                retInstSettingsData.IsCheckedAdminMeasMode = Convert.ToBoolean(exportData.IsCheckedAdminMeasMode);
                retInstSettingsData.IsCheckedAdminSpecComp = Convert.ToBoolean(exportData.IsCheckedAdminSpecComp);
                retInstSettingsData.IsCheckedAdminUV = Convert.ToBoolean(exportData.IsCheckedAdminUV);
                retInstSettingsData.IsCheckedAdminAutoAveNum = Convert.ToBoolean(exportData.IsCheckedAdminAutoAveNum);
                retInstSettingsData.IsCheckedAdminManAveNum = Convert.ToBoolean(exportData.IsCheckedAdminManAveNum);
                retInstSettingsData.IsCheckedAdminIsManualSave = Convert.ToBoolean(exportData.IsCheckedAdminIsManualSave);
                retInstSettingsData.IsCheckedAdminSMC = Convert.ToBoolean(exportData.IsCheckedAdminSMC);
                retInstSettingsData.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(exportData.IsCheckedAdminObsIllmi1);
                retInstSettingsData.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(exportData.IsCheckedAdminObsIllmi2);
                retInstSettingsData.IsCheckedAdminColorSpace = Convert.ToBoolean(exportData.IsCheckedAdminColorSpace);
                retInstSettingsData.IsCheckedAdminEquation = Convert.ToBoolean(exportData.IsCheckedAdminEquation);
                retInstSettingsData.IsCheckedAdminDisplayItems = Convert.ToBoolean(exportData.IsCheckedAdminDisplayItems);
                retInstSettingsData.IsCheckedAdminCustomItem = Convert.ToBoolean(exportData.IsCheckedAdminCustomItem);
                retInstSettingsData.IsCheckedAdminTolerance = Convert.ToBoolean(exportData.IsCheckedAdminTolerance);
                retInstSettingsData.IsCheckedAdminWarning = Convert.ToBoolean(exportData.IsCheckedAdminWarning);
                retInstSettingsData.IsCheckedAdminParametric = Convert.ToBoolean(exportData.IsCheckedAdminParametric);
                retInstSettingsData.IsCheckedAdminGroupName = Convert.ToBoolean(exportData.IsCheckedAdminGroupName);
                retInstSettingsData.IsCheckedAdminUserCal = Convert.ToBoolean(exportData.IsCheckedAdminUserCal);
                retInstSettingsData.IsCheckedAdminAnualCal = Convert.ToBoolean(exportData.IsCheckedAdminAnualCal);
                retInstSettingsData.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(exportData.IsCheckedAdminAutoPowerOff);
                retInstSettingsData.IsCheckedAdminCalInterval = Convert.ToBoolean(exportData.IsCheckedAdminCalInterval);
                retInstSettingsData.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(exportData.IsCheckedAdminZeroCalSkip);
                retInstSettingsData.IsCheckedAdminAutoPrint = Convert.ToBoolean(exportData.IsCheckedAdminAutoPrint);
                retInstSettingsData.IsCheckedAdminBeep = Convert.ToBoolean(exportData.IsCheckedAdminBeep);
                retInstSettingsData.IsCheckedAdminBrightness = Convert.ToBoolean(exportData.IsCheckedAdminBrightness);
                retInstSettingsData.IsCheckedAdminDisplayDir = Convert.ToBoolean(exportData.IsCheckedAdminDisplayDir);
                retInstSettingsData.IsCheckedAdminDate = Convert.ToBoolean(exportData.IsCheckedAdminDate);
                retInstSettingsData.IsCheckedAdminDateFormat = Convert.ToBoolean(exportData.IsCheckedAdminDateFormat);
                retInstSettingsData.IsCheckedAdminLanguage = Convert.ToBoolean(exportData.IsCheckedAdminLanguage);
                retInstSettingsData.IsCheckedAdminUserType = Convert.ToBoolean(exportData.IsCheckedAdminUserType);
                retInstSettingsData.IsCheckedAdminInstMode = Convert.ToBoolean(exportData.IsCheckedAdminInstMode);
                retInstSettingsData.IsCheckedAdminTargetProtect = Convert.ToBoolean(exportData.IsCheckedAdminTargetProtect);
                retInstSettingsData.IsCheckedAdminTargetFilter = Convert.ToBoolean(exportData.IsCheckedAdminTargetFilter);
                retInstSettingsData.IsCheckedAdminAutoTarget = Convert.ToBoolean(exportData.IsCheckedAdminAutoTarget);
            }
            catch
            {
                // Every exception, whatever its type, is replaced by this one, whose message is a
                // resource key. The original exception is not attached, and because the method
                // exits by throwing, outerNotSupportedList is never assigned.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // Returns the validator's NotSupportedList to the caller; this line is reached only
            // after every step above succeeded.
            outerNotSupportedList = validator.NotSupportedList;
            return retInstSettingsData;
        }
    }
}
