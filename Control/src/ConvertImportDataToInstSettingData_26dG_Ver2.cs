/*
 * Builds a new InstSettingsData from an import of type InstSettingsExportData_26dG. Fields are
 * copied across, and flag fields become booleans through Convert.ToBoolean. One
 * ImportDataValidator decides the custom items, the UV setting, the auto target pair and the four
 * default tolerances, and it checks the two group table counts. Rejected custom items and a
 * rejected UV value fall back to the caller's current InstSettingsData. A rejected auto target
 * pair keeps the new object's defaults instead. Any failure inside the copy becomes an error with
 * message ID_ERROR_READSETTINGFILE. On success, the validator's NotSupportedList is returned
 * through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Converter for export data of the 26dG kind, reporting FileVersion "2" through
    /// IConvertImportDataToInstSettingData.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26dG_Ver2 : IConvertImportDataToInstSettingData
    {
        public ConvertImportDataToInstSettingData_26dG_Ver2()
        {
            // Fixed here, and the get-only property keeps it from changing later.
            FileVersion = "2";
        }

        public string FileVersion { get; }

        /// <summary>
        /// Returns a fresh InstSettingsData and only reads instSettingsData, as fallback values and
        /// as the current tolerances. hasUVCCoefficient is used only by the UV check, together with
        /// both capability lists. capabilityofFunctionList also gates the auto target pair and the
        /// default tolerance id.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // The as cast gives null for a null argument or another export type, and the assertion
            // below deals with that.
            InstSettingsExportData_26dG instSettingsExportData_26DG = instSettingsExportData as InstSettingsExportData_26dG;
            // This check sits outside the try, so it is not converted into the read error. A null
            // argument yields the message "Unexpected class []"; any other wrong type yields its
            // full name inside the brackets.
            HathorAssert.Assert2(instSettingsExportData_26DG != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // Any field left unassigned below, such as the auto target values when that function
            // is unsupported, keeps the value of a newly constructed InstSettingsData.
            InstSettingsData instSettingsDataWork = new InstSettingsData();
            // A single instance is needed because NotSupportedList is read from it after all the
            // checks.
            var dataValidator = new ImportDataValidator();

            // All copying and validation from here on share one catch, so any exception in this
            // block becomes the same read error.
            try
            {
                //Information Tab
                instSettingsDataWork.IsEnableAdminFunctionEnable = Convert.ToBoolean(instSettingsExportData_26DG.IsEnableCheckAdmin);

                //Enable to Administer
                instSettingsDataWork.UserType = instSettingsExportData_26DG.UserType;
                // These administrative values, Password included, are copied as imported with no
                // check in this method.
                instSettingsDataWork.Language = instSettingsExportData_26DG.Language;
                instSettingsDataWork.DateFormat = instSettingsExportData_26DG.DateFormat;
                instSettingsDataWork.Brightness = instSettingsExportData_26DG.Brightness;
                instSettingsDataWork.DisplayDir = instSettingsExportData_26DG.DisplayDir;
                instSettingsDataWork.Password = instSettingsExportData_26DG.Password;
                instSettingsDataWork.InstMode = instSettingsExportData_26DG.InstMode;
                instSettingsDataWork.AutoPowerOffMin = instSettingsExportData_26DG.AutoPowerOffMin;
                instSettingsDataWork.CalIntervalHour = instSettingsExportData_26DG.CalIntervalHour;
                // Convert.ToBoolean maps numeric zero to false and other numbers to true. A string
                // must be "True" or "False", ignoring case, or it throws FormatException, which
                // ends in the read error.
                instSettingsDataWork.IsAnualCalOn = Convert.ToBoolean(instSettingsExportData_26DG.IsAnualCalOn);
                instSettingsDataWork.IsUserCalOn = Convert.ToBoolean(instSettingsExportData_26DG.IsUserCalOn);
                instSettingsDataWork.IsZeroCalSkipOn = Convert.ToBoolean(instSettingsExportData_26DG.IsZeroCalSkipOn);
                instSettingsDataWork.IsAutoPrint = Convert.ToBoolean(instSettingsExportData_26DG.IsAutoPrint);
                instSettingsDataWork.IsBeepOn = Convert.ToBoolean(instSettingsExportData_26DG.IsBeepOn);
                instSettingsDataWork.IsTargetProtectOn = Convert.ToBoolean(instSettingsExportData_26DG.IsTargetProtected);

                //Measurement Mode Tab
                instSettingsDataWork.MeasMode = instSettingsExportData_26DG.MeasMode;
                // These measurement fields are copied without any capability check.
                instSettingsDataWork.Illminant1 = instSettingsExportData_26DG.Illminant1;
                instSettingsDataWork.Illminant2 = instSettingsExportData_26DG.Illminant2;
                instSettingsDataWork.Observer1 = instSettingsExportData_26DG.Observer1;
                instSettingsDataWork.Observer2 = instSettingsExportData_26DG.Observer2;
                instSettingsDataWork.ColorSpace = instSettingsExportData_26DG.ColorSpace;
                instSettingsDataWork.Equation = instSettingsExportData_26DG.Equation;
                // For each of the fourteen custom items, the imported item is kept if
                // IsCapableToSetCustomItem accepts it. Otherwise the caller's current item from
                // instSettingsData is used, so an unsupported item leaves the device's setting in
                // place.
                instSettingsDataWork.CustomItem1 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem1 : instSettingsData.CustomItem1;
                instSettingsDataWork.CustomItem2 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem2 : instSettingsData.CustomItem2; ;
                instSettingsDataWork.CustomItem3 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem3 : instSettingsData.CustomItem3;
                instSettingsDataWork.CustomItem4 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem4 : instSettingsData.CustomItem4;
                instSettingsDataWork.CustomItem5 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem5 : instSettingsData.CustomItem5;
                instSettingsDataWork.CustomItem6 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem6 : instSettingsData.CustomItem6;
                instSettingsDataWork.CustomItem7 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem7 : instSettingsData.CustomItem7;
                instSettingsDataWork.CustomItem8 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem8 : instSettingsData.CustomItem8;
                instSettingsDataWork.CustomItem9 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem9 : instSettingsData.CustomItem9;
                instSettingsDataWork.CustomItem10 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem10 : instSettingsData.CustomItem10;
                instSettingsDataWork.CustomItem11 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem11 : instSettingsData.CustomItem11;
                instSettingsDataWork.CustomItem12 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem12 : instSettingsData.CustomItem12;
                instSettingsDataWork.CustomItem13 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem13 : instSettingsData.CustomItem13;
                instSettingsDataWork.CustomItem14 = dataValidator.IsCapableToSetCustomItem(instSettingsExportData_26DG.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? instSettingsExportData_26DG.CustomItem14 : instSettingsData.CustomItem14;
                instSettingsDataWork.AutoAverageNum = instSettingsExportData_26DG.AutoAverageNum;
                instSettingsDataWork.ManualAverageNum = instSettingsExportData_26DG.ManualAverageNum;
                // The UV check uses the imported SpecComp directly, not the result's field
                // assigned on the next line, so swapping these two lines does not change the
                // outcome. If the check rejects the combination, the current UV from
                // instSettingsData is kept.
                instSettingsDataWork.UV = dataValidator.IsCapableToSetUVCondition(instSettingsExportData_26DG.UV, instSettingsExportData_26DG.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ? instSettingsExportData_26DG.UV : instSettingsData.UV;
                instSettingsDataWork.SpecComp = instSettingsExportData_26DG.SpecComp;
                instSettingsDataWork.IsSMCMode = Convert.ToBoolean(instSettingsExportData_26DG.IsSMCMode);
                instSettingsDataWork.SMCNum = instSettingsExportData_26DG.SMCNum;
                instSettingsDataWork.SMCThreshold = instSettingsExportData_26DG.SMCThreshold;
                instSettingsDataWork.IsManualSave = Convert.ToBoolean(instSettingsExportData_26DG.IsManualSave);
                instSettingsDataWork.IsDisplayAbs = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayAbs);
                instSettingsDataWork.IsDisplayAbsGraph = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayAbsGraph);
                instSettingsDataWork.IsDisplayDif = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayDif);
                instSettingsDataWork.IsDisplayDifGraph = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayDifGraph);
                instSettingsDataWork.IsDisplayAbsDif = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayAbsDif);
                instSettingsDataWork.IsDisplayCustom = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayCustom);
                instSettingsDataWork.IsDisplayPassFail = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplayPassFail);
                instSettingsDataWork.IsDisplaySpecGraph = Convert.ToBoolean(instSettingsExportData_26DG.IsDisplaySpecGraph);
                // Both auto target values are taken only when the validator accepts
                // FUNCID_AUTOTARGET. If it does not, they stay at the new object's defaults. This
                // differs from the custom items, which fall back to the device's current values.
                if (dataValidator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    instSettingsDataWork.IsAutoTargetOn = Convert.ToBoolean(instSettingsExportData_26DG.IsAutoTargetOn);
                    instSettingsDataWork.AutoTargetThreshold = instSettingsExportData_26DG.AutoTargetThreshold;
                }

                //TargetFilter Tab
                dataValidator.CheckGroupCount(instSettingsExportData_26DG.AllGroupNameTable);
                // Both counts are checked before any table is assigned, and their return values
                // are not used. If either check throws, the catch replaces the exception and
                // nothing is returned.
                dataValidator.CheckSelectGroupFilterCount(instSettingsExportData_26DG.SelectedGroupForFilter);
                instSettingsDataWork.AllGroupNameTable = instSettingsExportData_26DG.AllGroupNameTable;
                instSettingsDataWork.TargetFilter = instSettingsExportData_26DG.TargetFilter;
                instSettingsDataWork.SelectGroupFilterTable = instSettingsExportData_26DG.SelectedGroupForFilter;

                //Tolerance Tab
                instSettingsDataWork.SCEDefaultTorerance1 = dataValidator.ValidateToleranceCapability(instSettingsExportData_26DG.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                // The four default tolerances, beginning with the SCE one just above, each go to
                // ValidateToleranceCapability with the imported and the current value. The stored
                // value is whatever that call returns.
                instSettingsDataWork.SCIDefaultTorerance1 = dataValidator.ValidateToleranceCapability(instSettingsExportData_26DG.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataWork.SCEDefaultTorerance2 = dataValidator.ValidateToleranceCapability(instSettingsExportData_26DG.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataWork.SCIDefaultTorerance2 = dataValidator.ValidateToleranceCapability(instSettingsExportData_26DG.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // The parametric factors for CMC, E94 and E00 on both the SCI and SCE sides are
                // copied as imported, without validation.
                instSettingsDataWork.SCIParametricCMCc = instSettingsExportData_26DG.SCIParametricCMCc;
                instSettingsDataWork.SCIParametricCMCl = instSettingsExportData_26DG.SCIParametricCMCl;
                instSettingsDataWork.SCIParametricE94c = instSettingsExportData_26DG.SCIParametricE94c;
                instSettingsDataWork.SCIParametricE94l = instSettingsExportData_26DG.SCIParametricE94l;
                instSettingsDataWork.SCIParametricE94h = instSettingsExportData_26DG.SCIParametricE94h;
                instSettingsDataWork.SCIParametricE00c = instSettingsExportData_26DG.SCIParametricE00c;
                instSettingsDataWork.SCIParametricE00l = instSettingsExportData_26DG.SCIParametricE00l;
                instSettingsDataWork.SCIParametricE00h = instSettingsExportData_26DG.SCIParametricE00h;
                instSettingsDataWork.SCEParametricCMCc = instSettingsExportData_26DG.SCEParametricCMCc;
                instSettingsDataWork.SCEParametricCMCl = instSettingsExportData_26DG.SCEParametricCMCl;
                instSettingsDataWork.SCEParametricE94c = instSettingsExportData_26DG.SCEParametricE94c;
                instSettingsDataWork.SCEParametricE94l = instSettingsExportData_26DG.SCEParametricE94l;
                instSettingsDataWork.SCEParametricE94h = instSettingsExportData_26DG.SCEParametricE94h;
                instSettingsDataWork.SCEParametricE00c = instSettingsExportData_26DG.SCEParametricE00c;
                instSettingsDataWork.SCEParametricE00l = instSettingsExportData_26DG.SCEParametricE00l;
                instSettingsDataWork.SCEParametricE00h = instSettingsExportData_26DG.SCEParametricE00h;

                //NG Recognition Tab
                instSettingsDataWork.WarningLevel = instSettingsExportData_26DG.WarningLevel;

                //Default Tolerance Option
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    // This is taken only when the function list contains
                    // FUNCID_DATA_TOLERANCE_SEL. Otherwise the id keeps the new object's default,
                    // not the device's current one.
                    instSettingsDataWork.DefaultToreranceId = instSettingsExportData_26DG.DefaultToreranceId;
                }

                //Master Admin
                instSettingsDataWork.IsCheckedAdminMeasMode = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminMeasMode);
                instSettingsDataWork.IsCheckedAdminSpecComp = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminSpecComp);
                // This admin flag is copied as imported whether or not the UV value itself was
                // accepted above.
                instSettingsDataWork.IsCheckedAdminUV = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminUV);
                instSettingsDataWork.IsCheckedAdminAutoAveNum = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminAutoAveNum);
                instSettingsDataWork.IsCheckedAdminManAveNum = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminManAveNum);
                instSettingsDataWork.IsCheckedAdminIsManualSave = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminIsManualSave);
                instSettingsDataWork.IsCheckedAdminSMC = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminSMC);
                instSettingsDataWork.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminObsIllmi1);
                instSettingsDataWork.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminObsIllmi2);
                instSettingsDataWork.IsCheckedAdminColorSpace = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminColorSpace);
                instSettingsDataWork.IsCheckedAdminEquation = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminEquation);
                instSettingsDataWork.IsCheckedAdminDisplayItems = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminDisplayItems);
                instSettingsDataWork.IsCheckedAdminCustomItem = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminCustomItem);
                instSettingsDataWork.IsCheckedAdminTolerance = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminTolerance);
                instSettingsDataWork.IsCheckedAdminWarning = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminWarning);
                instSettingsDataWork.IsCheckedAdminParametric = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminParametric);
                instSettingsDataWork.IsCheckedAdminGroupName = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminGroupName);
                instSettingsDataWork.IsCheckedAdminUserCal = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminUserCal);
                instSettingsDataWork.IsCheckedAdminAnualCal = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminAnualCal);
                instSettingsDataWork.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminAutoPowerOff);
                instSettingsDataWork.IsCheckedAdminCalInterval = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminCalInterval);
                instSettingsDataWork.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminZeroCalSkip);
                instSettingsDataWork.IsCheckedAdminAutoPrint = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminAutoPrint);
                instSettingsDataWork.IsCheckedAdminBeep = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminBeep);
                instSettingsDataWork.IsCheckedAdminBrightness = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminBrightness);
                instSettingsDataWork.IsCheckedAdminDisplayDir = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminDisplayDir);
                instSettingsDataWork.IsCheckedAdminDate = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminDate);
                instSettingsDataWork.IsCheckedAdminDateFormat = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminDateFormat);
                instSettingsDataWork.IsCheckedAdminLanguage = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminLanguage);
                instSettingsDataWork.IsCheckedAdminUserType = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminUserType);
                instSettingsDataWork.IsCheckedAdminInstMode = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminInstMode);
                instSettingsDataWork.IsCheckedAdminTargetProtect = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminTargetProtect);
                instSettingsDataWork.IsCheckedAdminTargetFilter = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminTargetFilter);
                // This flag is copied from the import even when the auto target values above were
                // skipped for lack of FUNCID_AUTOTARGET.
                instSettingsDataWork.IsCheckedAdminAutoTarget = Convert.ToBoolean(instSettingsExportData_26DG.IsCheckedAdminAutoTarget);
            }
            catch
            {
                // The bare catch drops the original exception, with no inner exception attached,
                // and throws one carrying only the resource key ID_ERROR_READSETTINGFILE. On this
                // path the out parameter is not assigned.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
            // This is assigned only after a successful conversion, so the list reflects the
            // validator calls made in this run.
            outerNotSupportedList = dataValidator.NotSupportedList;
            // The caller gets the newly built object, and this method assigns nothing on the
            // instSettingsData that was passed in.
            return instSettingsDataWork;
        }
    }
}
