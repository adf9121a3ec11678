/*
 * Converts the settings held in a 25cG export object into a new InstSettingsData for the device.
 * The caller's current settings object is only read, never changed. The single method casts the
 * export object and copies plain values across. It sends the equation, the custom items and the
 * tolerances through one ImportDataValidator, which keeps the current device value whenever the
 * capability list rejects the imported one. Settings the 25cG data does not carry get fixed
 * starting values. The admin check flags are cleared only when the current device has the admin
 * function enabled. Any exception during the copy is replaced by one read-error exception, so the
 * caller gets either a complete result with the validator's not-supported list or nothing.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Only an InstSettingsExportData_25cG instance gets past the cast check at the start of the
    /// conversion method. Any other export class is reported by the assert there.
    /// </summary>
    public class ConvertImportDataToInstSettingData_25cG_Ver1 : IConvertImportDataToInstSettingData
    {

        /// <summary>
        /// Eight tolerance IDs used as the default selection list. The list is static, so it is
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

        public ConvertImportDataToInstSettingData_25cG_Ver1()
        {
            // The property has no setter, so this constructor value is the file version that every
            // instance of this converter reports.
            FileVersion = "1";
        }

        public string FileVersion { get; }

        /// <summary>
        /// Builds and returns a new settings object from the import data. instSettingsData, the
        /// device's current settings, is only read: it supplies the fallback whenever a capability
        /// check rejects an imported value, and its admin-enabled flag decides the admin block at
        /// the end. outerNotSupportedList is assigned only on a normal return.
        /// </summary>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData,
            CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter,
            out Dictionary<string, string> outerNotSupportedList)
        {
            // The as cast gives null instead of throwing when the export object is another class.
            // The ?. in the message below keeps building that message from failing when the
            // argument itself is null.
            InstSettingsExportData_25cG data = instSettingsExportData as InstSettingsExportData_25cG;

            // If execution continues past this check with null data, the first read of data inside
            // the try block throws, and the catch turns that into the read-error exception.
            HathorAssert.Assert2(data != null,
                "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]");

            // The result starts as a fresh object, so any property not assigned below keeps its
            // constructor default. If the import fails, this partly filled object is simply
            // dropped.
            InstSettingsData settingInstSettingsData = new InstSettingsData();

            // One validator instance serves every check in this call, so its NotSupportedList at
            // the end reflects all the checks together.
            ImportDataValidator validator = new ImportDataValidator();


            // Every copy and check runs inside this block. Any exception, whether from a validator
            // call, a Convert call or a null read, ends the import with the single error ID thrown
            // in the catch.
            try
            {

                //ファイルから読み込んだ各値を設定器設定として保存
                settingInstSettingsData.UserType = data.UserType;
                settingInstSettingsData.Language = data.Language;
                settingInstSettingsData.DateFormat = data.DateFormat;
                settingInstSettingsData.Brightness = data.Brightness;
                settingInstSettingsData.AutoPowerOffMin = data.AutoPowerOffMin;
                settingInstSettingsData.CalIntervalHour = data.CalIntervalHour;
                // Flags in the export data go through Convert.ToBoolean. A value it cannot convert
                // throws, which aborts the whole import through the catch rather than skipping
                // just this flag.
                settingInstSettingsData.IsAnualCalOn = Convert.ToBoolean(data.IsAnualCalOn);
                settingInstSettingsData.IsUserCalOn = Convert.ToBoolean(data.IsUserCalOn);
                settingInstSettingsData.IsAutoPrint = Convert.ToBoolean(data.IsAutoPrint);
                settingInstSettingsData.IsBeepOn = Convert.ToBoolean(data.IsBeepOn);
                settingInstSettingsData.IsTargetProtectOn = Convert.ToBoolean(data.IsTargetProtected);
                settingInstSettingsData.MeasMode = data.MeasMode;
                settingInstSettingsData.Illminant1 = data.Illminant1;
                settingInstSettingsData.Illminant2 = data.Illminant2;
                settingInstSettingsData.Observer1 = data.Observer1;
                settingInstSettingsData.Observer2 = data.Observer2;
                settingInstSettingsData.ColorSpace = data.ColorSpace;

                // The imported equation is kept only when the validator confirms the capability
                // list supports it; otherwise the current device equation is carried over. The
                // result therefore never holds an equation this check rejected.
                settingInstSettingsData.Equation = validator.IsCapableToSetEquation(data.Equation, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.Equation
                    : instSettingsData.Equation;
                // The same keep-or-fall-back rule is applied to each of the fourteen custom item
                // slots independently. For example, slot 3 can come from the file while slot 4
                // keeps the device value.
                settingInstSettingsData.CustomItem1 = validator.IsCapableToSetCustomItem(data.CustomItem1, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem1
                    : instSettingsData.CustomItem1;
                settingInstSettingsData.CustomItem2 = validator.IsCapableToSetCustomItem(data.CustomItem2, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem2
                    : instSettingsData.CustomItem2;
                settingInstSettingsData.CustomItem3 = validator.IsCapableToSetCustomItem(data.CustomItem3, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem3
                    : instSettingsData.CustomItem3;
                settingInstSettingsData.CustomItem4 = validator.IsCapableToSetCustomItem(data.CustomItem4, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem4
                    : instSettingsData.CustomItem4;
                settingInstSettingsData.CustomItem5 = validator.IsCapableToSetCustomItem(data.CustomItem5, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem5
                    : instSettingsData.CustomItem5;
                settingInstSettingsData.CustomItem6 = validator.IsCapableToSetCustomItem(data.CustomItem6, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem6
                    : instSettingsData.CustomItem6;
                settingInstSettingsData.CustomItem7 = validator.IsCapableToSetCustomItem(data.CustomItem7, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem7
                    : instSettingsData.CustomItem7;
                settingInstSettingsData.CustomItem8 = validator.IsCapableToSetCustomItem(data.CustomItem8, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem8
                    : instSettingsData.CustomItem8;
                settingInstSettingsData.CustomItem9 = validator.IsCapableToSetCustomItem(data.CustomItem9, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem9
                    : instSettingsData.CustomItem9;
                settingInstSettingsData.CustomItem10 = validator.IsCapableToSetCustomItem(data.CustomItem10, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem10
                    : instSettingsData.CustomItem10;
                settingInstSettingsData.CustomItem11 = validator.IsCapableToSetCustomItem(data.CustomItem11, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem11
                    : instSettingsData.CustomItem11;
                settingInstSettingsData.CustomItem12 = validator.IsCapableToSetCustomItem(data.CustomItem12, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem12
                    : instSettingsData.CustomItem12;
                settingInstSettingsData.CustomItem13 = validator.IsCapableToSetCustomItem(data.CustomItem13, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem13
                    : instSettingsData.CustomItem13;
                settingInstSettingsData.CustomItem14 = validator.IsCapableToSetCustomItem(data.CustomItem14, capabilityofSettingItemList,
                    iDResourceConverter)
                    ? data.CustomItem14
                    : instSettingsData.CustomItem14;

                // Averaging counts and the display flags below are copied without any capability
                // check.
                settingInstSettingsData.AutoAverageNum = data.AutoAverageNum;
                settingInstSettingsData.ManualAverageNum = data.ManualAverageNum;
                settingInstSettingsData.IsManualSave = Convert.ToBoolean(data.IsManualSave);
                settingInstSettingsData.IsDisplayAbs = Convert.ToBoolean(data.IsDisplayAbs);
                settingInstSettingsData.IsDisplayAbsGraph = Convert.ToBoolean(data.IsDisplayAbsGraph);
                settingInstSettingsData.IsDisplayDif = Convert.ToBoolean(data.IsDisplayDif);
                settingInstSettingsData.IsDisplayDifGraph = Convert.ToBoolean(data.IsDisplayDifGraph);
                settingInstSettingsData.IsDisplayAbsDif = Convert.ToBoolean(data.IsDisplayAbsDif);
                settingInstSettingsData.IsDisplayCustom = Convert.ToBoolean(data.IsDisplayCustom);
                settingInstSettingsData.IsDisplayPassFail = Convert.ToBoolean(data.IsDisplayPassFail);
                settingInstSettingsData.IsDisplaySpecGraph = Convert.ToBoolean(data.IsDisplaySpecGraph);

                // The group name table and the selected-filter table are checked before being
                // copied. Their return values are not used here, so these calls matter only for
                // what they record in the validator or for an exception that routes to the catch.
                validator.CheckGroupCount(data.AllGroupNameTable);
                validator.CheckSelectGroupFilterCount(data.SelectedGroupForFilter);
                settingInstSettingsData.AllGroupNameTable = data.AllGroupNameTable;
                settingInstSettingsData.TargetFilter = data.TargetFilter;
                settingInstSettingsData.SelectGroupFilterTable = data.SelectedGroupForFilter;

                // ValidateToleranceCapability receives both the imported and the current tolerance
                // and returns the one to store. The choice is made inside the validator rather
                // than by a ternary as for the custom items.
                settingInstSettingsData.DefaultTorerance1 = validator.ValidateToleranceCapability(
                    data.DefaultTorerance1,
                    instSettingsData.DefaultTorerance1,
                    capabilityofSettingItemList, iDResourceConverter);
                settingInstSettingsData.DefaultTorerance1 = validator.ValidateToleranceCapability(
                    data.DefaultTorerance1,
                    instSettingsData.DefaultTorerance1,
                    capabilityofSettingItemList, iDResourceConverter);
                settingInstSettingsData.DefaultTorerance2 = validator.ValidateToleranceCapability(
                    data.DefaultTorerance2,
                    instSettingsData.DefaultTorerance2,
                    capabilityofSettingItemList, iDResourceConverter);
                settingInstSettingsData.DefaultTorerance2 = validator.ValidateToleranceCapability(
                    data.DefaultTorerance2,
                    instSettingsData.DefaultTorerance2,
                    capabilityofSettingItemList, iDResourceConverter);

                // Parametric coefficients for the CMC, CIE94 and CIEDE2000 color-difference
                // formulas are copied straight from the file, with no capability check and no
                // fallback to the device values.
                settingInstSettingsData.ParametricCMCc = data.ParametricCMCc;
                settingInstSettingsData.ParametricCMCl = data.ParametricCMCl;
                settingInstSettingsData.ParametricE94c = data.ParametricE94c;
                settingInstSettingsData.ParametricE94l = data.ParametricE94l;
                settingInstSettingsData.ParametricE94h = data.ParametricE94h;
                settingInstSettingsData.ParametricE00c = data.ParametricE00c;
                settingInstSettingsData.ParametricE00l = data.ParametricE00l;
                settingInstSettingsData.ParametricE00h = data.ParametricE00h;

                settingInstSettingsData.ParametricCMCc = data.ParametricCMCc;
                settingInstSettingsData.ParametricCMCl = data.ParametricCMCl;
                settingInstSettingsData.ParametricE94c = data.ParametricE94c;
                settingInstSettingsData.ParametricE94l = data.ParametricE94l;
                settingInstSettingsData.ParametricE94h = data.ParametricE94h;
                settingInstSettingsData.ParametricE00c = data.ParametricE00c;
                settingInstSettingsData.ParametricE00l = data.ParametricE00l;
                settingInstSettingsData.ParametricE00h = data.ParametricE00h;
                settingInstSettingsData.WarningLevel = data.WarningLevel;

                // The default tolerance ID list is attached only when the device function list
                // contains the tolerance-selection function. Without it, DefaultToreranceId stays
                // as a new InstSettingsData sets it.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    settingInstSettingsData.DefaultToreranceId = _defaultToreranceIdList;
                }

                // 25-cGからの読み込みを可能にするために26-dGの新規項目に対して初期値を設定
                settingInstSettingsData.DisplayDir = "ID_STCONFIG_SYSTEM_DISPLAYDIR_0"; // 表示方向(初期値:"ID_STCONFIG_SYSTEM_DISPLAYDIR_0")
                // This item and those around it have no source in what this method reads from the
                // 25cG data. Each gets the fixed starting value named in its trailing comment,
                // whatever the device currently holds.
                settingInstSettingsData.Password = "00000000"; // PIN参照(初期値:"00000000")
                settingInstSettingsData.InstMode = "ID_STCONFIG_SYSTEM_INSTMODE_NORMAL"; // インスツルメントモード(初期値:"ID_STCONFIG_SYSTEM_INSTMODE_NORMAL")
                settingInstSettingsData.IsZeroCalSkipOn = true; // ゼロ校正スキップ(初期値:0(ON))
                settingInstSettingsData.IsSMCMode = false; // SMCモード(初期値:0(OFF))
                // SMC stays off, but its count and threshold start at 3 and 0.4. Switching SMC on
                // after import therefore uses these numbers until they are changed.
                settingInstSettingsData.SMCNum = 3; // SMC回数(初期値:3)
                settingInstSettingsData.SMCThreshold = 0.4; // SMC判定閾値(初期値:0.4)
                settingInstSettingsData.IsAutoTargetOn = false; // オートターゲット
                // With auto target off, the threshold starts at 0.5f, the lowest value of the 0.5
                // to 10.0 percent range given in its comment.
                settingInstSettingsData.AutoTargetThreshold = 0.5f; // オートターゲット閾値(%/0.1%単位(0.5%～10.0%))
                
                // V.1.80の新規項目に対して初期値を設定(初期値[インポートした設定にマスターモード機能がない場合は、デバイスの現在値])
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    // Inside this branch the device flag is known to be true, so the result also
                    // gets true. When the device has the admin function disabled, the branch is
                    // skipped and the result keeps this flag and every IsCheckedAdmin value as a
                    // new InstSettingsData sets them.
                    settingInstSettingsData.IsEnableAdminFunctionEnable = instSettingsData.IsEnableAdminFunctionEnable;

                    // With the admin function enabled on the device, each admin check flag listed
                    // here is set to false, because the 25cG data read above supplies none of
                    // them. None of these items arrives marked from the import.
                    settingInstSettingsData.IsCheckedAdminMeasMode = false; // 測定条件
                    settingInstSettingsData.IsCheckedAdminAutoAveNum = false; // オートモード平均化回数
                    settingInstSettingsData.IsCheckedAdminManAveNum = false; // マニュアルモード平均化回数
                    settingInstSettingsData.IsCheckedAdminIsManualSave = false; // マニュアルモード測定時自動保存
                    settingInstSettingsData.IsCheckedAdminSMC = false; // SMC
                    settingInstSettingsData.IsCheckedAdminObsIllmi1 = false; // 光源と視野角設定1
                    settingInstSettingsData.IsCheckedAdminObsIllmi2 = false; // 光源と視野角設定2
                    settingInstSettingsData.IsCheckedAdminColorSpace = false; // 色空間
                    settingInstSettingsData.IsCheckedAdminEquation = false; // 算出式
                    settingInstSettingsData.IsCheckedAdminDisplayItems = false; // 表示項目
                    settingInstSettingsData.IsCheckedAdminCustomItem = false; // カスタム選択
                    settingInstSettingsData.IsCheckedAdminTolerance = false; // トレランス
                    settingInstSettingsData.IsCheckedAdminWarning = false; // 警告
                    settingInstSettingsData.IsCheckedAdminParametric = false; // パラメトリック係数
                    settingInstSettingsData.IsCheckedAdminGroupName = false; // グループ名リスト
                    settingInstSettingsData.IsCheckedAdminUserCal = false; // ユーザー校正
                    settingInstSettingsData.IsCheckedAdminAnualCal = false; // 年次校正
                    settingInstSettingsData.IsCheckedAdminAutoPowerOff = false; // オートパワーオフ
                    settingInstSettingsData.IsCheckedAdminCalInterval = false; // 校正間隔
                    settingInstSettingsData.IsCheckedAdminZeroCalSkip = false; // ゼロ校正スキップ
                    settingInstSettingsData.IsCheckedAdminAutoPrint = false; // オートプリント
                    settingInstSettingsData.IsCheckedAdminBeep = false; // ビープ音
                    settingInstSettingsData.IsCheckedAdminBrightness = false; // 輝度(表示画面の明るさ)
                    settingInstSettingsData.IsCheckedAdminDisplayDir = false; // 表示方向
                    settingInstSettingsData.IsCheckedAdminDate = false; // 日時
                    settingInstSettingsData.IsCheckedAdminDateFormat = false; // 日時表示へ反映
                    settingInstSettingsData.IsCheckedAdminLanguage = false; // 言語
                    settingInstSettingsData.IsCheckedAdminUserType = false; // ユーザータイプ
                    settingInstSettingsData.IsCheckedAdminInstMode = false; // インスツルメントモード
                    settingInstSettingsData.IsCheckedAdminTargetProtect = false; // ターゲット保護
                    settingInstSettingsData.IsCheckedAdminTargetFilter = false; // ターゲットフィルター
                    settingInstSettingsData.IsCheckedAdminAutoTarget = false; // オートターゲット
                }
            }
            catch
            {
                //読み込み結果には一切反映しない
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // This runs only when the try block finished without an exception, so the caller
            // receives the validator's not-supported entries together with a complete result. When
            // the catch throws, neither is delivered.
            outerNotSupportedList = validator.NotSupportedList;

            return settingInstSettingsData;
        }

    }
}
