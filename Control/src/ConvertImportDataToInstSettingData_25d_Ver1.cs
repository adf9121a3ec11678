/*
 * Builds a new InstSettingsData from a 25d settings export of file version "1", merged with the
 * instrument's current settings. Most values are copied straight from the file, and flags go
 * through Convert.ToBoolean. The fourteen custom items and the UV condition are taken from the
 * file only when one ImportDataValidator accepts them against the capability lists; otherwise the
 * current value is kept. The four default tolerances pass through the same validator, which is
 * also given the current value. Any exception during the copy is replaced by a fixed
 * ID_ERROR_READSETTINGFILE exception, and on success the validator's NotSupportedList is returned
 * through the out parameter.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace Control
{
/// <summary>
/// One entry in the CM-25d converter collection; ImportDataConverter selects it when the file's
/// FileVersion string equals "1".
/// </summary>
public class ConvertImportDataToInstSettingData_25d_Ver1 : IConvertImportDataToInstSettingData
{
    /// <summary>
    /// Tolerance IDs assigned as DefaultToreranceId when the instrument reports the
    /// tolerance-selection function. This one static instance is handed to every conversion result,
    /// so changing its contents through any result changes it for all later imports too.
    /// </summary>
    private static readonly List<string> _defaultToreranceIdList = new List<string>
    {
            "ID_TOLERANCE_DLST",
            "ID_TOLERANCE_DSAST",
            "ID_TOLERANCE_DSBST",
            "ID_TOLERANCE_DCST",
            "ID_TOLERANCE_DHST",
            "ID_TOLERANCE_DESTSASB",
            "ID_TOLERANCE_MI"
    };

    /// <summary>
    /// ImportDataConverter compares this with the file's version using ordinal string equality, so
    /// "1" matches but "01" or "1.0" do not.
    /// </summary>
    public string FileVersion { get; }

    public ConvertImportDataToInstSettingData_25d_Ver1()
    {
        FileVersion = "1";
    }

    /// <summary>
    /// The incoming instSettingsData is only read, never modified: it supplies fallbacks and the
    /// admin-enable check near the end, and the result is a separate object. If instSettingsData or
    /// capabilityofFunctionList is null, the NullReferenceException raised inside the try surfaces
    /// as ID_ERROR_READSETTINGFILE.
    /// </summary>
    public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
    {
        // The as cast yields null instead of throwing when the export object is of another model's
        // or version's class.
        var fileData = instSettingsExportData as InstSettingsExportData_25d;

        // The assertion receives the cast result and, for its message, the runtime type name of
        // the argument. If execution continues past it with fileData null, the first property read
        // inside the try throws, and the catch reports that as ID_ERROR_READSETTINGFILE.
        HathorAssert.Assert2(fileData != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData");

        // Any field not assigned below keeps the value of a freshly constructed InstSettingsData.
        // DefaultToreranceId and IsCheckedAdminAutoTarget are set only under a condition.
        var setInstSettingsData = new InstSettingsData();
        // A new validator is created on each call, and its NotSupportedList is what the out
        // parameter hands back.
        var validator = new ImportDataValidator();

        // Everything that reads the file or the current settings is inside this try, so any
        // failure leaves the method as the same error. That covers a Boolean conversion that
        // fails, a validator exception and a null reference alike.
        try
        {
            // general setting
            setInstSettingsData.IsEnableAdminFunctionEnable = Convert.ToBoolean(fileData.IsEnableCheckAdmin);
            setInstSettingsData.UserType = fileData.UserType;
            setInstSettingsData.Language = fileData.Language;
            setInstSettingsData.DateFormat = fileData.DateFormat;
            setInstSettingsData.Brightness = fileData.Brightness;
            setInstSettingsData.DisplayDir = fileData.DisplayDir;
            setInstSettingsData.Password = fileData.Password;
            setInstSettingsData.InstMode = fileData.InstMode;
            setInstSettingsData.AutoPowerOffMin = fileData.AutoPowerOffMin;
            setInstSettingsData.CalIntervalHour = fileData.CalIntervalHour;
            // Where the source value is a string, Convert.ToBoolean accepts only "True" or "False"
            // (ignoring case and surrounding white space) and throws FormatException for anything
            // else, such as "1". For a numeric source, any non-zero value converts to true.
            setInstSettingsData.IsAnualCalOn = Convert.ToBoolean(fileData.IsAnualCalOn);
            setInstSettingsData.IsUserCalOn = Convert.ToBoolean(fileData.IsUserCalOn);
            setInstSettingsData.IsZeroCalSkipOn = Convert.ToBoolean(fileData.IsZeroCalSkipOn);
            setInstSettingsData.IsAutoPrint = Convert.ToBoolean(fileData.IsAutoPrint);
            setInstSettingsData.IsBeepOn = Convert.ToBoolean(fileData.IsBeepOn);
            setInstSettingsData.IsTargetProtectOn = Convert.ToBoolean(fileData.IsTargetProtected);

            // measure condition
            setInstSettingsData.MeasMode = fileData.MeasMode;
            setInstSettingsData.Illminant1 = fileData.Illminant1;
            setInstSettingsData.Illminant2 = fileData.Illminant2;
            setInstSettingsData.Observer1 = fileData.Observer1;
            setInstSettingsData.Observer2 = fileData.Observer2;
            setInstSettingsData.ColorSpace = fileData.ColorSpace;
            setInstSettingsData.Equation = fileData.Equation;
            // Each custom slot is checked on its own. For example, if the validator rejects
            // CustomItem3, the device's existing CustomItem3 stays in place while the other
            // thirteen slots can still take the file's values.
            setInstSettingsData.CustomItem1 = (validator.IsCapableToSetCustomItem(fileData.CustomItem1, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem1 : instSettingsData.CustomItem1;
            setInstSettingsData.CustomItem2 = (validator.IsCapableToSetCustomItem(fileData.CustomItem2, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem2 : instSettingsData.CustomItem2;
            setInstSettingsData.CustomItem3 = (validator.IsCapableToSetCustomItem(fileData.CustomItem3, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem3 : instSettingsData.CustomItem3;
            setInstSettingsData.CustomItem4 = (validator.IsCapableToSetCustomItem(fileData.CustomItem4, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem4 : instSettingsData.CustomItem4;
            setInstSettingsData.CustomItem5 = (validator.IsCapableToSetCustomItem(fileData.CustomItem5, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem5 : instSettingsData.CustomItem5;
            setInstSettingsData.CustomItem6 = (validator.IsCapableToSetCustomItem(fileData.CustomItem6, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem6 : instSettingsData.CustomItem6;
            setInstSettingsData.CustomItem7 = (validator.IsCapableToSetCustomItem(fileData.CustomItem7, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem7 : instSettingsData.CustomItem7;
            setInstSettingsData.CustomItem8 = (validator.IsCapableToSetCustomItem(fileData.CustomItem8, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem8 : instSettingsData.CustomItem8;
            setInstSettingsData.CustomItem9 = (validator.IsCapableToSetCustomItem(fileData.CustomItem9, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem9 : instSettingsData.CustomItem9;
            setInstSettingsData.CustomItem10 = (validator.IsCapableToSetCustomItem(fileData.CustomItem10, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem10 : instSettingsData.CustomItem10;
            setInstSettingsData.CustomItem11 = (validator.IsCapableToSetCustomItem(fileData.CustomItem11, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem11 : instSettingsData.CustomItem11;
            setInstSettingsData.CustomItem12 = (validator.IsCapableToSetCustomItem(fileData.CustomItem12, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem12 : instSettingsData.CustomItem12;
            setInstSettingsData.CustomItem13 = (validator.IsCapableToSetCustomItem(fileData.CustomItem13, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem13 : instSettingsData.CustomItem13;
            setInstSettingsData.CustomItem14 = (validator.IsCapableToSetCustomItem(fileData.CustomItem14, capabilityofSettingItemList, iDResourceConverter)) ? fileData.CustomItem14 : instSettingsData.CustomItem14;
            setInstSettingsData.AutoAverageNum = fileData.AutoAverageNum;
            setInstSettingsData.ManualAverageNum = fileData.ManualAverageNum;
            // UV is validated together with the file's SpecComp, the function list and the UVC
            // coefficient map. A rejected UV keeps the current UV, while SpecComp on the next line
            // is still copied from the file without a check.
            setInstSettingsData.UV = (validator.IsCapableToSetUVCondition(fileData.UV, fileData.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter)) ? fileData.UV : instSettingsData.UV;
            setInstSettingsData.SpecComp = fileData.SpecComp;
            setInstSettingsData.IsSMCMode = Convert.ToBoolean(fileData.IsSMCMode);
            setInstSettingsData.SMCNum = fileData.SMCNum;
            setInstSettingsData.SMCThreshold = fileData.SMCThreshold;
            setInstSettingsData.IsManualSave = Convert.ToBoolean(fileData.IsManualSave);
            setInstSettingsData.IsDisplayAbs = Convert.ToBoolean(fileData.IsDisplayAbs);
            setInstSettingsData.IsDisplayAbsGraph = Convert.ToBoolean(fileData.IsDisplayAbsGraph);
            setInstSettingsData.IsDisplayDif = Convert.ToBoolean(fileData.IsDisplayDif);
            setInstSettingsData.IsDisplayDifGraph = Convert.ToBoolean(fileData.IsDisplayDifGraph);
            setInstSettingsData.IsDisplayAbsDif = Convert.ToBoolean(fileData.IsDisplayAbsDif);
            setInstSettingsData.IsDisplayCustom = Convert.ToBoolean(fileData.IsDisplayCustom);
            setInstSettingsData.IsDisplayPassFail = Convert.ToBoolean(fileData.IsDisplayPassFail);
            setInstSettingsData.IsDisplaySpecGraph = Convert.ToBoolean(fileData.IsDisplaySpecGraph);
            // Auto-target is not read from the file: every import through this converter switches
            // it off and sets the threshold to 0.5.
            setInstSettingsData.IsAutoTargetOn = false;
            setInstSettingsData.AutoTargetThreshold = 0.5f;
            // Both count checks run before the tables are assigned, so an exception from either
            // one aborts the import through the catch before the tables are stored.
            validator.CheckGroupCount(fileData.AllGroupNameTable);
            validator.CheckSelectGroupFilterCount(fileData.SelectedGroupForFilter);
            setInstSettingsData.AllGroupNameTable = fileData.AllGroupNameTable;
            setInstSettingsData.TargetFilter = fileData.TargetFilter;
            setInstSettingsData.SelectGroupFilterTable = fileData.SelectedGroupForFilter;

            // tolerance
            setInstSettingsData.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(fileData.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
            // Each default tolerance goes through ValidateToleranceCapability with the current
            // value as its second argument, and the returned value is stored. SCE slot 1 is
            // handled the same way on the line above.
            setInstSettingsData.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(fileData.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
            setInstSettingsData.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(fileData.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
            setInstSettingsData.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(fileData.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
            // The parametric coefficients for both SCI and SCE are copied without validation.
            setInstSettingsData.SCIParametricCMCc = fileData.SCIParametricCMCc;
            setInstSettingsData.SCIParametricCMCl = fileData.SCIParametricCMCl;
            setInstSettingsData.SCIParametricE94c = fileData.SCIParametricE94c;
            setInstSettingsData.SCIParametricE94l = fileData.SCIParametricE94l;
            setInstSettingsData.SCIParametricE94h = fileData.SCIParametricE94h;
            setInstSettingsData.SCIParametricE00c = fileData.SCIParametricE00c;
            setInstSettingsData.SCIParametricE00l = fileData.SCIParametricE00l;
            setInstSettingsData.SCIParametricE00h = fileData.SCIParametricE00h;
            setInstSettingsData.SCEParametricCMCc = fileData.SCEParametricCMCc;
            setInstSettingsData.SCEParametricCMCl = fileData.SCEParametricCMCl;
            setInstSettingsData.SCEParametricE94c = fileData.SCEParametricE94c;
            setInstSettingsData.SCEParametricE94l = fileData.SCEParametricE94l;
            setInstSettingsData.SCEParametricE94h = fileData.SCEParametricE94h;
            setInstSettingsData.SCEParametricE00c = fileData.SCEParametricE00c;
            setInstSettingsData.SCEParametricE00l = fileData.SCEParametricE00l;
            setInstSettingsData.SCEParametricE00h = fileData.SCEParametricE00h;

            // exclude setting
            setInstSettingsData.WarningLevel = fileData.WarningLevel;
            // If the function list lacks FUNCID_DATA_TOLERANCE_SEL, DefaultToreranceId keeps the
            // fresh object's value and is not taken from the current settings.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                setInstSettingsData.DefaultToreranceId = _defaultToreranceIdList;
            }

            // admin
            setInstSettingsData.IsCheckedAdminMeasMode = Convert.ToBoolean(fileData.IsCheckedAdminMeasMode);
            // The admin lock flags are converted one by one, so a single flag that cannot be
            // converted fails the whole import.
            setInstSettingsData.IsCheckedAdminSpecComp = Convert.ToBoolean(fileData.IsCheckedAdminSpecComp);
            setInstSettingsData.IsCheckedAdminUV = Convert.ToBoolean(fileData.IsCheckedAdminUV);
            setInstSettingsData.IsCheckedAdminAutoAveNum = Convert.ToBoolean(fileData.IsCheckedAdminAutoAveNum);
            setInstSettingsData.IsCheckedAdminManAveNum = Convert.ToBoolean(fileData.IsCheckedAdminManAveNum);
            setInstSettingsData.IsCheckedAdminIsManualSave = Convert.ToBoolean(fileData.IsCheckedAdminIsManualSave);
            setInstSettingsData.IsCheckedAdminSMC = Convert.ToBoolean(fileData.IsCheckedAdminSMC);
            setInstSettingsData.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(fileData.IsCheckedAdminObsIllmi1);
            setInstSettingsData.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(fileData.IsCheckedAdminObsIllmi2);
            setInstSettingsData.IsCheckedAdminColorSpace = Convert.ToBoolean(fileData.IsCheckedAdminColorSpace);
            setInstSettingsData.IsCheckedAdminEquation = Convert.ToBoolean(fileData.IsCheckedAdminEquation);
            setInstSettingsData.IsCheckedAdminDisplayItems = Convert.ToBoolean(fileData.IsCheckedAdminDisplayItems);
            setInstSettingsData.IsCheckedAdminCustomItem = Convert.ToBoolean(fileData.IsCheckedAdminCustomItem);
            setInstSettingsData.IsCheckedAdminTolerance = Convert.ToBoolean(fileData.IsCheckedAdminTolerance);
            setInstSettingsData.IsCheckedAdminWarning = Convert.ToBoolean(fileData.IsCheckedAdminWarning);
            setInstSettingsData.IsCheckedAdminParametric = Convert.ToBoolean(fileData.IsCheckedAdminParametric);
            setInstSettingsData.IsCheckedAdminGroupName = Convert.ToBoolean(fileData.IsCheckedAdminGroupName);
            setInstSettingsData.IsCheckedAdminUserCal = Convert.ToBoolean(fileData.IsCheckedAdminUserCal);
            setInstSettingsData.IsCheckedAdminAnualCal = Convert.ToBoolean(fileData.IsCheckedAdminAnualCal);
            setInstSettingsData.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(fileData.IsCheckedAdminAutoPowerOff);
            setInstSettingsData.IsCheckedAdminCalInterval = Convert.ToBoolean(fileData.IsCheckedAdminCalInterval);
            setInstSettingsData.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(fileData.IsCheckedAdminZeroCalSkip);
            setInstSettingsData.IsCheckedAdminAutoPrint = Convert.ToBoolean(fileData.IsCheckedAdminAutoPrint);
            setInstSettingsData.IsCheckedAdminBeep = Convert.ToBoolean(fileData.IsCheckedAdminBeep);
            setInstSettingsData.IsCheckedAdminBrightness = Convert.ToBoolean(fileData.IsCheckedAdminBrightness);
            setInstSettingsData.IsCheckedAdminDisplayDir = Convert.ToBoolean(fileData.IsCheckedAdminDisplayDir);
            setInstSettingsData.IsCheckedAdminDate = Convert.ToBoolean(fileData.IsCheckedAdminDate);
            setInstSettingsData.IsCheckedAdminDateFormat = Convert.ToBoolean(fileData.IsCheckedAdminDateFormat);
            setInstSettingsData.IsCheckedAdminLanguage = Convert.ToBoolean(fileData.IsCheckedAdminLanguage);
            setInstSettingsData.IsCheckedAdminUserType = Convert.ToBoolean(fileData.IsCheckedAdminUserType);
            setInstSettingsData.IsCheckedAdminInstMode = Convert.ToBoolean(fileData.IsCheckedAdminInstMode);
            setInstSettingsData.IsCheckedAdminTargetProtect = Convert.ToBoolean(fileData.IsCheckedAdminTargetProtect);
            setInstSettingsData.IsCheckedAdminTargetFilter = Convert.ToBoolean(fileData.IsCheckedAdminTargetFilter);
            // This reads IsEnableAdminFunctionEnable from the current settings, not the value
            // imported at the top of the try. When the device's admin function is on, the
            // auto-target lock is cleared; otherwise the lock keeps the fresh object's value.
            if (instSettingsData.IsEnableAdminFunctionEnable)
            {
                setInstSettingsData.IsCheckedAdminAutoTarget = false;
            }
        }
        catch
        {
            // The original exception and its type are dropped, and callers see only this fixed
            // message key.
            throw new Exception("ID_ERROR_READSETTINGFILE");
        }

        // This line runs only on success, so the out parameter is assigned only when the method
        // returns normally.
        outerNotSupportedList = validator.NotSupportedList;

        return setInstSettingsData;
    }
}
}
