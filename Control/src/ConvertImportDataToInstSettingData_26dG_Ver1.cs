/*
 * Converts a 26dG export object into a new InstSettingsData, copying most values straight from the
 * file. This includes the admin-enabled flag and the per-item admin check flags, which the 25cG
 * converter has to default. An ImportDataValidator decides the custom items, the UV condition and
 * the SCE and SCI tolerances. When a check fails, it falls back to the current device settings in
 * instSettingsData, and its NotSupportedList is returned through the out parameter. Auto target is
 * not read from the file: it starts off, with a 0.5 threshold. Any exception in the copy is
 * replaced by one exception carrying the read-error ID, so no partial result reaches the caller.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Only an InstSettingsExportData_26dG instance gets past the cast check at the start of the
    /// conversion method. Any other export class is reported by the assert there.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26dG_Ver1 : IConvertImportDataToInstSettingData
    {

        /// <summary>
        /// The same eight tolerance IDs as in the 25cG converter. The list is static, so it is
        /// built once for the class and shared by every call of the method.
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>
        {
            "ID_TOLERANCE_DLST",
            "ID_TOLERANCE_DSAST",
            "ID_TOLERANCE_DSBST",
            "ID_TOLERANCE_DCST",
            "ID_TOLERANCE_DHST",
            "ID_TOLERANCE_DESTSASB",
            "ID_TOLERANCE_MI",
            "ID_TOLERANCE_DGU"
        };

        public ConvertImportDataToInstSettingData_26dG_Ver1()
        {
            // The property has no setter, so this constructor value is the file version that every
            // instance of this converter reports.
            FileVersion = "1";
        }

        public string FileVersion { get; }

        /// <summary>
        /// Builds and returns a new settings object. instSettingsData is only read: it is the
        /// fallback for rejected custom items, UV and tolerances, and its admin-enabled flag gates
        /// the auto target check flag at the end. hasUVCCoefficient is passed only to the UV check.
        /// outerNotSupportedList is assigned only on a normal return.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData,
            CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter,
            out Dictionary<string, string> outerNotSupportedList)
        {
            // The as cast gives null instead of throwing for another export class. The ?. in the
            // message below keeps building that message from failing when the argument itself is
            // null.
            InstSettingsExportData_26dG data = instSettingsExportData as InstSettingsExportData_26dG;

            // If execution continues past this check with null data, the first read of data inside
            // the try block throws, and the catch turns that into the read-error exception.
            HathorAssert.Assert2(data != null,
                "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // A fresh object, so every property not assigned below keeps its constructor default.
            // A failed import discards it.
            InstSettingsData settingInstSettingsData = new InstSettingsData();

            // One validator for the whole call, so its NotSupportedList at the end gathers the
            // results of the custom item, UV and tolerance checks together.
            ImportDataValidator validator = new ImportDataValidator();
            

            // Every copy and check sits inside this block. Any exception from a validator call, a
            // Convert call or a null read ends the import with the single error ID thrown in the
            // catch.
            try{

                //ファイルから読み込んだ各値を設定器設定として保存
                settingInstSettingsData.IsEnableAdminFunctionEnable = Convert.ToBoolean(data.IsEnableCheckAdmin);
                // The admin-enabled flag assigned just before this comes from the file's
                // IsEnableCheckAdmin value, not from the current device as in the 25cG path.
                settingInstSettingsData.UserType = data.UserType;
                settingInstSettingsData.Language = data.Language;
                settingInstSettingsData.DateFormat = data.DateFormat;
                settingInstSettingsData.Brightness = data.Brightness;
                // DisplayDir, Password and InstMode are taken straight from the file here, where
                // the 25cG converter has to fill them with fixed starting values.
                settingInstSettingsData.DisplayDir = data.DisplayDir;
                settingInstSettingsData.Password = data.Password;
                settingInstSettingsData.InstMode = data.InstMode;
                settingInstSettingsData.AutoPowerOffMin = data.AutoPowerOffMin;
                settingInstSettingsData.CalIntervalHour = data.CalIntervalHour;
                // Flags go through Convert.ToBoolean. A value it cannot convert throws, which
                // aborts the whole import through the catch rather than skipping just that flag.
                settingInstSettingsData.IsAnualCalOn = Convert.ToBoolean(data.IsAnualCalOn);
                settingInstSettingsData.IsUserCalOn = Convert.ToBoolean(data.IsUserCalOn);
                settingInstSettingsData.IsZeroCalSkipOn = Convert.ToBoolean(data.IsZeroCalSkipOn);
                settingInstSettingsData.IsAutoPrint = Convert.ToBoolean(data.IsAutoPrint);
                settingInstSettingsData.IsBeepOn = Convert.ToBoolean(data.IsBeepOn);
                settingInstSettingsData.IsTargetProtectOn = Convert.ToBoolean(data.IsTargetProtected);
                settingInstSettingsData.MeasMode = data.MeasMode;
                settingInstSettingsData.Illminant1 = data.Illminant1;
                settingInstSettingsData.Illminant2 = data.Illminant2;
                settingInstSettingsData.Observer1 = data.Observer1;
                settingInstSettingsData.Observer2 = data.Observer2;
                settingInstSettingsData.ColorSpace = data.ColorSpace;
                // The equation is copied without a capability check. Only the custom items, UV and
                // tolerances go through the validator with a fallback.
                settingInstSettingsData.Equation = data.Equation;

                // Each of the fourteen custom item slots is checked on its own and either keeps
                // the imported value or falls back to the device value for that same slot.
                settingInstSettingsData.CustomItem1 = validator.IsCapableToSetCustomItem(data.CustomItem1, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem1
                    : instSettingsData.CustomItem1;
                settingInstSettingsData.CustomItem2 = validator.IsCapableToSetCustomItem(data.CustomItem2, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem2
                    : instSettingsData.CustomItem2;
                settingInstSettingsData.CustomItem3 = validator.IsCapableToSetCustomItem(data.CustomItem3, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem3
                    : instSettingsData.CustomItem3;
                settingInstSettingsData.CustomItem4 = validator.IsCapableToSetCustomItem(data.CustomItem4, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem4
                    : instSettingsData.CustomItem4;
                settingInstSettingsData.CustomItem5 = validator.IsCapableToSetCustomItem(data.CustomItem5, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem5
                    : instSettingsData.CustomItem5;
                settingInstSettingsData.CustomItem6 = validator.IsCapableToSetCustomItem(data.CustomItem6, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem6
                    : instSettingsData.CustomItem6;
                settingInstSettingsData.CustomItem7 = validator.IsCapableToSetCustomItem(data.CustomItem7, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem7
                    : instSettingsData.CustomItem7;
                settingInstSettingsData.CustomItem8 = validator.IsCapableToSetCustomItem(data.CustomItem8, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem8
                    : instSettingsData.CustomItem8;
                settingInstSettingsData.CustomItem9 = validator.IsCapableToSetCustomItem(data.CustomItem9, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem9
                    : instSettingsData.CustomItem9;
                settingInstSettingsData.CustomItem10 = validator.IsCapableToSetCustomItem(data.CustomItem10, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem10
                    : instSettingsData.CustomItem10;
                settingInstSettingsData.CustomItem11 = validator.IsCapableToSetCustomItem(data.CustomItem11, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem11
                    : instSettingsData.CustomItem11;
                settingInstSettingsData.CustomItem12 = validator.IsCapableToSetCustomItem(data.CustomItem12, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem12
                    : instSettingsData.CustomItem12;
                settingInstSettingsData.CustomItem13 = validator.IsCapableToSetCustomItem(data.CustomItem13, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem13
                    : instSettingsData.CustomItem13;
                settingInstSettingsData.CustomItem14 = validator.IsCapableToSetCustomItem(data.CustomItem14, capabilityofSettingItemList, iDResourceConverter )
                    ? data.CustomItem14
                    : instSettingsData.CustomItem14;

                settingInstSettingsData.AutoAverageNum = data.AutoAverageNum;
                settingInstSettingsData.ManualAverageNum = data.ManualAverageNum;
                // UV is checked together with the imported SpecComp, the device function list and
                // hasUVCCoefficient. If the check fails, the device's current UV is kept, while
                // SpecComp on the next line is copied from the file either way. The result can
                // therefore pair the file's SpecComp with the device's UV.
                settingInstSettingsData.UV = validator.IsCapableToSetUVCondition(data.UV, data.SpecComp, 
                    capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter )
                    ? data.UV
                    : instSettingsData.UV;
                settingInstSettingsData.SpecComp = data.SpecComp;
                // SMC mode, count and threshold are copied from the file without checks.
                settingInstSettingsData.IsSMCMode = Convert.ToBoolean(data.IsSMCMode);
                settingInstSettingsData.SMCNum = data.SMCNum;
                settingInstSettingsData.SMCThreshold = data.SMCThreshold;

                settingInstSettingsData.IsManualSave = Convert.ToBoolean(data.IsManualSave);
                settingInstSettingsData.IsDisplayAbs = Convert.ToBoolean(data.IsDisplayAbs);
                settingInstSettingsData.IsDisplayAbsGraph = Convert.ToBoolean(data.IsDisplayAbsGraph);
                settingInstSettingsData.IsDisplayDif = Convert.ToBoolean(data.IsDisplayDif);
                settingInstSettingsData.IsDisplayDifGraph = Convert.ToBoolean(data.IsDisplayDifGraph);
                settingInstSettingsData.IsDisplayAbsDif = Convert.ToBoolean(data.IsDisplayAbsDif);
                settingInstSettingsData.IsDisplayCustom = Convert.ToBoolean(data.IsDisplayCustom);
                settingInstSettingsData.IsDisplayPassFail = Convert.ToBoolean(data.IsDisplayPassFail);
                settingInstSettingsData.IsDisplaySpecGraph = Convert.ToBoolean(data.IsDisplaySpecGraph);
                // Auto target is not read from the file. It is switched off, with the 0.5 percent
                // threshold that its comment places at the bottom of the 0.5 to 10.0 range.
                settingInstSettingsData.IsAutoTargetOn = false;
                settingInstSettingsData.AutoTargetThreshold = 0.5f; // オートターゲット閾値(%/0.1%単位(0.5%～10.0%))

                // The two group tables are checked before being copied. The return values are
                // unused, so only what the validator records, or an exception routed to the catch,
                // comes of these calls.
                validator.CheckGroupCount(data.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(data.SelectedGroupForFilter);
                settingInstSettingsData.AllGroupNameTable = data.AllGroupNameTable;
                settingInstSettingsData.TargetFilter = data.TargetFilter;
                settingInstSettingsData.SelectGroupFilterTable = data.SelectedGroupForFilter;

                // Each of the four tolerances (SCE and SCI for slots 1 and 2) is resolved
                // separately by the validator from the imported and current values. One can come
                // from the file while another keeps the device value.
                settingInstSettingsData.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(data.SCEDefaultTorerance1 , instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                settingInstSettingsData.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(data.SCIDefaultTorerance1 , instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                settingInstSettingsData.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(data.SCEDefaultTorerance2 , instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                settingInstSettingsData.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(data.SCIDefaultTorerance2 , instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // SCI and SCE parametric coefficients for the CMC, CIE94 and CIEDE2000 formulas
                // are copied straight from the file, with no check and no fallback.
                settingInstSettingsData.SCIParametricCMCc = data.SCIParametricCMCc;
                settingInstSettingsData.SCIParametricCMCl = data.SCIParametricCMCl;
                settingInstSettingsData.SCIParametricE94c = data.SCIParametricE94c;
                settingInstSettingsData.SCIParametricE94l = data.SCIParametricE94l;
                settingInstSettingsData.SCIParametricE94h = data.SCIParametricE94h;
                settingInstSettingsData.SCIParametricE00c = data.SCIParametricE00c;
                settingInstSettingsData.SCIParametricE00l = data.SCIParametricE00l;
                settingInstSettingsData.SCIParametricE00h = data.SCIParametricE00h;
                settingInstSettingsData.SCEParametricCMCc = data.SCEParametricCMCc;
                settingInstSettingsData.SCEParametricCMCl = data.SCEParametricCMCl;
                settingInstSettingsData.SCEParametricE94c = data.SCEParametricE94c;
                settingInstSettingsData.SCEParametricE94l = data.SCEParametricE94l;
                settingInstSettingsData.SCEParametricE94h = data.SCEParametricE94h;
                settingInstSettingsData.SCEParametricE00c = data.SCEParametricE00c;
                settingInstSettingsData.SCEParametricE00l = data.SCEParametricE00l;
                settingInstSettingsData.SCEParametricE00h = data.SCEParametricE00h;
                settingInstSettingsData.WarningLevel = data.WarningLevel;
                // The default tolerance ID list is attached only when the device function list
                // contains the tolerance-selection function. Without it, DefaultToreranceId stays
                // as a new InstSettingsData sets it.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    settingInstSettingsData.DefaultToreranceId = _defaultToreranceIdList;
                }
                // Admin check flags are read from the file one by one through Convert.ToBoolean,
                // including the SpecComp and UV flags, which the 25cG path does not assign. The
                // auto target flag is handled separately below.
                settingInstSettingsData.IsCheckedAdminMeasMode = Convert.ToBoolean(data.IsCheckedAdminMeasMode);
                settingInstSettingsData.IsCheckedAdminSpecComp = Convert.ToBoolean(data.IsCheckedAdminSpecComp);
                settingInstSettingsData.IsCheckedAdminUV = Convert.ToBoolean(data.IsCheckedAdminUV);
                settingInstSettingsData.IsCheckedAdminAutoAveNum = Convert.ToBoolean(data.IsCheckedAdminAutoAveNum);
                settingInstSettingsData.IsCheckedAdminManAveNum = Convert.ToBoolean(data.IsCheckedAdminManAveNum);
                settingInstSettingsData.IsCheckedAdminIsManualSave = Convert.ToBoolean(data.IsCheckedAdminIsManualSave);
                settingInstSettingsData.IsCheckedAdminSMC = Convert.ToBoolean(data.IsCheckedAdminSMC);
                settingInstSettingsData.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(data.IsCheckedAdminObsIllmi1);
                settingInstSettingsData.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(data.IsCheckedAdminObsIllmi2);
                settingInstSettingsData.IsCheckedAdminColorSpace = Convert.ToBoolean(data.IsCheckedAdminColorSpace);
                settingInstSettingsData.IsCheckedAdminEquation = Convert.ToBoolean(data.IsCheckedAdminEquation);
                settingInstSettingsData.IsCheckedAdminDisplayItems = Convert.ToBoolean(data.IsCheckedAdminDisplayItems);
                settingInstSettingsData.IsCheckedAdminCustomItem = Convert.ToBoolean(data.IsCheckedAdminCustomItem);
                settingInstSettingsData.IsCheckedAdminTolerance = Convert.ToBoolean(data.IsCheckedAdminTolerance);
                settingInstSettingsData.IsCheckedAdminWarning = Convert.ToBoolean(data.IsCheckedAdminWarning);
                settingInstSettingsData.IsCheckedAdminParametric = Convert.ToBoolean(data.IsCheckedAdminParametric);
                settingInstSettingsData.IsCheckedAdminGroupName = Convert.ToBoolean(data.IsCheckedAdminGroupName);
                settingInstSettingsData.IsCheckedAdminUserCal = Convert.ToBoolean(data.IsCheckedAdminUserCal);
                settingInstSettingsData.IsCheckedAdminAnualCal = Convert.ToBoolean(data.IsCheckedAdminAnualCal);
                settingInstSettingsData.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(data.IsCheckedAdminAutoPowerOff);
                settingInstSettingsData.IsCheckedAdminCalInterval = Convert.ToBoolean(data.IsCheckedAdminCalInterval);
                settingInstSettingsData.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(data.IsCheckedAdminZeroCalSkip);
                settingInstSettingsData.IsCheckedAdminAutoPrint = Convert.ToBoolean(data.IsCheckedAdminAutoPrint);
                settingInstSettingsData.IsCheckedAdminBeep = Convert.ToBoolean(data.IsCheckedAdminBeep);
                settingInstSettingsData.IsCheckedAdminBrightness = Convert.ToBoolean(data.IsCheckedAdminBrightness);
                settingInstSettingsData.IsCheckedAdminDisplayDir = Convert.ToBoolean(data.IsCheckedAdminDisplayDir);
                settingInstSettingsData.IsCheckedAdminDate = Convert.ToBoolean(data.IsCheckedAdminDate);
                settingInstSettingsData.IsCheckedAdminDateFormat = Convert.ToBoolean(data.IsCheckedAdminDateFormat);
                settingInstSettingsData.IsCheckedAdminLanguage = Convert.ToBoolean(data.IsCheckedAdminLanguage);
                settingInstSettingsData.IsCheckedAdminUserType = Convert.ToBoolean(data.IsCheckedAdminUserType);
                settingInstSettingsData.IsCheckedAdminInstMode = Convert.ToBoolean(data.IsCheckedAdminInstMode);
                settingInstSettingsData.IsCheckedAdminTargetProtect = Convert.ToBoolean(data.IsCheckedAdminTargetProtect);
                settingInstSettingsData.IsCheckedAdminTargetFilter = Convert.ToBoolean(data.IsCheckedAdminTargetFilter);

                // V.1.80の新規項目に対して初期値を設定[表示中の機種が26-dGの場合]
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    // The auto target check flag is cleared only when the current device has the
                    // admin function enabled; otherwise it stays as a new InstSettingsData sets
                    // it. The condition reads the device's flag, not the imported
                    // IsEnableAdminFunctionEnable set at the start of the try block.
                    settingInstSettingsData.IsCheckedAdminAutoTarget = false; // オートターゲット
                }
            }catch{
                //読み込み結果には一切反映しない
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // This runs only after the try block completes, so the not-supported entries reach the
            // caller only together with a complete result. When the catch throws, neither is
            // delivered.
            outerNotSupportedList = validator.NotSupportedList;

            return settingInstSettingsData;
        }

    }
}
