/*
 * Builds a new InstSettingsData from an import of type InstSettingsExportData_17d, copying most
 * fields straight across and turning flag fields into booleans with Convert.ToBoolean. One
 * ImportDataValidator handles every field that depends on what the device supports: custom items,
 * the four default tolerances, the user equation table and the two group table counts. The
 * caller's current InstSettingsData is only read, as the fallback for rejected custom items and as
 * the second input to the tolerance checks. Any exception inside the copy becomes one error whose
 * message is ID_ERROR_READSETTINGFILE. On success, the validator's NotSupportedList is returned
 * through the out parameter together with the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Converter for export data of the 17d kind, reporting FileVersion "1" through
    /// IConvertImportDataToInstSettingData.
    /// </summary>
    public class ConvertImportDataToInstSettingData_17d_Ver1 : IConvertImportDataToInstSettingData
    {
        public ConvertImportDataToInstSettingData_17d_Ver1()
        {
            // Set once here; the property has only a getter, so the value cannot change after
            // construction.
            FileVersion = "1";
        }

        public string FileVersion { get; }

        /// <summary>
        /// Reads instSettingsExportData and returns a fresh InstSettingsData. The method assigns
        /// nothing on instSettingsData; it reads it for fallback custom items and as the current
        /// tolerance values. The capability lists and iDResourceConverter go only to the validator,
        /// except that capabilityofFunctionList is also checked directly for the default tolerance
        /// id. Between those two steps, UserEquationTable is taken from ValidateUserEquation, which
        /// receives both capability lists. hasUVCCoefficient goes to no call in this method.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // The as cast yields null, instead of throwing, when the argument is null or of
            // another export type; the next line catches that case.
            InstSettingsExportData_17d instSettingsExportData_17d = instSettingsExportData as InstSettingsExportData_17d;
            // This check runs before the try, so whatever it raises is not turned into the generic
            // read error. The message names the actual runtime type, for example "Unexpected class
            // [Control.InstSettingsExportData_26dG]". A null argument gives "Unexpected class []"
            // because of the null-conditional operator.
            HathorAssert.Assert2(instSettingsExportData_17d != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // Every field of the result that is not assigned below keeps whatever a newly
            // constructed InstSettingsData holds. It does not keep the caller's current value.
            InstSettingsData instSettingsDataWork = new InstSettingsData();
            // One validator serves the whole conversion because NotSupportedList is read from this
            // same instance after all checks have run.
            var dataValidator = new ImportDataValidator();

            // Everything from here to the catch, including the validator calls and every
            // Convert.ToBoolean, shares one error path.
            try
            {
                //Information Tab
                instSettingsDataWork.IsEnableAdminFunctionEnable = Convert.ToBoolean(instSettingsExportData_17d.IsEnableCheckAdmin);

                //Enable to Administer
                instSettingsDataWork.UserType = instSettingsExportData_17d.UserType;
                // The Enable to Administer values, including Password, are copied as imported,
                // with no range or capability check in this method.
                instSettingsDataWork.Language = instSettingsExportData_17d.Language;
                instSettingsDataWork.DateFormat = instSettingsExportData_17d.DateFormat;
                instSettingsDataWork.Brightness = instSettingsExportData_17d.Brightness;
                instSettingsDataWork.DisplayDir = instSettingsExportData_17d.DisplayDir;
                instSettingsDataWork.Password = instSettingsExportData_17d.Password;
                instSettingsDataWork.InstMode = instSettingsExportData_17d.InstMode;
                instSettingsDataWork.AutoPowerOffMin = instSettingsExportData_17d.AutoPowerOffMin;
                instSettingsDataWork.CalIntervalHour = instSettingsExportData_17d.CalIntervalHour;
                // The result of Convert.ToBoolean depends on the source type. A numeric zero gives
                // false and any other number gives true. A string must read "True" or "False", in
                // any letter case, or it throws FormatException, which the catch turns into the
                // read error.
                instSettingsDataWork.IsAnualCalOn = Convert.ToBoolean(instSettingsExportData_17d.IsAnualCalOn);
                instSettingsDataWork.IsUserCalOn = Convert.ToBoolean(instSettingsExportData_17d.IsUserCalOn);
                instSettingsDataWork.IsZeroCalSkipOn = Convert.ToBoolean(instSettingsExportData_17d.IsZeroCalSkipOn);
                instSettingsDataWork.IsAutoPrint = Convert.ToBoolean(instSettingsExportData_17d.IsAutoPrint);
                instSettingsDataWork.IsBeepOn = Convert.ToBoolean(instSettingsExportData_17d.IsBeepOn);
                instSettingsDataWork.IsTargetProtectOn = Convert.ToBoolean(instSettingsExportData_17d.IsTargetProtected);
                instSettingsDataWork.IsWakeOnModeOn = Convert.ToBoolean(instSettingsExportData_17d.IsWakeOnMode);

                //Measurement Mode Tab
                instSettingsDataWork.MeasMode = instSettingsExportData_17d.MeasMode;
                // Illuminants, observers, colour space and equation are taken without any
                // capability check. Only the custom items below are tested against the device.
                instSettingsDataWork.Illminant1 = instSettingsExportData_17d.Illminant1;
                instSettingsDataWork.Illminant2 = instSettingsExportData_17d.Illminant2;
                instSettingsDataWork.Observer1 = instSettingsExportData_17d.Observer1;
                instSettingsDataWork.Observer2 = instSettingsExportData_17d.Observer2;
                instSettingsDataWork.ColorSpace = instSettingsExportData_17d.ColorSpace;
                instSettingsDataWork.Equation = instSettingsExportData_17d.Equation;
                // Each of the fourteen custom items follows one rule. If IsCapableToSetCustomItem
                // accepts the imported item, it is used; otherwise the caller's current item from
                // instSettingsData is kept. For example, an item the device cannot show leaves
                // CustomItem1 at the device's current value, not at a blank default.
                instSettingsDataWork.CustomItem1 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem1 : instSettingsData.CustomItem1;
                instSettingsDataWork.CustomItem2 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem2 : instSettingsData.CustomItem2; ;
                instSettingsDataWork.CustomItem3 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem3 : instSettingsData.CustomItem3;
                instSettingsDataWork.CustomItem4 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem4 : instSettingsData.CustomItem4;
                instSettingsDataWork.CustomItem5 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem5 : instSettingsData.CustomItem5;
                instSettingsDataWork.CustomItem6 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem6 : instSettingsData.CustomItem6;
                instSettingsDataWork.CustomItem7 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem7 : instSettingsData.CustomItem7;
                instSettingsDataWork.CustomItem8 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem8 : instSettingsData.CustomItem8;
                instSettingsDataWork.CustomItem9 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem9 : instSettingsData.CustomItem9;
                instSettingsDataWork.CustomItem10 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem10 : instSettingsData.CustomItem10;
                instSettingsDataWork.CustomItem11 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem11 : instSettingsData.CustomItem11;
                instSettingsDataWork.CustomItem12 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem12 : instSettingsData.CustomItem12;
                instSettingsDataWork.CustomItem13 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem13 : instSettingsData.CustomItem13;
                instSettingsDataWork.CustomItem14 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_17d.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_17d.CustomItem14 : instSettingsData.CustomItem14;
                // The averaging counts, SMC number and threshold, and auto target threshold are
                // copied without range checks here.
                instSettingsDataWork.AutoAverageNum = instSettingsExportData_17d.AutoAverageNum;
                instSettingsDataWork.ManualAverageNum = instSettingsExportData_17d.ManualAverageNum;
                instSettingsDataWork.SpecComp = instSettingsExportData_17d.SpecComp;
                instSettingsDataWork.IsSMCMode = Convert.ToBoolean(instSettingsExportData_17d.IsSMCMode);
                instSettingsDataWork.SMCNum = instSettingsExportData_17d.SMCNum;
                instSettingsDataWork.SMCThreshold = instSettingsExportData_17d.SMCThreshold;
                instSettingsDataWork.IsManualSave = Convert.ToBoolean(instSettingsExportData_17d.IsManualSave);
                instSettingsDataWork.IsDisplayAbs = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayAbs);
                instSettingsDataWork.IsDisplayAbsGraph = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayAbsGraph);
                instSettingsDataWork.IsDisplayDif = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayDif);
                instSettingsDataWork.IsDisplayDifGraph = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayDifGraph);
                instSettingsDataWork.IsDisplayAbsDif = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayAbsDif);
                instSettingsDataWork.IsDisplayCustom = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayCustom);
                instSettingsDataWork.IsDisplayPassFail = Convert.ToBoolean(instSettingsExportData_17d.IsDisplayPassFail);
                instSettingsDataWork.IsDisplaySpecGraph = Convert.ToBoolean(instSettingsExportData_17d.IsDisplaySpecGraph);
                instSettingsDataWork.IsAutoTargetOn = Convert.ToBoolean(instSettingsExportData_17d.IsAutoTargetOn);
                instSettingsDataWork.AutoTargetThreshold = instSettingsExportData_17d.AutoTargetThreshold;
                instSettingsDataWork.IsOutputMinusOn = Convert.ToBoolean(instSettingsExportData_17d.IsOutputMinusOn);

                //TargetFilter Tab
                dataValidator.CheckGroupCount(instSettingsExportData_17d.AllGroupNameTable);
                // Both count checks run before any group table is assigned. Their return values
                // are ignored. If either throws, the catch replaces the exception and no result is
                // returned.
                dataValidator.CheckSelectGroupFilterCount(instSettingsExportData_17d.SelectedGroupForFilter);
                instSettingsDataWork.AllGroupNameTable = instSettingsExportData_17d.AllGroupNameTable;
                instSettingsDataWork.TargetFilter = instSettingsExportData_17d.TargetFilter;
                instSettingsDataWork.SelectGroupFilterTable = instSettingsExportData_17d.SelectedGroupForFilter;

                //Tolerance Tab
                instSettingsDataWork.SCEDefaultTorerance1 = dataValidator.ValidateToleranceCapability(instSettingsExportData_17d.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                // The four default tolerances, starting with the SCE one just above, are each
                // passed to ValidateToleranceCapability with both the imported and the current
                // value. The stored value is whatever that call returns, so the validator decides
                // which one is kept.
                instSettingsDataWork.SCIDefaultTorerance1 = dataValidator.ValidateToleranceCapability(instSettingsExportData_17d.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataWork.SCEDefaultTorerance2 = dataValidator.ValidateToleranceCapability(instSettingsExportData_17d.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataWork.SCIDefaultTorerance2 = dataValidator.ValidateToleranceCapability(instSettingsExportData_17d.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // The SCI and SCE parametric factors for CMC, E94, E94SP and E00 are copied as
                // imported, without validation.
                instSettingsDataWork.SCIParametricCMCc = instSettingsExportData_17d.SCIParametricCMCc;
                instSettingsDataWork.SCIParametricCMCl = instSettingsExportData_17d.SCIParametricCMCl;
                instSettingsDataWork.SCIParametricE94c = instSettingsExportData_17d.SCIParametricE94c;
                instSettingsDataWork.SCIParametricE94l = instSettingsExportData_17d.SCIParametricE94l;
                instSettingsDataWork.SCIParametricE94h = instSettingsExportData_17d.SCIParametricE94h;
                instSettingsDataWork.SCIParametricE94SPc = instSettingsExportData_17d.SCIParametricE94SPc;
                instSettingsDataWork.SCIParametricE94SPl = instSettingsExportData_17d.SCIParametricE94SPl;
                instSettingsDataWork.SCIParametricE94SPh = instSettingsExportData_17d.SCIParametricE94SPh;
                instSettingsDataWork.SCIParametricE00c = instSettingsExportData_17d.SCIParametricE00c;
                instSettingsDataWork.SCIParametricE00l = instSettingsExportData_17d.SCIParametricE00l;
                instSettingsDataWork.SCIParametricE00h = instSettingsExportData_17d.SCIParametricE00h;
                instSettingsDataWork.SCEParametricCMCc = instSettingsExportData_17d.SCEParametricCMCc;
                instSettingsDataWork.SCEParametricCMCl = instSettingsExportData_17d.SCEParametricCMCl;
                instSettingsDataWork.SCEParametricE94c = instSettingsExportData_17d.SCEParametricE94c;
                instSettingsDataWork.SCEParametricE94l = instSettingsExportData_17d.SCEParametricE94l;
                instSettingsDataWork.SCEParametricE94h = instSettingsExportData_17d.SCEParametricE94h;
                instSettingsDataWork.SCEParametricE94SPc = instSettingsExportData_17d.SCEParametricE94SPc;
                instSettingsDataWork.SCEParametricE94SPl = instSettingsExportData_17d.SCEParametricE94SPl;
                instSettingsDataWork.SCEParametricE94SPh = instSettingsExportData_17d.SCEParametricE94SPh;
                instSettingsDataWork.SCEParametricE00c = instSettingsExportData_17d.SCEParametricE00c;
                instSettingsDataWork.SCEParametricE00l = instSettingsExportData_17d.SCEParametricE00l;
                instSettingsDataWork.SCEParametricE00h = instSettingsExportData_17d.SCEParametricE00h;

                //NG Recognition Tab
                instSettingsDataWork.WarningLevel = instSettingsExportData_17d.WarningLevel;

                //Default Tolerance Option
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    // This is assigned only when the function list contains
                    // FUNCID_DATA_TOLERANCE_SEL. Otherwise DefaultToreranceId keeps the new
                    // object's default rather than the device's current id.
                    instSettingsDataWork.DefaultToreranceId = instSettingsExportData_17d.DefaultToreranceId;
                }

                //User Expansion
                instSettingsDataWork.UserEquationTable = dataValidator.ValidateUserEquation(instSettingsExportData_17d.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);

                //Master Admin
                instSettingsDataWork.IsCheckedAdminMeasMode = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminMeasMode);
                // Every Master Admin flag is converted with Convert.ToBoolean by the same rule as
                // above. None of them depends on capability checks.
                instSettingsDataWork.IsCheckedAdminSpecComp = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminSpecComp);
                instSettingsDataWork.IsCheckedAdminAutoAveNum = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminAutoAveNum);
                instSettingsDataWork.IsCheckedAdminManAveNum = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminManAveNum);
                instSettingsDataWork.IsCheckedAdminIsManualSave = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminIsManualSave);
                instSettingsDataWork.IsCheckedAdminSMC = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminSMC);
                instSettingsDataWork.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminObsIllmi1);
                instSettingsDataWork.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminObsIllmi2);
                instSettingsDataWork.IsCheckedAdminColorSpace = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminColorSpace);
                instSettingsDataWork.IsCheckedAdminEquation = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminEquation);
                instSettingsDataWork.IsCheckedAdminDisplayItems = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminDisplayItems);
                // This flag is copied as imported even when some custom items were replaced by
                // current values above.
                instSettingsDataWork.IsCheckedAdminCustomItem = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminCustomItem);
                instSettingsDataWork.IsCheckedAdminTolerance = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminTolerance);
                instSettingsDataWork.IsCheckedAdminWarning = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminWarning);
                instSettingsDataWork.IsCheckedAdminParametric = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminParametric);
                instSettingsDataWork.IsCheckedAdminGroupName = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminGroupName);
                instSettingsDataWork.IsCheckedAdminUserCal = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminUserCal);
                instSettingsDataWork.IsCheckedAdminAnualCal = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminAnualCal);
                instSettingsDataWork.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminAutoPowerOff);
                instSettingsDataWork.IsCheckedAdminCalInterval = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminCalInterval);
                instSettingsDataWork.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminZeroCalSkip);
                instSettingsDataWork.IsCheckedAdminAutoPrint = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminAutoPrint);
                instSettingsDataWork.IsCheckedAdminBeep = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminBeep);
                instSettingsDataWork.IsCheckedAdminBrightness = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminBrightness);
                instSettingsDataWork.IsCheckedAdminDisplayDir = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminDisplayDir);
                instSettingsDataWork.IsCheckedAdminDate = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminDate);
                instSettingsDataWork.IsCheckedAdminDateFormat = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminDateFormat);
                instSettingsDataWork.IsCheckedAdminLanguage = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminLanguage);
                instSettingsDataWork.IsCheckedAdminUserType = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminUserType);
                instSettingsDataWork.IsCheckedAdminInstMode = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminInstMode);
                instSettingsDataWork.IsCheckedAdminTargetProtect = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminTargetProtect);
                instSettingsDataWork.IsCheckedAdminWakeOnMode = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminWakeOnMode);
                instSettingsDataWork.IsCheckedAdminTargetFilter = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminTargetFilter);
                instSettingsDataWork.IsCheckedAdminAutoTarget = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminAutoTarget);
                instSettingsDataWork.IsCheckedAdminOutputMinus = Convert.ToBoolean(instSettingsExportData_17d.IsCheckedAdminOutputMinus);
            }
            catch
            {
                // The bare catch discards the original exception and throws a plain Exception
                // without an inner exception. The caller sees only the resource key
                // ID_ERROR_READSETTINGFILE. On this path the out parameter is never assigned.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
            // This is reached only after every step above succeeded, so the list holds whatever
            // the validator calls in this run put into it.
            outerNotSupportedList = dataValidator.NotSupportedList;
            // The caller receives the new object, while its own instSettingsData is not assigned
            // by this method.
            return instSettingsDataWork;
        }
    }
}
