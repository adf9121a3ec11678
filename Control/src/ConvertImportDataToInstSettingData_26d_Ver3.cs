/*
 * Builds a fresh instrument settings object from version-3 import data of the 26d layout. A single
 * method does all the work. It casts the input, creates the new settings object and one validator
 * for this call, then copies every field inside one try block. Most fields are copied as they are,
 * and boolean fields go through Convert.ToBoolean. Some fields are gated on the instrument's
 * capability lists. A rejected item falls back to the current settings for custom items, UV and
 * default tolerances, but keeps the new object's default for auto-target and tolerance selection.
 * The method never assigns to the passed-in current settings. On success, the validator's
 * not-supported list is returned alongside the result.
 */
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Converts an imported settings file of format version 3 into instrument settings. This format
    /// has no wake-on-mode setting, so that value and its admin flag keep the defaults of the new
    /// settings object.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26d_Ver3 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// 設定ファイルVersion
        /// </summary>
        public string FileVersion
        {
            // Get-only, so it can be set only in the constructor and keeps the same value for the
            // object's lifetime.
            get;
        }

        /// <summary>
        /// The version string is fixed here, and a caller picking a converter by file version
        /// relies on it matching this layout.
        /// </summary>
        public ConvertImportDataToInstSettingData_26d_Ver3()
        {
            // The value is the bare digit, not the "Ver3" suffix of the class name, so any
            // comparison against this property has to use that form.
            this.FileVersion = "3";
        }



        /// <summary>
        /// Returns a new settings object. The passed-in current settings are only used as fallbacks
        /// for custom items, UV and default tolerances the instrument cannot support. Rejected
        /// items are collected by the validator and handed out through the out dictionary.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // Only the 26d export layout is read; any other type or null fails the assertion
            // before any field is read.
            InstSettingsExportData_26d ascondata = instSettingsExportData as InstSettingsExportData_26d;
            // The null-conditional keeps the message from throwing on null input, and string
            // concatenation turns the null into an empty name, giving "Unexpected class []". If
            // Assert2 returns instead of stopping execution, a null ascondata reaches the first
            // read in the try block. The NullReferenceException there then surfaces as the generic
            // read-error ID.
            HathorAssert.Assert2(ascondata != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData", "C:\\ProgramData\\Jenkins\\.jenkins\\workspace\\ConfigTool-Build\\Control\\ConvertImportDataToInstSettingData_26d_Ver3.cs", 26);
            // Any property not assigned below keeps the value a freshly constructed object gives
            // it. That covers the auto-target pair and DefaultToreranceId when their capability is
            // missing, and every wake-on-mode field.
            InstSettingsData instSettingsData2 = new InstSettingsData();
            // A new validator per call means its NotSupportedList starts empty and holds entries
            // from this conversion only. Every check below must run on this same instance before
            // the list is read at the end.
            ImportDataValidator importDataValidator = new ImportDataValidator();
            // Every exception during the copy, including a boolean conversion that cannot parse a
            // value, becomes the same read-error message ID, and no partial settings are returned.
            try
            {
                // This is the first dereference of ascondata, so a null input that got past the
                // assertion fails here and not later.
                instSettingsData2.IsEnableAdminFunctionEnable = System.Convert.ToBoolean(ascondata.IsEnableCheckAdmin);
                instSettingsData2.UserType = ascondata.UserType;
                instSettingsData2.Language = ascondata.Language;
                instSettingsData2.DateFormat = ascondata.DateFormat;
                instSettingsData2.Brightness = ascondata.Brightness;
                instSettingsData2.DisplayDir = ascondata.DisplayDir;
                instSettingsData2.Password = ascondata.Password;
                // From here to Equation the values are copied without any capability check, unlike
                // the custom items and UV that follow.
                instSettingsData2.InstMode = ascondata.InstMode;
                instSettingsData2.AutoPowerOffMin = ascondata.AutoPowerOffMin;
                instSettingsData2.CalIntervalHour = ascondata.CalIntervalHour;
                // If the export stores these flags as strings, only "True" or "False" in any
                // letter case parse. A value such as "1" throws FormatException and the whole
                // import ends in the read error, while a null converts to false.
                instSettingsData2.IsAnualCalOn = System.Convert.ToBoolean(ascondata.IsAnualCalOn);
                instSettingsData2.IsUserCalOn = System.Convert.ToBoolean(ascondata.IsUserCalOn);
                instSettingsData2.IsZeroCalSkipOn = System.Convert.ToBoolean(ascondata.IsZeroCalSkipOn);
                instSettingsData2.IsAutoPrint = System.Convert.ToBoolean(ascondata.IsAutoPrint);
                instSettingsData2.IsBeepOn = System.Convert.ToBoolean(ascondata.IsBeepOn);
                instSettingsData2.IsTargetProtectOn = System.Convert.ToBoolean(ascondata.IsTargetProtected);
                // The measurement mode, illuminants, observers, color space and equation are taken
                // from the file even if the instrument's capability lists would not include them.
                instSettingsData2.MeasMode = ascondata.MeasMode;
                instSettingsData2.Illminant1 = ascondata.Illminant1;
                instSettingsData2.Illminant2 = ascondata.Illminant2;
                instSettingsData2.Observer1 = ascondata.Observer1;
                instSettingsData2.Observer2 = ascondata.Observer2;
                instSettingsData2.ColorSpace = ascondata.ColorSpace;
                instSettingsData2.Equation = ascondata.Equation;
                // Every custom item slot is checked on its own. A rejected slot keeps the
                // instrument's current item, so one unsupported item does not clear the others.
                instSettingsData2.CustomItem1 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem1 : instSettingsData.CustomItem1);
                // The current settings are read only in the false branch of each conditional. So a
                // null instSettingsData causes a failure here only when some slot is rejected.
                // Example: if imported CustomItem2 is not in the capability list, the slot gets
                // instSettingsData.CustomItem2, while CustomItem1 may still take the imported
                // value.
                instSettingsData2.CustomItem2 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem2 : instSettingsData.CustomItem2);
                instSettingsData2.CustomItem3 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem3 : instSettingsData.CustomItem3);
                instSettingsData2.CustomItem4 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem4 : instSettingsData.CustomItem4);
                instSettingsData2.CustomItem5 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem5 : instSettingsData.CustomItem5);
                instSettingsData2.CustomItem6 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem6 : instSettingsData.CustomItem6);
                instSettingsData2.CustomItem7 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem7 : instSettingsData.CustomItem7);
                instSettingsData2.CustomItem8 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem8 : instSettingsData.CustomItem8);
                instSettingsData2.CustomItem9 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem9 : instSettingsData.CustomItem9);
                instSettingsData2.CustomItem10 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem10 : instSettingsData.CustomItem10);
                instSettingsData2.CustomItem11 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem11 : instSettingsData.CustomItem11);
                instSettingsData2.CustomItem12 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem12 : instSettingsData.CustomItem12);
                instSettingsData2.CustomItem13 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem13 : instSettingsData.CustomItem13);
                // Slot 14 is the last one read. The checks run in slot order, so entries reach the
                // validator's list in that order.
                instSettingsData2.CustomItem14 = (importDataValidator.IsCapableToSetCustomItem(ascondata.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? ascondata.CustomItem14 : instSettingsData.CustomItem14);

                // The averaging counts are copied without range or capability checks.
                instSettingsData2.AutoAverageNum = ascondata.AutoAverageNum;
                instSettingsData2.ManualAverageNum = ascondata.ManualAverageNum;
                // The UV choice is validated together with the imported specular component and the
                // UV coefficient availability. The specular component is then copied as imported
                // without its own check.
                instSettingsData2.UV = (importDataValidator.IsCapableToSetUVCondition(ascondata.UV, ascondata.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? ascondata.UV : instSettingsData.UV);
                // The UV check above read the imported SpecComp directly, so moving this
                // assignment before or after it does not change that check's outcome.
                instSettingsData2.SpecComp = ascondata.SpecComp;
                // The SMC flag, count and threshold are copied independently, with no check that
                // the count or threshold suit the instrument.
                instSettingsData2.IsSMCMode = System.Convert.ToBoolean(ascondata.IsSMCMode);
                instSettingsData2.SMCNum = ascondata.SMCNum;
                instSettingsData2.SMCThreshold = ascondata.SMCThreshold;
                // The manual-save flag and the nine display flags below are converted one by one.
                // Any single unparsable flag aborts the whole conversion.
                instSettingsData2.IsManualSave = System.Convert.ToBoolean(ascondata.IsManualSave);
                instSettingsData2.IsDisplayAbs = System.Convert.ToBoolean(ascondata.IsDisplayAbs);
                instSettingsData2.IsDisplayAbsGraph = System.Convert.ToBoolean(ascondata.IsDisplayAbsGraph);
                instSettingsData2.IsDisplayDif = System.Convert.ToBoolean(ascondata.IsDisplayDif);
                instSettingsData2.IsDisplayDifGraph = System.Convert.ToBoolean(ascondata.IsDisplayDifGraph);
                instSettingsData2.IsDisplayAbsDif = System.Convert.ToBoolean(ascondata.IsDisplayAbsDif);
                instSettingsData2.IsDisplayCustom = System.Convert.ToBoolean(ascondata.IsDisplayCustom);
                instSettingsData2.IsDisplayPassFail = System.Convert.ToBoolean(ascondata.IsDisplayPassFail);
                // Last display flag; the display selection is not cross-checked against the
                // capability lists.
                instSettingsData2.IsDisplaySpecGraph = System.Convert.ToBoolean(ascondata.IsDisplaySpecGraph);

                // Auto-target flag and threshold are copied only when the instrument has the
                // function; otherwise they keep new-object defaults, not the current settings.
                if (importDataValidator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    // The threshold copied on the next line is taken as imported, with no range
                    // check of its own.
                    instSettingsData2.IsAutoTargetOn = System.Convert.ToBoolean(ascondata.IsAutoTargetOn);
                    // When the capability is missing, neither this threshold nor the flag above is
                    // assigned, so both keep the new object's defaults.
                    instSettingsData2.AutoTargetThreshold = ascondata.AutoTargetThreshold;
                }

                // Group counts are checked before the tables are stored, so an oversized table is
                // never assigned.
                importDataValidator.CheckGroupCount(ascondata.AllGroupNameTable);
                // Neither check's result is used here. They can only stop the table assignments
                // below by throwing, which the catch turns into the read-error ID.
                importDataValidator.CheckSelectGroupFilterCount(ascondata.SelectedGroupForFilter);
                instSettingsData2.AllGroupNameTable = ascondata.AllGroupNameTable;
                // TargetFilter has no count check, unlike the two tables assigned around it.
                instSettingsData2.TargetFilter = ascondata.TargetFilter;
                // The export names this table SelectedGroupForFilter, while the settings object
                // calls it SelectGroupFilterTable.
                instSettingsData2.SelectGroupFilterTable = ascondata.SelectedGroupForFilter;
                // The tolerance validator yields either the imported value or the current one, the
                // same fallback rule as for custom items.
                instSettingsData2.SCEDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(ascondata.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                // Unlike the custom items, these four calls read the current tolerance before the
                // call. So instSettingsData must be non-null for the conversion to succeed at all,
                // and a null would end in the read-error ID.
                instSettingsData2.SCIDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(ascondata.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData2.SCEDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(ascondata.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData2.SCIDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(ascondata.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // The parametric coefficients, eight for SCI and eight for SCE, are copied
                // straight from the file without range checks.
                instSettingsData2.SCIParametricCMCc = ascondata.SCIParametricCMCc;
                instSettingsData2.SCIParametricCMCl = ascondata.SCIParametricCMCl;
                instSettingsData2.SCIParametricE94c = ascondata.SCIParametricE94c;
                instSettingsData2.SCIParametricE94l = ascondata.SCIParametricE94l;
                instSettingsData2.SCIParametricE94h = ascondata.SCIParametricE94h;
                instSettingsData2.SCIParametricE00c = ascondata.SCIParametricE00c;
                instSettingsData2.SCIParametricE00l = ascondata.SCIParametricE00l;
                instSettingsData2.SCIParametricE00h = ascondata.SCIParametricE00h;
                instSettingsData2.SCEParametricCMCc = ascondata.SCEParametricCMCc;
                instSettingsData2.SCEParametricCMCl = ascondata.SCEParametricCMCl;
                instSettingsData2.SCEParametricE94c = ascondata.SCEParametricE94c;
                instSettingsData2.SCEParametricE94l = ascondata.SCEParametricE94l;
                instSettingsData2.SCEParametricE94h = ascondata.SCEParametricE94h;
                instSettingsData2.SCEParametricE00c = ascondata.SCEParametricE00c;
                instSettingsData2.SCEParametricE00l = ascondata.SCEParametricE00l;
                instSettingsData2.SCEParametricE00h = ascondata.SCEParametricE00h;
                // The warning level is copied without a capability check.
                instSettingsData2.WarningLevel = ascondata.WarningLevel;
                // Tolerance selection is copied only when the instrument supports it.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    // This gate tests the function list directly instead of calling the validator,
                    // so a skip here makes no validator call. When skipped, DefaultToreranceId
                    // keeps the new object's default, not the current settings' value.
                    instSettingsData2.DefaultToreranceId = ascondata.DefaultToreranceId;
                }

                // User equations go through the validator, which may remove entries the instrument
                // cannot support.
                instSettingsData2.UserEquationTable = importDataValidator.ValidateUserEquation(ascondata.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);

                // Admin lock flags are copied as imported, even for settings skipped for lack of
                // capability.
                instSettingsData2.IsCheckedAdminMeasMode = System.Convert.ToBoolean(ascondata.IsCheckedAdminMeasMode);
                // These lock flags follow the same Convert.ToBoolean rule as the settings flags,
                // so one bad lock value fails the whole import.
                instSettingsData2.IsCheckedAdminSpecComp = System.Convert.ToBoolean(ascondata.IsCheckedAdminSpecComp);
                instSettingsData2.IsCheckedAdminUV = System.Convert.ToBoolean(ascondata.IsCheckedAdminUV);
                instSettingsData2.IsCheckedAdminAutoAveNum = System.Convert.ToBoolean(ascondata.IsCheckedAdminAutoAveNum);
                instSettingsData2.IsCheckedAdminManAveNum = System.Convert.ToBoolean(ascondata.IsCheckedAdminManAveNum);
                instSettingsData2.IsCheckedAdminIsManualSave = System.Convert.ToBoolean(ascondata.IsCheckedAdminIsManualSave);
                instSettingsData2.IsCheckedAdminSMC = System.Convert.ToBoolean(ascondata.IsCheckedAdminSMC);
                instSettingsData2.IsCheckedAdminObsIllmi1 = System.Convert.ToBoolean(ascondata.IsCheckedAdminObsIllmi1);
                instSettingsData2.IsCheckedAdminObsIllmi2 = System.Convert.ToBoolean(ascondata.IsCheckedAdminObsIllmi2);
                instSettingsData2.IsCheckedAdminColorSpace = System.Convert.ToBoolean(ascondata.IsCheckedAdminColorSpace);
                instSettingsData2.IsCheckedAdminEquation = System.Convert.ToBoolean(ascondata.IsCheckedAdminEquation);
                instSettingsData2.IsCheckedAdminDisplayItems = System.Convert.ToBoolean(ascondata.IsCheckedAdminDisplayItems);
                instSettingsData2.IsCheckedAdminCustomItem = System.Convert.ToBoolean(ascondata.IsCheckedAdminCustomItem);
                instSettingsData2.IsCheckedAdminTolerance = System.Convert.ToBoolean(ascondata.IsCheckedAdminTolerance);
                instSettingsData2.IsCheckedAdminWarning = System.Convert.ToBoolean(ascondata.IsCheckedAdminWarning);
                instSettingsData2.IsCheckedAdminParametric = System.Convert.ToBoolean(ascondata.IsCheckedAdminParametric);
                instSettingsData2.IsCheckedAdminGroupName = System.Convert.ToBoolean(ascondata.IsCheckedAdminGroupName);
                // The calibration and power lock flags are read even though the matching settings
                // were copied without capability checks.
                instSettingsData2.IsCheckedAdminUserCal = System.Convert.ToBoolean(ascondata.IsCheckedAdminUserCal);
                instSettingsData2.IsCheckedAdminAnualCal = System.Convert.ToBoolean(ascondata.IsCheckedAdminAnualCal);
                instSettingsData2.IsCheckedAdminAutoPowerOff = System.Convert.ToBoolean(ascondata.IsCheckedAdminAutoPowerOff);
                instSettingsData2.IsCheckedAdminCalInterval = System.Convert.ToBoolean(ascondata.IsCheckedAdminCalInterval);
                instSettingsData2.IsCheckedAdminZeroCalSkip = System.Convert.ToBoolean(ascondata.IsCheckedAdminZeroCalSkip);
                instSettingsData2.IsCheckedAdminAutoPrint = System.Convert.ToBoolean(ascondata.IsCheckedAdminAutoPrint);
                instSettingsData2.IsCheckedAdminBeep = System.Convert.ToBoolean(ascondata.IsCheckedAdminBeep);
                instSettingsData2.IsCheckedAdminBrightness = System.Convert.ToBoolean(ascondata.IsCheckedAdminBrightness);
                instSettingsData2.IsCheckedAdminDisplayDir = System.Convert.ToBoolean(ascondata.IsCheckedAdminDisplayDir);
                instSettingsData2.IsCheckedAdminDate = System.Convert.ToBoolean(ascondata.IsCheckedAdminDate);
                instSettingsData2.IsCheckedAdminDateFormat = System.Convert.ToBoolean(ascondata.IsCheckedAdminDateFormat);
                instSettingsData2.IsCheckedAdminLanguage = System.Convert.ToBoolean(ascondata.IsCheckedAdminLanguage);
                instSettingsData2.IsCheckedAdminUserType = System.Convert.ToBoolean(ascondata.IsCheckedAdminUserType);
                instSettingsData2.IsCheckedAdminInstMode = System.Convert.ToBoolean(ascondata.IsCheckedAdminInstMode);
                instSettingsData2.IsCheckedAdminTargetProtect = System.Convert.ToBoolean(ascondata.IsCheckedAdminTargetProtect);
                instSettingsData2.IsCheckedAdminTargetFilter = System.Convert.ToBoolean(ascondata.IsCheckedAdminTargetFilter);
                // This flag is set from the file even when the auto-target values themselves were
                // skipped for lack of capability.
                instSettingsData2.IsCheckedAdminAutoTarget = System.Convert.ToBoolean(ascondata.IsCheckedAdminAutoTarget);
            }
            catch
            {
                // The bare catch drops the original exception and its stack. The caller receives a
                // plain System.Exception whose Message is just this ID string, so the failing
                // field cannot be told from the exception.
                throw new System.Exception("ID_ERROR_READSETTINGFILE");
            }

            // The out parameter is only assigned after a successful conversion; a thrown exception
            // leaves the caller without this list.
            outerNotSupportedList = importDataValidator.NotSupportedList;
            // The caller gets the validator's own dictionary as the out value, alongside a
            // settings object in which every field the method assigns has been set.
            return instSettingsData2;
        }
    }
}
