/*
 * Builds a fresh InstSettingsData from an exported settings object, deciding field by field
 * whether to take the exported value or keep the instrument's current one. The input is first cast
 * to InstSettingsExportData_25cG. Plain values are then copied over. The equation, custom items,
 * tolerances, function-gated values and user equations go through an ImportDataValidator, which
 * checks them against the two capability lists, with instSettingsData as the fallback. The admin
 * flags are taken from the export only when both the current settings and the export have admin
 * checking enabled. Any exception inside the conversion is replaced by a single read-error
 * exception, and the validator's NotSupportedList is returned through the out parameter.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Stateless apart from FileVersion, so one instance can be reused across imports; each call
    /// creates its own validator and result object.
    /// </summary>
    public class ConvertImportDataToInstSettingData_25cG_Ver4 : IConvertImportDataToInstSettingData
    {
        /// <summary>
        /// FileVersion is get-only, so the constructor is the only place it can be set; every
        /// instance reports "4".
        /// </summary>
        public ConvertImportDataToInstSettingData_25cG_Ver4()
        {
            FileVersion = "4";
        }

        public string FileVersion { get; }

        /// <summary>
        /// instSettingsData is read only as a source of current values and is never written.
        /// capabilityofSettingItemList gates the equation, custom items, tolerances and user
        /// equations. capabilityofFunctionList gates auto target, wake-on mode, the default
        /// tolerance ID and user equations. The returned object is a new instance, and
        /// outerNotSupportedList is assigned only when the method returns normally.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // The as-cast yields null rather than throwing when another export type is passed. The
            // assert's message includes the actual type name, or an empty name if the argument
            // itself is null. This check sits outside the try, so it is not turned into the
            // read-error exception.
            var instSettingsExportData_25cG = instSettingsExportData as InstSettingsExportData_25cG;
            HathorAssert.Assert2(instSettingsExportData_25cG != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // Starts from a fresh object, so any field that a branch below leaves unset keeps
            // InstSettingsData's own initial value, not the instrument's current one. For example,
            // when FUNCID_AUTOTARGET is unsupported, IsAutoTargetOn is never assigned here.
            var importedMiscSettings = new InstSettingsData();
            // One validator serves the whole conversion, and its NotSupportedList is read after
            // every check has run, so it reflects all of the calls made below.
            var importDataValidator = new ImportDataValidator();
            // Everything that reads the export is inside this block, so a failing conversion or a
            // throwing validator call surfaces to the caller only as the single read-error
            // exception.
            try
            {
                importedMiscSettings.UserType = instSettingsExportData_25cG.UserType;
                importedMiscSettings.Language = instSettingsExportData_25cG.Language;
                importedMiscSettings.DateFormat = instSettingsExportData_25cG.DateFormat;
                importedMiscSettings.Brightness = instSettingsExportData_25cG.Brightness;
                importedMiscSettings.DisplayDir = instSettingsExportData_25cG.DisplayDir;
                importedMiscSettings.Password = instSettingsExportData_25cG.Password;
                importedMiscSettings.InstMode = instSettingsExportData_25cG.InstMode;
                importedMiscSettings.AutoPowerOffMin = instSettingsExportData_25cG.AutoPowerOffMin;
                importedMiscSettings.CalIntervalHour = instSettingsExportData_25cG.CalIntervalHour;
                // Convert.ToBoolean throws on a value it cannot interpret, for example a string
                // other than "true" or "false". That failure is caught below and reported as the
                // read error, so one malformed flag aborts the whole import.
                importedMiscSettings.IsAnualCalOn = Convert.ToBoolean(instSettingsExportData_25cG.IsAnualCalOn);
                importedMiscSettings.IsUserCalOn = Convert.ToBoolean(instSettingsExportData_25cG.IsUserCalOn);
                importedMiscSettings.IsZeroCalSkipOn = Convert.ToBoolean(instSettingsExportData_25cG.IsZeroCalSkipOn);
                importedMiscSettings.IsAutoPrint = Convert.ToBoolean(instSettingsExportData_25cG.IsAutoPrint);
                importedMiscSettings.IsBeepOn = Convert.ToBoolean(instSettingsExportData_25cG.IsBeepOn);
                importedMiscSettings.IsTargetProtectOn = Convert.ToBoolean(instSettingsExportData_25cG.IsTargetProtected);
                importedMiscSettings.MeasMode = instSettingsExportData_25cG.MeasMode;
                importedMiscSettings.Illminant1 = instSettingsExportData_25cG.Illminant1;
                importedMiscSettings.Illminant2 = instSettingsExportData_25cG.Illminant2;
                importedMiscSettings.Observer1 = instSettingsExportData_25cG.Observer1;
                importedMiscSettings.Observer2 = instSettingsExportData_25cG.Observer2;
                importedMiscSettings.ColorSpace = instSettingsExportData_25cG.ColorSpace;
                // The equation is taken from the export only if the validator accepts it for this
                // instrument's setting capabilities. Otherwise the instrument's current equation
                // is kept, so an unsupported export value leaves the setting unchanged rather than
                // blank.
                importedMiscSettings.Equation = importDataValidator.IsCapableToSetEquation(instSettingsExportData_25cG.Equation,
                    capabilityofSettingItemList, iDResourceConverter)
                    ? instSettingsExportData_25cG.Equation
                    : instSettingsData.Equation;
                // CustomItem1 through CustomItem14 each follow the same rule independently. For
                // example, if only CustomItem3 fails the capability check, the result holds
                // exported items 1, 2 and 4–14 and the current device's item 3.
                importedMiscSettings.CustomItem1 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem1,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem1
                        : instSettingsData.CustomItem1;
                importedMiscSettings.CustomItem2 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem2,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem2
                        : instSettingsData.CustomItem2;
                importedMiscSettings.CustomItem3 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem3,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem3
                        : instSettingsData.CustomItem3;
                importedMiscSettings.CustomItem4 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem4,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem4
                        : instSettingsData.CustomItem4;
                importedMiscSettings.CustomItem5 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem5,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem5
                        : instSettingsData.CustomItem5;
                importedMiscSettings.CustomItem6 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem6,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem6
                        : instSettingsData.CustomItem6;
                importedMiscSettings.CustomItem7 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem7,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem7
                        : instSettingsData.CustomItem7;
                importedMiscSettings.CustomItem8 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem8,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem8
                        : instSettingsData.CustomItem8;
                importedMiscSettings.CustomItem9 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem9,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem9
                        : instSettingsData.CustomItem9;
                importedMiscSettings.CustomItem10 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem10,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem10
                        : instSettingsData.CustomItem10;
                importedMiscSettings.CustomItem11 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem11,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem11
                        : instSettingsData.CustomItem11;
                importedMiscSettings.CustomItem12 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem12,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem12
                        : instSettingsData.CustomItem12;
                importedMiscSettings.CustomItem13 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem13,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem13
                        : instSettingsData.CustomItem13;
                importedMiscSettings.CustomItem14 =
                    importDataValidator.IsCapableToSetCustomItem(instSettingsExportData_25cG.CustomItem14,
                        capabilityofSettingItemList, iDResourceConverter)
                        ? instSettingsExportData_25cG.CustomItem14
                        : instSettingsData.CustomItem14;
                // Averaging, SMC and display values below are copied without any capability check;
                // the booleans go through Convert.ToBoolean like the ones above.
                importedMiscSettings.AutoAverageNum = instSettingsExportData_25cG.AutoAverageNum;
                importedMiscSettings.ManualAverageNum = instSettingsExportData_25cG.ManualAverageNum;
                importedMiscSettings.IsSMCMode = Convert.ToBoolean(instSettingsExportData_25cG.IsSMCMode);
                importedMiscSettings.SMCNum = instSettingsExportData_25cG.SMCNum;
                importedMiscSettings.SMCThreshold = instSettingsExportData_25cG.SMCThreshold;
                importedMiscSettings.IsManualSave = Convert.ToBoolean(instSettingsExportData_25cG.IsManualSave);
                importedMiscSettings.IsDisplayAbs = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayAbs);
                importedMiscSettings.IsDisplayAbsGraph = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayAbsGraph);
                importedMiscSettings.IsDisplayDif = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayDif);
                importedMiscSettings.IsDisplayDifGraph = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayDifGraph);
                importedMiscSettings.IsDisplayAbsDif = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayAbsDif);
                importedMiscSettings.IsDisplayCustom = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayCustom);
                importedMiscSettings.IsDisplayPassFail = Convert.ToBoolean(instSettingsExportData_25cG.IsDisplayPassFail);
                importedMiscSettings.IsDisplaySpecGraph =
                    Convert.ToBoolean(instSettingsExportData_25cG.IsDisplaySpecGraph);

                // Auto target on/off and its threshold are imported together or not at all. If the
                // instrument lacks FUNCID_AUTOTARGET, both keep the fresh object's initial values.
                if (importDataValidator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList,
                    iDResourceConverter))
                {
                    importedMiscSettings.IsAutoTargetOn = Convert.ToBoolean(instSettingsExportData_25cG.IsAutoTargetOn);
                    importedMiscSettings.AutoTargetThreshold = instSettingsExportData_25cG.AutoTargetThreshold;
                }

                // Wake-on mode is gated the same way by FUNCID_WAKE_ON_MODE; without that
                // function, the exported value is ignored.
                if (importDataValidator.IsCapableToSetSettings(FunctionID.FUNCID_WAKE_ON_MODE, capabilityofFunctionList,
                    iDResourceConverter))
                {
                    importedMiscSettings.IsWakeOnModeOn = Convert.ToBoolean(instSettingsExportData_25cG.IsWakeOnMode);
                }

                // Nothing is read back from these two calls, so they can influence the import only
                // through what they do to the validator or by throwing, which the catch turns into
                // the read error. They run before the tables are assigned, so a throwing check
                // stops the tables from being set.
                importDataValidator.CheckGroupCount(instSettingsExportData_25cG.AllGroupNameTable);
                importDataValidator.CheckSelectGroupFilterCount(instSettingsExportData_25cG.SelectedGroupForFilter);

                // The group name table, target filter and selected-group filter are assigned as
                // exported once the count checks above have passed.
                importedMiscSettings.AllGroupNameTable = instSettingsExportData_25cG.AllGroupNameTable;
                importedMiscSettings.TargetFilter = instSettingsExportData_25cG.TargetFilter;
                importedMiscSettings.SelectGroupFilterTable = instSettingsExportData_25cG.SelectedGroupForFilter;

                // subdatainit
                {

                    // The validator receives both the exported and the current tolerance and
                    // returns the value to keep, so the result is always one of the two values the
                    // validator chooses from, under the setting capability list.
                    importedMiscSettings.DefaultTorerance1 = importDataValidator.ValidateToleranceCapability(
                        instSettingsExportData_25cG.DefaultTorerance1, instSettingsData.DefaultTorerance1,
                        capabilityofSettingItemList, iDResourceConverter);

                    importedMiscSettings.DefaultTorerance1 = importDataValidator.ValidateToleranceCapability(
                        instSettingsExportData_25cG.DefaultTorerance1, instSettingsData.DefaultTorerance1,
                        capabilityofSettingItemList, iDResourceConverter);

                    importedMiscSettings.DefaultTorerance2 = importDataValidator.ValidateToleranceCapability(
                        instSettingsExportData_25cG.DefaultTorerance2, instSettingsData.DefaultTorerance2,
                        capabilityofSettingItemList, iDResourceConverter);

                    importedMiscSettings.DefaultTorerance2 = importDataValidator.ValidateToleranceCapability(
                        instSettingsExportData_25cG.DefaultTorerance2, instSettingsData.DefaultTorerance2,
                        capabilityofSettingItemList, iDResourceConverter);

                    // Parametric coefficients for the CMC, ΔE94 and ΔE00 formulas are taken
                    // straight from the export, with no capability check or fallback to current
                    // values.
                    importedMiscSettings.ParametricCMCc = instSettingsExportData_25cG.ParametricCMCc;
                    importedMiscSettings.ParametricCMCl = instSettingsExportData_25cG.ParametricCMCl;
                    importedMiscSettings.ParametricE94c = instSettingsExportData_25cG.ParametricE94c;
                    importedMiscSettings.ParametricE94l = instSettingsExportData_25cG.ParametricE94l;
                    importedMiscSettings.ParametricE94h = instSettingsExportData_25cG.ParametricE94h;
                    importedMiscSettings.ParametricE00c = instSettingsExportData_25cG.ParametricE00c;
                    importedMiscSettings.ParametricE00l = instSettingsExportData_25cG.ParametricE00l;
                    importedMiscSettings.ParametricE00h = instSettingsExportData_25cG.ParametricE00h;

                    importedMiscSettings.ParametricCMCc = instSettingsExportData_25cG.ParametricCMCc;
                    importedMiscSettings.ParametricCMCl = instSettingsExportData_25cG.ParametricCMCl;
                    importedMiscSettings.ParametricE94c = instSettingsExportData_25cG.ParametricE94c;
                    importedMiscSettings.ParametricE94l = instSettingsExportData_25cG.ParametricE94l;
                    importedMiscSettings.ParametricE94h = instSettingsExportData_25cG.ParametricE94h;
                    importedMiscSettings.ParametricE00c = instSettingsExportData_25cG.ParametricE00c;
                    importedMiscSettings.ParametricE00l = instSettingsExportData_25cG.ParametricE00l;
                    importedMiscSettings.ParametricE00h = instSettingsExportData_25cG.ParametricE00h;

                    // WarningLevel is copied without any validation.
                    importedMiscSettings.WarningLevel = instSettingsExportData_25cG.WarningLevel;

                    // A plain membership test on the function list, unlike the validator calls
                    // elsewhere, so iDResourceConverter plays no part here. Without
                    // FUNCID_DATA_TOLERANCE_SEL, DefaultToreranceId keeps the fresh object's
                    // initial value.
                    if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                    {
                        importedMiscSettings.DefaultToreranceId = instSettingsExportData_25cG.DefaultToreranceId;
                    }

                    // No current user equation table is passed, so the result depends only on the
                    // exported table and the two capability lists.
                    importedMiscSettings.UserEquationTable = importDataValidator.ValidateUserEquation(
                        instSettingsExportData_25cG.UserEquationTable, capabilityofSettingItemList,
                        capabilityofFunctionList, iDResourceConverter);
                }

                // The instrument's current admin setting decides whether the export's admin flags
                // are considered at all. When it is off, no exported admin flag is read.
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    // The exported enable flag must also be on for the per-item admin checks to be
                    // copied. For example, current on and exported on imports all the exported
                    // IsCheckedAdmin values.
                    if (Convert.ToBoolean(instSettingsExportData_25cG.IsEnableCheckAdmin))
                    {
                        importedMiscSettings.IsEnableAdminFunctionEnable =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsEnableCheckAdmin);
                        importedMiscSettings.IsCheckedAdminMeasMode =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminMeasMode);
                        importedMiscSettings.IsCheckedAdminAutoAveNum =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminAutoAveNum);
                        importedMiscSettings.IsCheckedAdminManAveNum =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminManAveNum);
                        importedMiscSettings.IsCheckedAdminIsManualSave =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminIsManualSave);
                        importedMiscSettings.IsCheckedAdminSMC =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminSMC);
                        importedMiscSettings.IsCheckedAdminObsIllmi1 =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminObsIllmi1);
                        importedMiscSettings.IsCheckedAdminObsIllmi2 =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminObsIllmi2);
                        importedMiscSettings.IsCheckedAdminColorSpace =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminColorSpace);
                        importedMiscSettings.IsCheckedAdminEquation =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminEquation);
                        importedMiscSettings.IsCheckedAdminDisplayItems =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminDisplayItems);
                        importedMiscSettings.IsCheckedAdminCustomItem =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminCustomItem);
                        importedMiscSettings.IsCheckedAdminTolerance =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminTolerance);
                        importedMiscSettings.IsCheckedAdminWarning =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminWarning);
                        importedMiscSettings.IsCheckedAdminParametric =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminParametric);
                        importedMiscSettings.IsCheckedAdminGroupName =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminGroupName);
                        importedMiscSettings.IsCheckedAdminUserCal =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminUserCal);
                        importedMiscSettings.IsCheckedAdminAnualCal =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminAnualCal);
                        importedMiscSettings.IsCheckedAdminAutoPowerOff =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminAutoPowerOff);
                        importedMiscSettings.IsCheckedAdminCalInterval =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminCalInterval);
                        importedMiscSettings.IsCheckedAdminZeroCalSkip =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminZeroCalSkip);
                        importedMiscSettings.IsCheckedAdminAutoPrint =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminAutoPrint);
                        importedMiscSettings.IsCheckedAdminBeep =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminBeep);
                        importedMiscSettings.IsCheckedAdminBrightness =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminBrightness);
                        importedMiscSettings.IsCheckedAdminDisplayDir =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminDisplayDir);
                        importedMiscSettings.IsCheckedAdminDate =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminDate);
                        importedMiscSettings.IsCheckedAdminDateFormat =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminDateFormat);
                        importedMiscSettings.IsCheckedAdminLanguage =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminLanguage);
                        importedMiscSettings.IsCheckedAdminUserType =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminUserType);
                        importedMiscSettings.IsCheckedAdminInstMode =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminInstMode);
                        importedMiscSettings.IsCheckedAdminTargetProtect =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminTargetProtect);
                        importedMiscSettings.IsCheckedAdminTargetFilter =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminTargetFilter);
                        importedMiscSettings.IsCheckedAdminAutoTarget =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminAutoTarget);
                        importedMiscSettings.IsCheckedAdminWakeOnMode =
                            Convert.ToBoolean(instSettingsExportData_25cG.IsCheckedAdminWakeOnMode);
                    }
                    else
                    {
                        // default settings
                        importedMiscSettings.IsEnableAdminFunctionEnable = instSettingsData.IsEnableAdminFunctionEnable;
                        // Current on with exported off keeps admin enabled, since the value copied
                        // above is the current true. All of the per-item admin checks are cleared
                        // to false.
                        importedMiscSettings.IsCheckedAdminMeasMode = false;
                        importedMiscSettings.IsCheckedAdminAutoAveNum = false;
                        importedMiscSettings.IsCheckedAdminManAveNum = false;
                        importedMiscSettings.IsCheckedAdminIsManualSave = false;
                        importedMiscSettings.IsCheckedAdminSMC = false;
                        importedMiscSettings.IsCheckedAdminObsIllmi1 = false;
                        importedMiscSettings.IsCheckedAdminObsIllmi2 = false;
                        importedMiscSettings.IsCheckedAdminColorSpace = false;
                        importedMiscSettings.IsCheckedAdminEquation = false;
                        importedMiscSettings.IsCheckedAdminDisplayItems = false;
                        importedMiscSettings.IsCheckedAdminCustomItem = false;
                        importedMiscSettings.IsCheckedAdminTolerance = false;
                        importedMiscSettings.IsCheckedAdminWarning = false;
                        importedMiscSettings.IsCheckedAdminParametric = false;
                        importedMiscSettings.IsCheckedAdminGroupName = false;
                        importedMiscSettings.IsCheckedAdminUserCal = false;
                        importedMiscSettings.IsCheckedAdminAnualCal = false;
                        importedMiscSettings.IsCheckedAdminAutoPowerOff = false;
                        importedMiscSettings.IsCheckedAdminCalInterval = false;
                        importedMiscSettings.IsCheckedAdminZeroCalSkip = false;
                        importedMiscSettings.IsCheckedAdminAutoPrint = false;
                        importedMiscSettings.IsCheckedAdminBeep = false;
                        importedMiscSettings.IsCheckedAdminBrightness = false;
                        importedMiscSettings.IsCheckedAdminDisplayDir = false;
                        importedMiscSettings.IsCheckedAdminDate = false;
                        importedMiscSettings.IsCheckedAdminDateFormat = false;
                        importedMiscSettings.IsCheckedAdminLanguage = false;
                        importedMiscSettings.IsCheckedAdminUserType = false;
                        importedMiscSettings.IsCheckedAdminInstMode = false;
                        importedMiscSettings.IsCheckedAdminTargetProtect = false;
                        importedMiscSettings.IsCheckedAdminTargetFilter = false;
                        importedMiscSettings.IsCheckedAdminAutoTarget = false;
                        importedMiscSettings.IsCheckedAdminWakeOnMode = false;
                    }
                }
                else
                {
                    // With admin disabled on the instrument, the result stays disabled, and the
                    // IsCheckedAdmin fields keep the fresh object's initial values.
                    importedMiscSettings.IsEnableAdminFunctionEnable = instSettingsData.IsEnableAdminFunctionEnable;
                }
            }
            catch
            {
                // The original exception is not attached; only the ID-style message reaches the
                // caller. outerNotSupportedList is therefore left unassigned, because the method
                // does not return normally.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
            // Read only after the try completes, so the list reflects every validator call made
            // during this conversion.
            outerNotSupportedList = importDataValidator.NotSupportedList;
            return importedMiscSettings;
        }
    }
}
