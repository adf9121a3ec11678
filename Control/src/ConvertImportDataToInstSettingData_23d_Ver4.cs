/*
 * Builds a new InstSettingsData from a settings export in the 23d layout for export file version
 * "4". The steps match ConvertImportDataToInstSettingData_23d_Ver3, with the wake-on-mode setting
 * and its admin flag added. One ImportDataValidator per call decides whether capability-dependent
 * fields are taken from the import. For custom items and UV, a rejected value falls back to the
 * current settings, while other gated fields without capability keep the new object's defaults.
 * Any exception in the copy is rethrown as a generic read-error exception, and the validator's
 * NotSupportedList is handed out only after a complete copy.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    using System.Collections.Generic;

    using DradeVio.Hathor.Libs.Infrastructure;

    using SENSORHANDLE = System.IntPtr;


    /// <summary>
    /// Carries no state besides FileVersion. It reads the same InstSettingsExportData_23d type as
    /// the Ver3 converter but also reads the wake-on-mode fields, which the Ver3 converter never
    /// touches.
    /// </summary>
    public class ConvertImportDataToInstSettingData_23d_Ver4 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConvertImportDataToInstSettingData_23d_Ver4()
        {
            // Fixed string reported through FileVersion; it is the only thing set at construction.
            this.FileVersion = "4";
        }

        /// <summary>
        /// Get file version
        /// </summary>
        public string FileVersion { get; }

        /// <summary>
        /// Convert input data into instSettingsDataClass
        /// </summary>
        /// <param name="instSettingsExportData">input data to convert(23d)</param>
        /// <param name="capabilityofSettingItemList">Capability of Setting item</param>
        /// <param name="capabilityofFunctionList">Capability of Function item</param>
        /// <param name="instSettingsData">current setting data</param>
        /// <param name="hasUVCCoefficient">has UVC Coefficient</param>
        /// <param name="iDResourceConverter">ID resource convertor</param>
        /// <param name="outerNotSupportedList">Error list when Import setting</param>
        /// <returns>converted data of instSettingsExportData</returns>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // The as-cast gives null rather than throwing when the export object is not an
            // InstSettingsExportData_23d; the next line asserts against that.
            var instSettings23d = instSettingsExportData as InstSettingsExportData_23d;
            // The ?. keeps message construction from throwing when the input itself is null, so
            // the assertion can still report it.
            HathorAssert.Assert2(instSettings23d != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // The result starts from InstSettingsData defaults, and any field skipped below for
            // lack of capability keeps that default.
            InstSettingsData instSettingsDataClass = new InstSettingsData();
            // Created for this call; its NotSupportedList after all the checks below becomes the
            // out value.
            ImportDataValidator validator = new ImportDataValidator();
            // Wrapping every field read and validator call here turns any failure into the single
            // read-error key thrown from the catch.
            try
            {
                // Flag fields go through Convert.ToBoolean, so the export's own representation of
                // each flag becomes a bool; an unconvertible value throws into the catch.
                instSettingsDataClass.IsEnableAdminFunctionEnable = Convert.ToBoolean(instSettings23d.IsEnableCheckAdmin);
                instSettingsDataClass.UserType = instSettings23d.UserType;
                instSettingsDataClass.Language = instSettings23d.Language;
                instSettingsDataClass.DateFormat = instSettings23d.DateFormat;
                instSettingsDataClass.Brightness = instSettings23d.Brightness;
                instSettingsDataClass.DisplayDir = instSettings23d.DisplayDir;
                instSettingsDataClass.Password = instSettings23d.Password;
                instSettingsDataClass.InstMode = instSettings23d.InstMode;
                instSettingsDataClass.AutoPowerOffMin = instSettings23d.AutoPowerOffMin;
                instSettingsDataClass.CalIntervalHour = instSettings23d.CalIntervalHour;
                instSettingsDataClass.IsAnualCalOn = Convert.ToBoolean(instSettings23d.IsAnualCalOn);
                instSettingsDataClass.IsUserCalOn = Convert.ToBoolean(instSettings23d.IsUserCalOn);
                instSettingsDataClass.IsZeroCalSkipOn = Convert.ToBoolean(instSettings23d.IsZeroCalSkipOn);
                instSettingsDataClass.IsAutoPrint = Convert.ToBoolean(instSettings23d.IsAutoPrint);
                instSettingsDataClass.IsBeepOn = Convert.ToBoolean(instSettings23d.IsBeepOn);
                instSettingsDataClass.IsTargetProtectOn = Convert.ToBoolean(instSettings23d.IsTargetProtected);
                instSettingsDataClass.MeasMode = instSettings23d.MeasMode;
                instSettingsDataClass.Illminant1 = instSettings23d.Illminant1;
                instSettingsDataClass.Illminant2 = instSettings23d.Illminant2;
                instSettingsDataClass.Observer1 = instSettings23d.Observer1;
                instSettingsDataClass.Observer2 = instSettings23d.Observer2;
                instSettingsDataClass.ColorSpace = instSettings23d.ColorSpace;
                instSettingsDataClass.Equation = instSettings23d.Equation;
                // Each of the 14 custom item slots is checked separately against the setting-item
                // capabilities. A rejected slot keeps its value from instSettingsData while
                // accepted slots come from the export, so rejecting slot 7 alone changes only
                // CustomItem7's source.
                instSettingsDataClass.CustomItem1 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem1 : instSettingsData.CustomItem1;
                instSettingsDataClass.CustomItem2 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem2 : instSettingsData.CustomItem2;
                instSettingsDataClass.CustomItem3 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem3 : instSettingsData.CustomItem3;
                instSettingsDataClass.CustomItem4 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem4 : instSettingsData.CustomItem4;
                instSettingsDataClass.CustomItem5 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem5 : instSettingsData.CustomItem5;
                instSettingsDataClass.CustomItem6 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem6 : instSettingsData.CustomItem6;
                instSettingsDataClass.CustomItem7 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem7 : instSettingsData.CustomItem7;
                instSettingsDataClass.CustomItem8 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem8 : instSettingsData.CustomItem8;
                instSettingsDataClass.CustomItem9 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem9 : instSettingsData.CustomItem9;
                instSettingsDataClass.CustomItem10 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem10 : instSettingsData.CustomItem10;
                instSettingsDataClass.CustomItem11 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem11 : instSettingsData.CustomItem11;
                instSettingsDataClass.CustomItem12 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem12 : instSettingsData.CustomItem12;
                instSettingsDataClass.CustomItem13 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem13 : instSettingsData.CustomItem13;
                instSettingsDataClass.CustomItem14 = validator.IsCapableToSetCustomItem(instSettings23d.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? instSettings23d.CustomItem14 : instSettingsData.CustomItem14;
                instSettingsDataClass.AutoAverageNum = instSettings23d.AutoAverageNum;
                instSettingsDataClass.ManualAverageNum = instSettings23d.ManualAverageNum;
                // The UV check also takes the imported SpecComp, both capability lists and the UVC
                // coefficient map. The imported SpecComp is stored unchecked on the next line, so
                // UV is validated against the same SpecComp that ends up saved.
                instSettingsDataClass.UV = validator.IsCapableToSetUVCondition(instSettings23d.UV, instSettings23d.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? instSettings23d.UV : instSettingsData.UV;
                instSettingsDataClass.SpecComp = instSettings23d.SpecComp;
                instSettingsDataClass.IsSMCMode = Convert.ToBoolean(instSettings23d.IsSMCMode);
                instSettingsDataClass.SMCNum = instSettings23d.SMCNum;
                instSettingsDataClass.SMCThreshold = instSettings23d.SMCThreshold;
                instSettingsDataClass.IsManualSave = Convert.ToBoolean(instSettings23d.IsManualSave);
                instSettingsDataClass.IsDisplayAbs = Convert.ToBoolean(instSettings23d.IsDisplayAbs);
                instSettingsDataClass.IsDisplayAbsGraph = Convert.ToBoolean(instSettings23d.IsDisplayAbsGraph);
                instSettingsDataClass.IsDisplayDif = Convert.ToBoolean(instSettings23d.IsDisplayDif);
                instSettingsDataClass.IsDisplayDifGraph = Convert.ToBoolean(instSettings23d.IsDisplayDifGraph);
                instSettingsDataClass.IsDisplayAbsDif = Convert.ToBoolean(instSettings23d.IsDisplayAbsDif);
                instSettingsDataClass.IsDisplayCustom = Convert.ToBoolean(instSettings23d.IsDisplayCustom);
                instSettingsDataClass.IsDisplayPassFail = Convert.ToBoolean(instSettings23d.IsDisplayPassFail);
                instSettingsDataClass.IsDisplaySpecGraph = Convert.ToBoolean(instSettings23d.IsDisplaySpecGraph);
                // The auto-target flag and threshold are copied together only when
                // FUNCID_AUTOTARGET passes the validator. Otherwise both stay at defaults, since
                // nothing falls back to instSettingsData.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    instSettingsDataClass.IsAutoTargetOn = Convert.ToBoolean(instSettings23d.IsAutoTargetOn);
                    instSettingsDataClass.AutoTargetThreshold = instSettings23d.AutoTargetThreshold;
                }

                // Handled like auto target: the validator must accept FUNCID_WAKE_ON_MODE for the
                // imported flag to be used, and without it IsWakeOnModeOn keeps the new object's
                // default.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_WAKE_ON_MODE, capabilityofFunctionList, iDResourceConverter))
                {
                    // The export field IsWakeOnMode feeds the setting IsWakeOnModeOn.
                    instSettingsDataClass.IsWakeOnModeOn = Convert.ToBoolean(instSettings23d.IsWakeOnMode);
                }

                // Neither result decides whether the tables are copied, since both assignments
                // follow unconditionally. Any effect of the checks shows through the validator or,
                // if they throw, through the catch.
                validator.CheckGroupCount(instSettings23d.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(instSettings23d.SelectedGroupForFilter);
                instSettingsDataClass.AllGroupNameTable = instSettings23d.AllGroupNameTable;
                instSettingsDataClass.TargetFilter = instSettings23d.TargetFilter;
                instSettingsDataClass.SelectGroupFilterTable = instSettings23d.SelectedGroupForFilter;
                // Both the imported and the current tolerance go to ValidateToleranceCapability,
                // and its return value is stored, so the choice between them is made by the
                // validator.
                instSettingsDataClass.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(instSettings23d.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataClass.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(instSettings23d.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataClass.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(instSettings23d.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataClass.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(instSettings23d.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // The parametric factors for both SCI and SCE are copied as exported, with no
                // capability check.
                instSettingsDataClass.SCIParametricCMCc = instSettings23d.SCIParametricCMCc;
                instSettingsDataClass.SCIParametricCMCl = instSettings23d.SCIParametricCMCl;
                instSettingsDataClass.SCIParametricE94c = instSettings23d.SCIParametricE94c;
                instSettingsDataClass.SCIParametricE94l = instSettings23d.SCIParametricE94l;
                instSettingsDataClass.SCIParametricE94h = instSettings23d.SCIParametricE94h;
                instSettingsDataClass.SCIParametricE00c = instSettings23d.SCIParametricE00c;
                instSettingsDataClass.SCIParametricE00l = instSettings23d.SCIParametricE00l;
                instSettingsDataClass.SCIParametricE00h = instSettings23d.SCIParametricE00h;
                instSettingsDataClass.SCEParametricCMCc = instSettings23d.SCEParametricCMCc;
                instSettingsDataClass.SCEParametricCMCl = instSettings23d.SCEParametricCMCl;
                instSettingsDataClass.SCEParametricE94c = instSettings23d.SCEParametricE94c;
                instSettingsDataClass.SCEParametricE94l = instSettings23d.SCEParametricE94l;
                instSettingsDataClass.SCEParametricE94h = instSettings23d.SCEParametricE94h;
                instSettingsDataClass.SCEParametricE00c = instSettings23d.SCEParametricE00c;
                instSettingsDataClass.SCEParametricE00l = instSettings23d.SCEParametricE00l;
                instSettingsDataClass.SCEParametricE00h = instSettings23d.SCEParametricE00h;
                instSettingsDataClass.WarningLevel = instSettings23d.WarningLevel;
                // This gate tests the function list directly instead of going through the
                // validator. Without FUNCID_DATA_TOLERANCE_SEL the tolerance id is left at its
                // default.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    instSettingsDataClass.DefaultToreranceId = instSettings23d.DefaultToreranceId;
                }
                // The stored table is ValidateUserEquation's result. No current table is passed
                // in, so instSettingsData offers no fallback for it.
                instSettingsDataClass.UserEquationTable = validator.ValidateUserEquation(instSettings23d.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);
                // The admin flags from here on are converted and copied unconditionally, even
                // where the setting they belong to was skipped above for lack of capability.
                instSettingsDataClass.IsCheckedAdminMeasMode = Convert.ToBoolean(instSettings23d.IsCheckedAdminMeasMode);
                instSettingsDataClass.IsCheckedAdminSpecComp = Convert.ToBoolean(instSettings23d.IsCheckedAdminSpecComp);
                instSettingsDataClass.IsCheckedAdminUV = Convert.ToBoolean(instSettings23d.IsCheckedAdminUV);
                instSettingsDataClass.IsCheckedAdminAutoAveNum = Convert.ToBoolean(instSettings23d.IsCheckedAdminAutoAveNum);
                instSettingsDataClass.IsCheckedAdminManAveNum = Convert.ToBoolean(instSettings23d.IsCheckedAdminManAveNum);
                instSettingsDataClass.IsCheckedAdminIsManualSave = Convert.ToBoolean(instSettings23d.IsCheckedAdminIsManualSave);
                instSettingsDataClass.IsCheckedAdminSMC = Convert.ToBoolean(instSettings23d.IsCheckedAdminSMC);
                instSettingsDataClass.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(instSettings23d.IsCheckedAdminObsIllmi1);
                instSettingsDataClass.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(instSettings23d.IsCheckedAdminObsIllmi2);
                instSettingsDataClass.IsCheckedAdminColorSpace = Convert.ToBoolean(instSettings23d.IsCheckedAdminColorSpace);
                instSettingsDataClass.IsCheckedAdminEquation = Convert.ToBoolean(instSettings23d.IsCheckedAdminEquation);
                instSettingsDataClass.IsCheckedAdminDisplayItems = Convert.ToBoolean(instSettings23d.IsCheckedAdminDisplayItems);
                instSettingsDataClass.IsCheckedAdminCustomItem = Convert.ToBoolean(instSettings23d.IsCheckedAdminCustomItem);
                instSettingsDataClass.IsCheckedAdminTolerance = Convert.ToBoolean(instSettings23d.IsCheckedAdminTolerance);
                instSettingsDataClass.IsCheckedAdminWarning = Convert.ToBoolean(instSettings23d.IsCheckedAdminWarning);
                instSettingsDataClass.IsCheckedAdminParametric = Convert.ToBoolean(instSettings23d.IsCheckedAdminParametric);
                instSettingsDataClass.IsCheckedAdminGroupName = Convert.ToBoolean(instSettings23d.IsCheckedAdminGroupName);
                instSettingsDataClass.IsCheckedAdminUserCal = Convert.ToBoolean(instSettings23d.IsCheckedAdminUserCal);
                instSettingsDataClass.IsCheckedAdminAnualCal = Convert.ToBoolean(instSettings23d.IsCheckedAdminAnualCal);
                instSettingsDataClass.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(instSettings23d.IsCheckedAdminAutoPowerOff);
                instSettingsDataClass.IsCheckedAdminCalInterval = Convert.ToBoolean(instSettings23d.IsCheckedAdminCalInterval);
                instSettingsDataClass.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(instSettings23d.IsCheckedAdminZeroCalSkip);
                instSettingsDataClass.IsCheckedAdminAutoPrint = Convert.ToBoolean(instSettings23d.IsCheckedAdminAutoPrint);
                instSettingsDataClass.IsCheckedAdminBeep = Convert.ToBoolean(instSettings23d.IsCheckedAdminBeep);
                instSettingsDataClass.IsCheckedAdminBrightness = Convert.ToBoolean(instSettings23d.IsCheckedAdminBrightness);
                instSettingsDataClass.IsCheckedAdminDisplayDir = Convert.ToBoolean(instSettings23d.IsCheckedAdminDisplayDir);
                instSettingsDataClass.IsCheckedAdminDate = Convert.ToBoolean(instSettings23d.IsCheckedAdminDate);
                instSettingsDataClass.IsCheckedAdminDateFormat = Convert.ToBoolean(instSettings23d.IsCheckedAdminDateFormat);
                instSettingsDataClass.IsCheckedAdminLanguage = Convert.ToBoolean(instSettings23d.IsCheckedAdminLanguage);
                instSettingsDataClass.IsCheckedAdminUserType = Convert.ToBoolean(instSettings23d.IsCheckedAdminUserType);
                instSettingsDataClass.IsCheckedAdminInstMode = Convert.ToBoolean(instSettings23d.IsCheckedAdminInstMode);
                instSettingsDataClass.IsCheckedAdminTargetProtect = Convert.ToBoolean(instSettings23d.IsCheckedAdminTargetProtect);
                instSettingsDataClass.IsCheckedAdminTargetFilter = Convert.ToBoolean(instSettings23d.IsCheckedAdminTargetFilter);
                instSettingsDataClass.IsCheckedAdminAutoTarget = Convert.ToBoolean(instSettings23d.IsCheckedAdminAutoTarget);
                // Copied without the FUNCID_WAKE_ON_MODE check that guards IsWakeOnModeOn, so this
                // flag is taken from the export even when the setting itself was not.
                instSettingsDataClass.IsCheckedAdminWakeOnMode = Convert.ToBoolean(instSettings23d.IsCheckedAdminWakeOnMode);
            }
            catch
            {
                // Every exception from the block, validator failures included, ends here as this
                // one message key with no inner exception. The out parameter is not assigned on
                // this path.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
            // This is set only after the whole copy has succeeded, so it reflects every check. The
            // validator's dictionary is passed by reference.
            outerNotSupportedList = validator.NotSupportedList;
            // A new object is returned, and the instSettingsData argument is only read, never
            // changed here.
            return instSettingsDataClass;
        }
    }
}
