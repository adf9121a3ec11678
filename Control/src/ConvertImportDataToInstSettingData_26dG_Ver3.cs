/*
 * Builds a new InstSettingsData from an imported settings object of type
 * InstSettingsExportData_26dG, for the import format whose FileVersion is "3". Most values are
 * copied straight across, and flags go through Convert.ToBoolean. An ImportDataValidator checks
 * some values against the instrument's capabilities: custom items, UV and default tolerances are
 * passed with the current instSettingsData values, while the auto-target settings and the default
 * tolerance ID are only written when a function is supported. The validator is created for each
 * call, and the items it collects as unsupported are returned through the out parameter. Any
 * exception raised during the copy is replaced by a single read-error exception.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// Converter class for version 3 format.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26dG_Ver3 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// <a>ConvertImportDataToInstSettingData_26dG_Ver3</a> constructor.
        /// </summary>
        public ConvertImportDataToInstSettingData_26dG_Ver3()
        {
            // Fixed tag for the import format this converter reads; it is set only here and
            // exposed read-only through FileVersion.
            this.FileVersion = "3";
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
            // The "as" cast gives null instead of throwing when the input is another export type
            // or is null itself.
            var v3 = instSettingsExportData as InstSettingsExportData_26dG;
            // If this assertion returns instead of ending the call, a null v3 still fails at the
            // first member read inside the try below, so it ends in the same read error.
            HathorAssert.Assert2(v3 != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // Built from scratch instead of being copied from instSettingsData. Any property this
            // method does not assign keeps whatever a new InstSettingsData starts with, not the
            // instrument's current value.
            var data = new InstSettingsData();

            // One validator per call, so its NotSupportedList only holds items rejected during
            // this import.
            var validator = new ImportDataValidator();

            // Every read and conversion of imported values runs inside this block. A bad flag
            // value, a null member and a validator exception all end in the same catch.
            try
            {
                // If the source is a string, Convert.ToBoolean accepts only "True" or "False" in
                // any letter case and throws for anything else, which aborts the whole import
                // through the catch.
                data.IsEnableAdminFunctionEnable = Convert.ToBoolean(v3.IsEnableCheckAdmin);

                data.UserType = v3.UserType;
                data.Language = v3.Language;
                data.DateFormat = v3.DateFormat;
                data.Brightness = v3.Brightness;
                data.DisplayDir = v3.DisplayDir;
                // The password is taken exactly as imported; nothing here checks it.
                data.Password = v3.Password;
                data.InstMode = v3.InstMode;
                data.AutoPowerOffMin = v3.AutoPowerOffMin;
                data.CalIntervalHour = v3.CalIntervalHour;
                data.IsAnualCalOn = Convert.ToBoolean(v3.IsAnualCalOn);
                data.IsUserCalOn = Convert.ToBoolean(v3.IsUserCalOn);
                data.IsZeroCalSkipOn = Convert.ToBoolean(v3.IsZeroCalSkipOn);
                data.IsAutoPrint = Convert.ToBoolean(v3.IsAutoPrint);
                data.IsBeepOn = Convert.ToBoolean(v3.IsBeepOn);
                data.IsTargetProtectOn = Convert.ToBoolean(v3.IsTargetProtected);
                data.MeasMode = v3.MeasMode;
                data.Illminant1 = v3.Illminant1;
                data.Illminant2 = v3.Illminant2;
                data.Observer1 = v3.Observer1;
                data.Observer2 = v3.Observer2;
                data.ColorSpace = v3.ColorSpace;
                data.Equation = v3.Equation;

                // Each custom item is taken from the import only when the validator accepts it;
                // otherwise the current item stays. For example, a rejected CustomItem3 leaves
                // data.CustomItem3 equal to instSettingsData.CustomItem3. The fourteen slots are
                // checked one by one, so a rejection in one slot does not change the others.
                data.CustomItem1 = validator.IsCapableToSetCustomItem(v3.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem1 : instSettingsData.CustomItem1;
                data.CustomItem2 = validator.IsCapableToSetCustomItem(v3.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem2 : instSettingsData.CustomItem2;
                data.CustomItem3 = validator.IsCapableToSetCustomItem(v3.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem3 : instSettingsData.CustomItem3;
                data.CustomItem4 = validator.IsCapableToSetCustomItem(v3.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem4 : instSettingsData.CustomItem4;
                data.CustomItem5 = validator.IsCapableToSetCustomItem(v3.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem5 : instSettingsData.CustomItem5;
                data.CustomItem6 = validator.IsCapableToSetCustomItem(v3.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem6 : instSettingsData.CustomItem6;
                data.CustomItem7 = validator.IsCapableToSetCustomItem(v3.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem7 : instSettingsData.CustomItem7;
                data.CustomItem8 = validator.IsCapableToSetCustomItem(v3.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem8 : instSettingsData.CustomItem8;
                data.CustomItem9 = validator.IsCapableToSetCustomItem(v3.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem9 : instSettingsData.CustomItem9;
                data.CustomItem10 = validator.IsCapableToSetCustomItem(v3.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem10 : instSettingsData.CustomItem10;
                data.CustomItem11 = validator.IsCapableToSetCustomItem(v3.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem11 : instSettingsData.CustomItem11;
                data.CustomItem12 = validator.IsCapableToSetCustomItem(v3.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem12 : instSettingsData.CustomItem12;
                data.CustomItem13 = validator.IsCapableToSetCustomItem(v3.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem13 : instSettingsData.CustomItem13;
                data.CustomItem14 = validator.IsCapableToSetCustomItem(v3.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? v3.CustomItem14 : instSettingsData.CustomItem14;

                data.AutoAverageNum = v3.AutoAverageNum;
                data.ManualAverageNum = v3.ManualAverageNum;
                // UV is judged together with the imported SpecComp, the function list, the setting
                // capabilities and the UV coefficient map. If it is rejected, the current UV is
                // kept.
                data.UV = validator.IsCapableToSetUVCondition(v3.UV, v3.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? v3.UV : instSettingsData.UV;
                // SpecComp is taken from the import with no check of its own, even when the UV
                // that was judged against it was rejected.
                data.SpecComp = v3.SpecComp;
                data.IsSMCMode = Convert.ToBoolean(v3.IsSMCMode);
                data.SMCNum = v3.SMCNum;
                data.SMCThreshold = v3.SMCThreshold;
                data.IsManualSave = Convert.ToBoolean(v3.IsManualSave);

                data.IsDisplayAbs = Convert.ToBoolean(v3.IsDisplayAbs);
                data.IsDisplayAbsGraph = Convert.ToBoolean(v3.IsDisplayAbsGraph);
                data.IsDisplayDif = Convert.ToBoolean(v3.IsDisplayDif);
                data.IsDisplayDifGraph = Convert.ToBoolean(v3.IsDisplayDifGraph);
                data.IsDisplayAbsDif = Convert.ToBoolean(v3.IsDisplayAbsDif);
                data.IsDisplayCustom = Convert.ToBoolean(v3.IsDisplayCustom);
                data.IsDisplayPassFail = Convert.ToBoolean(v3.IsDisplayPassFail);
                data.IsDisplaySpecGraph = Convert.ToBoolean(v3.IsDisplaySpecGraph);

                // The auto-target on flag and threshold are written only when the validator
                // reports the function as settable. Otherwise both stay at the new object's
                // values; they do not fall back to instSettingsData.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    data.IsAutoTargetOn = Convert.ToBoolean(v3.IsAutoTargetOn);
                    data.AutoTargetThreshold = v3.AutoTargetThreshold;
                }

                // These count checks run before the group tables are assigned, and no return value
                // is used here. They affect the import only through the validator's state or by
                // throwing into the catch.
                validator.CheckGroupCount(v3.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(v3.SelectedGroupForFilter);

                data.AllGroupNameTable = v3.AllGroupNameTable;
                data.TargetFilter = v3.TargetFilter;
                data.SelectGroupFilterTable = v3.SelectedGroupForFilter;

                // Each default tolerance is passed with its current counterpart, so the validator
                // has the instrument's value beside the imported one. The two SCE and two SCI
                // slots are validated separately.
                data.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(v3.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                data.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(v3.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                data.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(v3.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                data.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(v3.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);

                // The parametric coefficients and the warning level are copied without any
                // capability or range test here.
                data.SCIParametricCMCc = v3.SCIParametricCMCc;
                data.SCIParametricCMCl = v3.SCIParametricCMCl;
                data.SCIParametricE94c = v3.SCIParametricE94c;
                data.SCIParametricE94l = v3.SCIParametricE94l;
                data.SCIParametricE94h = v3.SCIParametricE94h;
                data.SCIParametricE00c = v3.SCIParametricE00c;
                data.SCIParametricE00l = v3.SCIParametricE00l;
                data.SCIParametricE00h = v3.SCIParametricE00h;
                data.SCEParametricCMCc = v3.SCEParametricCMCc;
                data.SCEParametricCMCl = v3.SCEParametricCMCl;
                data.SCEParametricE94c = v3.SCEParametricE94c;
                data.SCEParametricE94l = v3.SCEParametricE94l;
                data.SCEParametricE94h = v3.SCEParametricE94h;
                data.SCEParametricE00c = v3.SCEParametricE00c;
                data.SCEParametricE00l = v3.SCEParametricE00l;
                data.SCEParametricE00h = v3.SCEParametricE00h;
                data.WarningLevel = v3.WarningLevel;

                // This gate tests the function list directly instead of going through the
                // validator. When FUNCID_DATA_TOLERANCE_SEL is absent, DefaultToreranceId stays at
                // the new object's value.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    data.DefaultToreranceId = v3.DefaultToreranceId;
                }

                // User equations are checked against both the setting capabilities and the
                // function list; the validator decides what is kept.
                data.UserEquationTable = validator.ValidateUserEquation(v3.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);

                // Each admin check flag below goes through Convert.ToBoolean like the flags above,
                // so a single unconvertible value aborts the whole import.
                data.IsCheckedAdminMeasMode = Convert.ToBoolean(v3.IsCheckedAdminMeasMode);
                data.IsCheckedAdminSpecComp = Convert.ToBoolean(v3.IsCheckedAdminSpecComp);
                data.IsCheckedAdminUV = Convert.ToBoolean(v3.IsCheckedAdminUV);
                data.IsCheckedAdminAutoAveNum = Convert.ToBoolean(v3.IsCheckedAdminAutoAveNum);
                data.IsCheckedAdminManAveNum = Convert.ToBoolean(v3.IsCheckedAdminManAveNum);
                data.IsCheckedAdminIsManualSave = Convert.ToBoolean(v3.IsCheckedAdminIsManualSave);
                data.IsCheckedAdminSMC = Convert.ToBoolean(v3.IsCheckedAdminSMC);
                data.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(v3.IsCheckedAdminObsIllmi1);
                data.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(v3.IsCheckedAdminObsIllmi2);
                data.IsCheckedAdminColorSpace = Convert.ToBoolean(v3.IsCheckedAdminColorSpace);
                data.IsCheckedAdminEquation = Convert.ToBoolean(v3.IsCheckedAdminEquation);
                data.IsCheckedAdminDisplayItems = Convert.ToBoolean(v3.IsCheckedAdminDisplayItems);
                data.IsCheckedAdminCustomItem = Convert.ToBoolean(v3.IsCheckedAdminCustomItem);
                data.IsCheckedAdminTolerance = Convert.ToBoolean(v3.IsCheckedAdminTolerance);
                data.IsCheckedAdminWarning = Convert.ToBoolean(v3.IsCheckedAdminWarning);
                data.IsCheckedAdminParametric = Convert.ToBoolean(v3.IsCheckedAdminParametric);
                data.IsCheckedAdminGroupName = Convert.ToBoolean(v3.IsCheckedAdminGroupName);
                data.IsCheckedAdminUserCal = Convert.ToBoolean(v3.IsCheckedAdminUserCal);
                data.IsCheckedAdminAnualCal = Convert.ToBoolean(v3.IsCheckedAdminAnualCal);
                data.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(v3.IsCheckedAdminAutoPowerOff);
                data.IsCheckedAdminCalInterval = Convert.ToBoolean(v3.IsCheckedAdminCalInterval);
                data.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(v3.IsCheckedAdminZeroCalSkip);
                data.IsCheckedAdminAutoPrint = Convert.ToBoolean(v3.IsCheckedAdminAutoPrint);
                data.IsCheckedAdminBeep = Convert.ToBoolean(v3.IsCheckedAdminBeep);
                data.IsCheckedAdminBrightness = Convert.ToBoolean(v3.IsCheckedAdminBrightness);
                data.IsCheckedAdminDisplayDir = Convert.ToBoolean(v3.IsCheckedAdminDisplayDir);
                data.IsCheckedAdminDate = Convert.ToBoolean(v3.IsCheckedAdminDate);
                data.IsCheckedAdminDateFormat = Convert.ToBoolean(v3.IsCheckedAdminDateFormat);
                data.IsCheckedAdminLanguage = Convert.ToBoolean(v3.IsCheckedAdminLanguage);
                data.IsCheckedAdminUserType = Convert.ToBoolean(v3.IsCheckedAdminUserType);
                data.IsCheckedAdminInstMode = Convert.ToBoolean(v3.IsCheckedAdminInstMode);
                data.IsCheckedAdminTargetProtect = Convert.ToBoolean(v3.IsCheckedAdminTargetProtect);
                data.IsCheckedAdminTargetFilter = Convert.ToBoolean(v3.IsCheckedAdminTargetFilter);
                data.IsCheckedAdminAutoTarget = Convert.ToBoolean(v3.IsCheckedAdminAutoTarget);
            }
            catch
            {
                // The original exception and its message are dropped, and callers see only this
                // identifier. outerNotSupportedList is not assigned on this path, which the
                // compiler allows because the method leaves by throwing.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // Reached only when the whole copy succeeded; it hands back the validator's collection
            // of rejected items from this call.
            outerNotSupportedList = validator.NotSupportedList;

            // The result mixes imported values, current values kept by the validators, and
            // untouched defaults, depending on the capability lists.
            return data;
        }
    }
}
