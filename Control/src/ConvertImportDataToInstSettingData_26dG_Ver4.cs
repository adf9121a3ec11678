/*
 * Builds a new InstSettingsData from an imported InstSettingsExportData_26dG object, for the
 * import format whose FileVersion is "4". Plain values are copied across, and flags are converted
 * with Convert.ToBoolean. A per-call ImportDataValidator checks custom items, UV and default
 * tolerances against the capability lists, with the current instSettingsData values passed in.
 * Auto-target, wake-on mode and the default tolerance ID are written only when the matching
 * function is supported. Items the validator rejects are returned through the out parameter, and
 * any exception during the copy becomes one generic read-error exception.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// Converter class for version 4 format.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26dG_Ver4 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// <a>ConvertImportDataToInstSettingData_26dG_Ver4</a> constructor.
        /// </summary>
        public ConvertImportDataToInstSettingData_26dG_Ver4()
        {
            // Fixed format tag for this converter, assigned only here and read through the
            // get-only FileVersion.
            this.FileVersion = "4";
        }

        /// <summary>Gets the file type of import data.</summary>
        public string FileVersion { get; }

        /// <summary>
        /// Convert data.
        /// </summary>
        /// <param name="instSettingsExportData">IInstSettingsExportData.</param>
        /// <param name="capabilityofSettingItemList">CapabilityofSettingItemList.</param>
        /// <param name="capabilityofFunctionList">Function List.</param>
        /// <param name="instSettingsData">InstSettingsData.</param>
        /// <param name="hasUVCCoefficient">Has UV coefficient.</param>
        /// <param name="iDResourceConverter">Resource converter.</param>
        /// <param name="outerNotSupportedList">Items that are not supported.</param>
        /// <returns>Instrument setting data.</returns>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // The "as" cast yields null instead of throwing for a null input or for any other
            // export type.
            var v4 = instSettingsExportData as InstSettingsExportData_26dG;
            // Should this assertion return, a null v4 still fails at the first member access
            // inside the try and ends as the read-error exception.
            HathorAssert.Assert2(v4 != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // Starts empty instead of from instSettingsData, so every property not assigned below
            // holds the new object's initial value, not the instrument's current one.
            var data = new InstSettingsData();

            // A new validator for each call keeps NotSupportedList limited to this import's
            // rejections.
            var validator = new ImportDataValidator();

            // All reads of the import object and all validator calls sit in this block, so any
            // failure in them reaches the single catch below.
            try
            {
                // For a string source, Convert.ToBoolean maps only "True" or "False" (any letter
                // case) and throws on other text. That throw aborts the import with the read
                // error.
                data.IsEnableAdminFunctionEnable = Convert.ToBoolean(v4.IsEnableCheckAdmin);

                data.UserType = v4.UserType;
                data.Language = v4.Language;
                data.DateFormat = v4.DateFormat;
                data.Brightness = v4.Brightness;
                data.DisplayDir = v4.DisplayDir;
                // The imported password is stored as given, with no check in this method.
                data.Password = v4.Password;
                data.InstMode = v4.InstMode;
                data.AutoPowerOffMin = v4.AutoPowerOffMin;
                data.CalIntervalHour = v4.CalIntervalHour;
                data.IsAnualCalOn = Convert.ToBoolean(v4.IsAnualCalOn);
                data.IsUserCalOn = Convert.ToBoolean(v4.IsUserCalOn);
                data.IsZeroCalSkipOn = Convert.ToBoolean(v4.IsZeroCalSkipOn);
                data.IsAutoPrint = Convert.ToBoolean(v4.IsAutoPrint);
                data.IsBeepOn = Convert.ToBoolean(v4.IsBeepOn);
                data.IsTargetProtectOn = Convert.ToBoolean(v4.IsTargetProtected);
                data.MeasMode = v4.MeasMode;
                data.Illminant1 = v4.Illminant1;
                data.Illminant2 = v4.Illminant2;
                data.Observer1 = v4.Observer1;
                data.Observer2 = v4.Observer2;
                data.ColorSpace = v4.ColorSpace;
                data.Equation = v4.Equation;

                // Each custom slot takes the imported item only if the validator accepts it and
                // otherwise keeps the current one. For example, if CustomItem7 is rejected,
                // data.CustomItem7 becomes instSettingsData.CustomItem7. Each of the fourteen
                // slots is decided on its own.
                data.CustomItem1 = validator.IsCapableToSetCustomItem(v4.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem1 : instSettingsData.CustomItem1;
                data.CustomItem2 = validator.IsCapableToSetCustomItem(v4.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem2 : instSettingsData.CustomItem2;
                data.CustomItem3 = validator.IsCapableToSetCustomItem(v4.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem3 : instSettingsData.CustomItem3;
                data.CustomItem4 = validator.IsCapableToSetCustomItem(v4.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem4 : instSettingsData.CustomItem4;
                data.CustomItem5 = validator.IsCapableToSetCustomItem(v4.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem5 : instSettingsData.CustomItem5;
                data.CustomItem6 = validator.IsCapableToSetCustomItem(v4.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem6 : instSettingsData.CustomItem6;
                data.CustomItem7 = validator.IsCapableToSetCustomItem(v4.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem7 : instSettingsData.CustomItem7;
                data.CustomItem8 = validator.IsCapableToSetCustomItem(v4.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem8 : instSettingsData.CustomItem8;
                data.CustomItem9 = validator.IsCapableToSetCustomItem(v4.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem9 : instSettingsData.CustomItem9;
                data.CustomItem10 = validator.IsCapableToSetCustomItem(v4.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem10 : instSettingsData.CustomItem10;
                data.CustomItem11 = validator.IsCapableToSetCustomItem(v4.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem11 : instSettingsData.CustomItem11;
                data.CustomItem12 = validator.IsCapableToSetCustomItem(v4.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem12 : instSettingsData.CustomItem12;
                data.CustomItem13 = validator.IsCapableToSetCustomItem(v4.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem13 : instSettingsData.CustomItem13;
                data.CustomItem14 = validator.IsCapableToSetCustomItem(v4.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? v4.CustomItem14 : instSettingsData.CustomItem14;

                data.AutoAverageNum = v4.AutoAverageNum;
                data.ManualAverageNum = v4.ManualAverageNum;
                // UV is checked against the imported SpecComp, both capability sources and the UV
                // coefficient map. If it is rejected, the current UV is used.
                data.UV = validator.IsCapableToSetUVCondition(v4.UV, v4.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? v4.UV : instSettingsData.UV;
                // SpecComp itself is copied from the import unchecked, whether or not the UV
                // decided with it was accepted.
                data.SpecComp = v4.SpecComp;
                data.IsSMCMode = Convert.ToBoolean(v4.IsSMCMode);
                data.SMCNum = v4.SMCNum;
                data.SMCThreshold = v4.SMCThreshold;
                data.IsManualSave = Convert.ToBoolean(v4.IsManualSave);

                data.IsDisplayAbs = Convert.ToBoolean(v4.IsDisplayAbs);
                data.IsDisplayAbsGraph = Convert.ToBoolean(v4.IsDisplayAbsGraph);
                data.IsDisplayDif = Convert.ToBoolean(v4.IsDisplayDif);
                data.IsDisplayDifGraph = Convert.ToBoolean(v4.IsDisplayDifGraph);
                data.IsDisplayAbsDif = Convert.ToBoolean(v4.IsDisplayAbsDif);
                data.IsDisplayCustom = Convert.ToBoolean(v4.IsDisplayCustom);
                data.IsDisplayPassFail = Convert.ToBoolean(v4.IsDisplayPassFail);
                data.IsDisplaySpecGraph = Convert.ToBoolean(v4.IsDisplaySpecGraph);

                // When the validator does not report auto-target as settable, neither the flag nor
                // the threshold is assigned, and both keep the new object's values instead of the
                // current ones.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    data.IsAutoTargetOn = Convert.ToBoolean(v4.IsAutoTargetOn);
                    data.AutoTargetThreshold = v4.AutoTargetThreshold;
                }

                // Wake-on mode follows the same gate pattern. Its flag is written only when the
                // FUNCID_WAKE_ON_MODE check passes; otherwise IsWakeOnModeOn stays at the new
                // object's value.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_WAKE_ON_MODE, capabilityofFunctionList, iDResourceConverter))
                {
                    // The source property is IsWakeOnMode, while the target is IsWakeOnModeOn.
                    data.IsWakeOnModeOn = Convert.ToBoolean(v4.IsWakeOnMode);
                }

                // The group and filter counts are checked before the tables are stored, and
                // nothing is done here with a return value. Any effect comes through the
                // validator's state or an exception caught below.
                validator.CheckGroupCount(v4.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(v4.SelectedGroupForFilter);

                data.AllGroupNameTable = v4.AllGroupNameTable;
                data.TargetFilter = v4.TargetFilter;
                data.SelectGroupFilterTable = v4.SelectedGroupForFilter;

                // Each of the four default tolerances is validated with the matching current value
                // passed alongside the imported one.
                data.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(v4.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                data.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(v4.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                data.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(v4.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                data.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(v4.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);

                // The parametric values and the warning level go across without any capability or
                // range check here.
                data.SCIParametricCMCc = v4.SCIParametricCMCc;
                data.SCIParametricCMCl = v4.SCIParametricCMCl;
                data.SCIParametricE94c = v4.SCIParametricE94c;
                data.SCIParametricE94l = v4.SCIParametricE94l;
                data.SCIParametricE94h = v4.SCIParametricE94h;
                data.SCIParametricE00c = v4.SCIParametricE00c;
                data.SCIParametricE00l = v4.SCIParametricE00l;
                data.SCIParametricE00h = v4.SCIParametricE00h;
                data.SCEParametricCMCc = v4.SCEParametricCMCc;
                data.SCEParametricCMCl = v4.SCEParametricCMCl;
                data.SCEParametricE94c = v4.SCEParametricE94c;
                data.SCEParametricE94l = v4.SCEParametricE94l;
                data.SCEParametricE94h = v4.SCEParametricE94h;
                data.SCEParametricE00c = v4.SCEParametricE00c;
                data.SCEParametricE00l = v4.SCEParametricE00l;
                data.SCEParametricE00h = v4.SCEParametricE00h;
                data.WarningLevel = v4.WarningLevel;

                // This gate reads the function list directly instead of asking the validator.
                // Without FUNCID_DATA_TOLERANCE_SEL, DefaultToreranceId keeps the new object's
                // value.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    data.DefaultToreranceId = v4.DefaultToreranceId;
                }

                // The user equation table is filtered by the validator using both the setting
                // capabilities and the function list.
                data.UserEquationTable = validator.ValidateUserEquation(v4.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);

                // Admin check flags, including the wake-on mode flag at the end, are each
                // converted with Convert.ToBoolean. One unconvertible value aborts the whole
                // import.
                data.IsCheckedAdminMeasMode = Convert.ToBoolean(v4.IsCheckedAdminMeasMode);
                data.IsCheckedAdminSpecComp = Convert.ToBoolean(v4.IsCheckedAdminSpecComp);
                data.IsCheckedAdminUV = Convert.ToBoolean(v4.IsCheckedAdminUV);
                data.IsCheckedAdminAutoAveNum = Convert.ToBoolean(v4.IsCheckedAdminAutoAveNum);
                data.IsCheckedAdminManAveNum = Convert.ToBoolean(v4.IsCheckedAdminManAveNum);
                data.IsCheckedAdminIsManualSave = Convert.ToBoolean(v4.IsCheckedAdminIsManualSave);
                data.IsCheckedAdminSMC = Convert.ToBoolean(v4.IsCheckedAdminSMC);
                data.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(v4.IsCheckedAdminObsIllmi1);
                data.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(v4.IsCheckedAdminObsIllmi2);
                data.IsCheckedAdminColorSpace = Convert.ToBoolean(v4.IsCheckedAdminColorSpace);
                data.IsCheckedAdminEquation = Convert.ToBoolean(v4.IsCheckedAdminEquation);
                data.IsCheckedAdminDisplayItems = Convert.ToBoolean(v4.IsCheckedAdminDisplayItems);
                data.IsCheckedAdminCustomItem = Convert.ToBoolean(v4.IsCheckedAdminCustomItem);
                data.IsCheckedAdminTolerance = Convert.ToBoolean(v4.IsCheckedAdminTolerance);
                data.IsCheckedAdminWarning = Convert.ToBoolean(v4.IsCheckedAdminWarning);
                data.IsCheckedAdminParametric = Convert.ToBoolean(v4.IsCheckedAdminParametric);
                data.IsCheckedAdminGroupName = Convert.ToBoolean(v4.IsCheckedAdminGroupName);
                data.IsCheckedAdminUserCal = Convert.ToBoolean(v4.IsCheckedAdminUserCal);
                data.IsCheckedAdminAnualCal = Convert.ToBoolean(v4.IsCheckedAdminAnualCal);
                data.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(v4.IsCheckedAdminAutoPowerOff);
                data.IsCheckedAdminCalInterval = Convert.ToBoolean(v4.IsCheckedAdminCalInterval);
                data.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(v4.IsCheckedAdminZeroCalSkip);
                data.IsCheckedAdminAutoPrint = Convert.ToBoolean(v4.IsCheckedAdminAutoPrint);
                data.IsCheckedAdminBeep = Convert.ToBoolean(v4.IsCheckedAdminBeep);
                data.IsCheckedAdminBrightness = Convert.ToBoolean(v4.IsCheckedAdminBrightness);
                data.IsCheckedAdminDisplayDir = Convert.ToBoolean(v4.IsCheckedAdminDisplayDir);
                data.IsCheckedAdminDate = Convert.ToBoolean(v4.IsCheckedAdminDate);
                data.IsCheckedAdminDateFormat = Convert.ToBoolean(v4.IsCheckedAdminDateFormat);
                data.IsCheckedAdminLanguage = Convert.ToBoolean(v4.IsCheckedAdminLanguage);
                data.IsCheckedAdminUserType = Convert.ToBoolean(v4.IsCheckedAdminUserType);
                data.IsCheckedAdminInstMode = Convert.ToBoolean(v4.IsCheckedAdminInstMode);
                data.IsCheckedAdminTargetProtect = Convert.ToBoolean(v4.IsCheckedAdminTargetProtect);
                data.IsCheckedAdminTargetFilter = Convert.ToBoolean(v4.IsCheckedAdminTargetFilter);
                data.IsCheckedAdminAutoTarget = Convert.ToBoolean(v4.IsCheckedAdminAutoTarget);
                // This admin flag is copied unconditionally, even when the wake-on mode setting
                // above was skipped for lack of the function.
                data.IsCheckedAdminWakeOnMode = Convert.ToBoolean(v4.IsCheckedAdminWakeOnMode);
            }
            catch
            {
                // Replaces whatever was thrown with a fixed identifier, so the cause and stack
                // trace are lost to the caller. The out list stays unassigned, which is permitted
                // because the method exits by throwing.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // Only reached after a complete copy; passes the validator's collection of rejected
            // items back to the caller.
            outerNotSupportedList = validator.NotSupportedList;

            // The returned object combines imported values, current values kept by the validators,
            // and initial values for gated fields whose function is missing.
            return data;
        }
    }
}
