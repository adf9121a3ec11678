/*
 * Builds an exportable snapshot of instrument settings. The public constructor stores a resource
 * converter and the application version, then SetExportData fills every other data member from the
 * connected instrument's identity and the application's current settings. For each setting, a
 * private helper checks whether the instrument's capability list contains a particular FunctionID.
 * If it does, the helper copies the value and its admin-check flag from InstSettingsData; if not,
 * it writes a fixed default and sets the admin-check flag to Convert.ToByte(true), which is 1. The
 * fallback text values come from the converter's resource tables, so the converter must be set
 * before SetExportData runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Control
{
	/// <summary>
	/// 機器設定エクスポート用データクラス
	/// </summary>
	[DataContract]
	public class InstSettingsExportData_25cG : IInstSettingsExportData
	{
	    #region メンバー変数

        /// <summary>
        /// Maps IDs and enum members to resource strings for the fallback branches. It has no
        /// DataMember attribute, so it is never written to the export. An instance that
        /// DataContractSerializer creates therefore has it null. SetInstMode reads it on every
        /// call, so SetExportData on such an instance throws a NullReferenceException.
        /// </summary>
        private IDResourceConverter _idResourceConverter;

	    #endregion

        #region コンストラクタ

        /// <summary>
        /// このクラスの新しいインスタンスを初期化します。
        /// DataContractSerializerをデシリアライズする際に必要
        /// </summary>
        private InstSettingsExportData_25cG()
	    {
	    }

	    /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pIDResourceConverter"></param>
        /// <param name="appVersion"></param>
        public InstSettingsExportData_25cG(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            // Stored as given, with no null check. Only the fallback branches and
            // GetDefaultToleranceForExport read it, but SetInstMode and every fallback that needs
            // a resource string depend on it being non-null.
            _idResourceConverter = pIDResourceConverter;
            // AppVersion is set only here. SetExportData never touches it, so the exported value
            // is whatever the caller passed at construction.
            AppVersion = appVersion;
        }

        #endregion

        #region Original Member Variable

        /// <summary>
        /// 管理者の[チェックを許可]を有効とするか
        /// </summary>
        [DataMember]
        public byte IsEnableCheckAdmin { get; set; }

	    /// <summary>
        /// エクスポートファイルのフォーマットバージョン情報
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }

        /// <summary>
        /// アプリのバージョン情報
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }

        /// <summary>
        /// 機器情報読み取りで取得したファームウエアバージョン
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// 機器情報読み取りで取得した機器シリアル番号
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }

        /// <summary>
        /// 機器情報読み取りで取得した機器名
        /// </summary>
        [DataMember]
        public string InstrumentName { get; set; }

        /// <summary>
        /// [ユーザータイプ]ドロップダウンリストの選択文字列
        /// </summary>
        [DataMember]
        public string UserType { get; set; }

        /// <summary>
        /// [パスワード設定]ボタンのダイアログで設定したパスワード
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// [マスターモード]ドロップダウンリストの選択文字列
        /// </summary>
        [DataMember]
        public string InstMode { get; set; }

        /// <summary>
        /// [表示設定]ドロップダウンリストの選択文字列
        /// </summary>
        [DataMember]
        public string DisplayDir { get; set; }

        /// <summary>
        /// [言　語]ドロップダウンリストの選択文字列
        /// </summary>
        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// [日付形式]ドロップダウンリストの選択文字列
        /// </summary>
        [DataMember]
        public string DateFormat { get; set; }

        /// <summary>
        /// [画面明るさ]ボリュームの値
        /// </summary>
        [DataMember]
        public int Brightness { get; set; }

        /// <summary>
        /// [自動OFF]ドロップダウンリストとその値を反映したSD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public int AutoPowerOffMin { get; set; }

        /// <summary>
        /// [キャリブレーション間隔]ドロップダウンリストとその値を反映したSD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public int CalIntervalHour { get; set; }

        /// <summary>
        /// [年次キャリブレーションメッセージ]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }

        /// <summary>
        /// [ユーザキャリブレーション]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsUserCalOn { get; set; }

        /// <summary>
        /// [キャリブゼロ校正]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsZeroCalSkipOn { get; set; }

        /// <summary>
        /// [測定データ自動印刷]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsAutoPrint { get; set; }

        /// <summary>
        /// [音]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsBeepOn { get; set; }

        /// <summary>
        /// [サンプル面ロック]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsTargetProtected { get; set; }

        /// <summary>
        /// [電源ONキーモード]チェックボックスをOFFした場合、その状態を反映したOFF値。ONの場合、SD-IS11付属ソフト互換用の値
        /// </summary>
        [DataMember]
        public byte IsWakeOnMode { get; set; }

        /// <summary>
        /// First of the per-setting admin-check flags. Each one is written by the Set helper for
        /// its setting. It is copied from the matching InstSettingsData flag when the capability is
        /// present, and set to 1 otherwise.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserType { get; set; }
        [DataMember]
        public byte IsCheckedAdminLanguage { get; set; }
        /// <summary>
        /// IsCheckedAdminDate is the only output of SetDate. No date value is exported by this
        /// class, only whether the admin check applies to it.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDate { get; set; }
        /// <summary>
        /// Written by SetDateFormat together with DateFormat. It is gated by FUNCID_DATE_FORMAT,
        /// which is separate from the FUNCID_DATE_SET capability that controls IsCheckedAdminDate.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDateFormat { get; set; }
        [DataMember]
        public byte IsCheckedAdminBrightness { get; set; }
        [DataMember]
        public byte IsCheckedAdminBeep { get; set; }
        /// <summary>
        /// Written by SetAutoPowerOff. That helper is gated by FUNCID_STANDBY, so this flag follows
        /// that capability.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPowerOff { get; set; }
        [DataMember]
        public byte IsCheckedAdminAutoPrint { get; set; }
        [DataMember]
        public byte IsCheckedAdminDisplayDir { get; set; }
        /// <summary>
        /// SetInstMode always writes 1 here, whatever the capability list or the user's setting
        /// holds.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminInstMode { get; set; }
        [DataMember]
        public byte IsCheckedAdminUserCal { get; set; }
        [DataMember]
        public byte IsCheckedAdminAnualCal { get; set; }
        /// <summary>
        /// Written by SetCalIntervalHour. That helper is gated by FUNCID_WRN_WHITE, so this flag
        /// and CalIntervalHour follow that capability.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCalInterval { get; set; }
        [DataMember]
        public byte IsCheckedAdminZeroCalSkip { get; set; }
        [DataMember]
        public byte IsCheckedAdminTargetProtect { get; set; }
        [DataMember]
        public byte IsCheckedAdminWakeOnMode { get; set; }
        /// <summary>
        /// SMCThreshold, SMCNum, IsSMCMode and IsCheckedAdminSMC are written together by SetSMC.
        /// When FUNCID_MANUAVE_SMC is missing they become 0.4, 3, 0 and 1.
        /// </summary>
        [DataMember]
        public double SMCThreshold { get; set; }//SMC閾値
        [DataMember]
        public int SMCNum { get; set; }//SMC判定回数
        [DataMember]
        public byte IsSMCMode { get; set; }//SMCを使用するか
        /// <summary>
        /// Holds a resource string for the measurement condition, set by SetMeasMode. The fallback
        /// is the MeasCondMode.SCI entry of the converter's table.
        /// </summary>
        [DataMember]
        public string MeasMode { get; set; }//測定条件
        /// <summary>
        /// Illminant1, Observer1 and IsCheckedAdminObsIllmi1 are written as one unit by
        /// SetObsIllmi1. The second pair has its own helper and capability. The member names use
        /// the spelling Illminant, and the same spelling appears on InstSettingsData.
        /// </summary>
        [DataMember]
        public string Illminant1 { get; set; }//光源１
        [DataMember]
        public string Illminant2 { get; set; }//光源２
        [DataMember]
        public string Observer1 { get; set; }//視野１
        [DataMember]
        public string Observer2 { get; set; }//視野２
        /// <summary>
        /// IsAutoTargetOn, AutoTargetThreshold and IsCheckedAdminAutoTarget are written together by
        /// SetAutoTarget. The fallback is off, 0.5f and 1.
        /// </summary>
        [DataMember]
        public byte IsAutoTargetOn { get; set; }//オートターゲット
        /// <summary>
        /// Stored as float, unlike the double SMCThreshold. The fallback literal in SetAutoTarget
        /// therefore carries the f suffix.
        /// </summary>
        [DataMember]
        public float AutoTargetThreshold { get; set; }
        /// <summary>
        /// Resource string. The fallback is the ColorSpace.NOTATION entry of the converter's table.
        /// </summary>
        [DataMember]
        public string ColorSpace { get; set; }//表色系
        /// <summary>
        /// Resource string. The fallback is the Equation.NONE entry of the converter's table.
        /// </summary>
        [DataMember]
        public string Equation { get; set; }//色差式
        /// <summary>
        /// The fourteen CustomItem slots are always assigned together by SetCustomItem. They hold
        /// either the copied values or one shared CUSTOM_NONE resource string. Adding a slot needs
        /// a new member plus an assignment in both branches of that helper.
        /// </summary>
        [DataMember]
        public string CustomItem1 { get; set; }//カスタム項目１
        [DataMember]
        public string CustomItem2 { get; set; }//カスタム項目２
        [DataMember]
        public string CustomItem3 { get; set; }//カスタム項目３
        [DataMember]
        public string CustomItem4 { get; set; }//カスタム項目４
        [DataMember]
        public string CustomItem5 { get; set; }//カスタム項目５
        [DataMember]
        public string CustomItem6 { get; set; }//カスタム項目６
        [DataMember]
        public string CustomItem7 { get; set; }//カスタム項目７
        [DataMember]
        public string CustomItem8 { get; set; }//カスタム項目８
        [DataMember]
        public string CustomItem9 { get; set; }//カスタム項目９
        [DataMember]
        public string CustomItem10 { get; set; }//カスタム項目１０
        [DataMember]
        public string CustomItem11 { get; set; }//カスタム項目１１
        [DataMember]
        public string CustomItem12 { get; set; }//カスタム項目１２
        [DataMember]
        public string CustomItem13 { get; set; }//カスタム項目１３
        [DataMember]
        public string CustomItem14 { get; set; }//カスタム項目１４
        /// <summary>
        /// AutoAverageNum and ManualAverageNum have separate capabilities, FUNCID_AUTOAVE and
        /// FUNCID_MANUAVE, and each falls back to 1.
        /// </summary>
        [DataMember]
        public int AutoAverageNum { get; set; }//平均化回数（自動）
        [DataMember]
        public int ManualAverageNum { get; set; }//平均化回数（手動）
        /// <summary>
        /// Gated by FUNCID_MANUAVE_SAVE. The fallback is 0.
        /// </summary>
        [DataMember]
        public byte IsManualSave { get; set; }//データを保存するか
        /// <summary>
        /// First of eight display flags written by SetDisplayType. All eight share the single admin
        /// flag IsCheckedAdminDisplayItems. In the fallback all eight become 1, not 0.
        /// </summary>
        [DataMember]
        public byte IsDisplayAbs { get; set; }//表示項目
        [DataMember]
        public byte IsDisplayDif { get; set; }
        [DataMember]
        public byte IsDisplayAbsDif { get; set; }
        [DataMember]
        public byte IsDisplayPassFail { get; set; }
        [DataMember]
        public byte IsDisplayCustom { get; set; }
        [DataMember]
        public byte IsDisplayAbsGraph { get; set; }
        [DataMember]
        public byte IsDisplayDifGraph { get; set; }
        [DataMember]
        public byte IsDisplaySpecGraph { get; set; }
        /// <summary>
        /// The admin flags from here to IsCheckedAdminAutoTarget belong to the
        /// measurement-condition helpers. Each follows the same rule: copy when the capability is
        /// present, otherwise 1.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi1 { get; set; }
        [DataMember]
        public byte IsCheckedAdminObsIllmi2 { get; set; }
        [DataMember]
        public byte IsCheckedAdminMeasMode { get; set; }
        [DataMember]
        public byte IsCheckedAdminAutoAveNum { get; set; }
        [DataMember]
        public byte IsCheckedAdminManAveNum { get; set; }
        [DataMember]
        public byte IsCheckedAdminIsManualSave { get; set; }
        [DataMember]
        public byte IsCheckedAdminSMC { get; set; }
        [DataMember]
        public byte IsCheckedAdminCustomItem { get; set; }
        [DataMember]
        public byte IsCheckedAdminDisplayItems { get; set; }
        [DataMember]
        public byte IsCheckedAdminColorSpace { get; set; }
        [DataMember]
        public byte IsCheckedAdminEquation { get; set; }
        [DataMember]
        public byte IsCheckedAdminAutoTarget { get; set; }
        /// <summary>
        /// DefaultTorerance1 and DefaultTorerance2 are filled by SetDefaultTorerance. Without
        /// FUNCID_DATA_TOLERANCE each gets its own fresh 39-entry list from
        /// GetDefaultToleranceForExport.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> DefaultTorerance1 { get; set; }//標準トレランス
        [DataMember]
        public List<ToleranceTable> DefaultTorerance2 { get; set; }//標準トレランス2
        /// <summary>
        /// Gated by FUNCID_DATA_WARNING_LEVEL. The fallback is 80.
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }
        /// <summary>
        /// The eight Parametric members are written together by SetParametric. They fall back to 1
        /// each when FUNCID_DATA_PARAMETRIC is missing.
        /// </summary>
        [DataMember]
        public double ParametricCMCl { get; set; }
        [DataMember]
        public double ParametricCMCc { get; set; }
        [DataMember]
        public double ParametricE94l { get; set; }
        [DataMember]
        public double ParametricE94c { get; set; }
        [DataMember]
        public double ParametricE94h { get; set; }
        [DataMember]
        public double ParametricE00l { get; set; }
        [DataMember]
        public double ParametricE00c { get; set; }
        [DataMember]
        public double ParametricE00h { get; set; }
        /// <summary>
        /// A single flag that covers both tolerance lists.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTolerance { get; set; }
        [DataMember]
        public byte IsCheckedAdminWarning { get; set; }
        [DataMember]
        public byte IsCheckedAdminParametric { get; set; }
        /// <summary>
        /// Admin flag for AllGroupNameTable, written by SetGroupName under FUNCID_GROUP.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminGroupName { get; set; }
        /// <summary>
        /// Never left null by SetExportData: the fallback is a new empty list.
        /// </summary>
        [DataMember]
        public List<string> AllGroupNameTable { get; set; }

        /// <summary>
        /// Filled from InstSettingsData.SelectGroupFilterTable, whose name differs from this
        /// member. The fallback is a new empty list.
        /// </summary>
        [DataMember]
        public List<int> SelectedGroupForFilter { get; set; }

        /// <summary>
        /// Resource string. The fallback is the FilterIndex.ALL entry of the converter's
        /// TargetFilterResourceTable.
        /// </summary>
        [DataMember]
        public string TargetFilter { get; set; }

        /// <summary>
        /// Covers both SelectedGroupForFilter and TargetFilter.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetFilter { get; set; }

        /// <summary>
        /// Has no admin flag. It is gated by FUNCID_DATA_TOLERANCE_SEL, which is separate from the
        /// capability that controls the tolerance tables. The fallback is the shared static
        /// _defaultToreranceIdList.
        /// </summary>
        [DataMember]
        public List<string> DefaultToreranceId { get; set; }

        /// <summary>
        /// Has no admin flag. Without FUNCID_COND_USEREQU it gets three new UserEquationInfo
        /// entries constructed with 1, 2 and 3.
        /// </summary>
        [DataMember]
        public List<UserEquationInfo> UserEquationTable { get; set; }
        #endregion

        #region Public void Method

        /// <summary>
        /// 現在、アプリケーションに保持している設定データにセットする
        /// </summary>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The version comes from the static _fileVersion rather than from any argument, so
            // every export from this class is stamped "4".
            FileVersion = _fileVersion;
            // Firmware version, instrument name and serial number are copied without checks. A
            // null connectedInstInfo throws here, before any setting is written.
            FirmwareVersion = connectedInstInfo.Version;
            InstrumentName = connectedInstInfo.InstName;
            SerialNum = connectedInstInfo.SerialNum;
            // Copied without consulting the capability list, unlike almost every setting below.
            IsEnableCheckAdmin = Convert.ToByte(instSettingsData.IsEnableAdminFunctionEnable);

            // Each helper below writes only its own members and none reads another's output, so
            // their relative order does not change the result. This first call already runs
            // Contains on the list, so a null capabilityofFunctionList throws here.
            SetUserType(capabilityofFunctionList, instSettingsData);
            // The password has no admin-check flag. Only the value differs between the supported
            // and unsupported cases.
            SetPassword(capabilityofFunctionList, instSettingsData);
            SetDisplayDir(capabilityofFunctionList, instSettingsData);
            // This helper ignores both arguments. It is still called with them so that every
            // setting goes through the same kind of call.
            SetInstMode(capabilityofFunctionList, instSettingsData);
            SetLanguage(capabilityofFunctionList, instSettingsData);
            // Produces only IsCheckedAdminDate. No date value is part of the export.
            SetDate(capabilityofFunctionList, instSettingsData);
            SetDateFormat(capabilityofFunctionList, instSettingsData);
            SetBrightness(capabilityofFunctionList, instSettingsData);
            SetAutoPowerOff(capabilityofFunctionList, instSettingsData);
            // The interval is gated by FUNCID_WRN_WHITE and the annual message below by
            // FUNCID_WRN_ANNUAL.
            SetCalIntervalHour(capabilityofFunctionList, instSettingsData);
            SetIsAnualCalOn(capabilityofFunctionList, instSettingsData);
            SetZeroCalSkip(capabilityofFunctionList, instSettingsData);
            SetUserCal(capabilityofFunctionList, instSettingsData);
            SetAutoPrint(capabilityofFunctionList, instSettingsData);
            SetBeep(capabilityofFunctionList, instSettingsData);
            SetTargetProtect(capabilityofFunctionList, instSettingsData);
            SetWakeOnMode(capabilityofFunctionList, instSettingsData);
            SetMeasMode(capabilityofFunctionList, instSettingsData);
            SetSMC(capabilityofFunctionList, instSettingsData);
            // The two illuminant/observer pairs have separate capabilities, FUNCID_COND_OBSILL1
            // and FUNCID_COND_OBSILL2. One can be copied while the other falls back.
            SetObsIllmi1(capabilityofFunctionList, instSettingsData);
            SetObsIllmi2(capabilityofFunctionList, instSettingsData);
            SetColorSpace(capabilityofFunctionList, instSettingsData);
            SetEquation(capabilityofFunctionList, instSettingsData);
            SetCustomItem(capabilityofFunctionList, instSettingsData);
            SetAutoAverage(capabilityofFunctionList, instSettingsData);
            SetManualAverage(capabilityofFunctionList, instSettingsData);
            SetManualSave(capabilityofFunctionList, instSettingsData);
            SetDisplayType(capabilityofFunctionList, instSettingsData);
            SetAutoTarget(capabilityofFunctionList, instSettingsData);
            // From here the helpers also fill list-valued members. In their fallback branches each
            // receives a newly built list, except DefaultToreranceId, which receives the shared
            // static list.
            SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
            SetWarningLevel(capabilityofFunctionList, instSettingsData);
            SetParametric(capabilityofFunctionList, instSettingsData);
            // Handled separately from SetDefaultTorerance above, because the selected IDs and the
            // tolerance tables are gated by different FunctionIDs.
            SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);
            SetGroupName(capabilityofFunctionList, instSettingsData);
            SetTargetFilter(capabilityofFunctionList, instSettingsData);
            // When this last helper returns, every DataMember has been assigned; AppVersion was
            // assigned by the constructor.
            SetUserEquation(capabilityofFunctionList, instSettingsData);
        }
        #endregion

        #region Private void Method
        /// <summary>
        /// 自動OFF
        /// </summary>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_STANDBY rather than by an ID for auto power-off itself. Both the
            // value and its admin flag follow that capability.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY))
            {
                AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                IsCheckedAdminAutoPowerOff = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPowerOff);
            }
            else
            {
                // Fixed fallback of 5, written whatever instSettingsData holds.
                AutoPowerOffMin = 5;
                IsCheckedAdminAutoPowerOff = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// パスワード設定
        /// </summary>
        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_ADMIN_PASSWORD. There is no admin-check flag for the password.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
            {
                Password = instSettingsData.Password;
            }
            else
            {
                // Without the capability, the export always carries this literal of eight zero
                // characters instead of the stored password.
                Password = "00000000";
            }
        }

        /// <summary>
        /// 表示設定
        /// </summary>
        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_SCREEN_DIRECTION. The fallback is not a literal; it is the resource
            // string the converter holds for ScreenDirection.SCREEN_MEASURE.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
            {
                DisplayDir = instSettingsData.DisplayDir;
                IsCheckedAdminDisplayDir = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayDir);
            }
            else
            {
                DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[Dradevio.ScreenDirection.SCREEN_MEASURE];
                IsCheckedAdminDisplayDir = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// マスターモード
        /// </summary>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 出力はすべてブランクモード
            InstMode = _idResourceConverter.InstrumentModeResourceTable[Dradevio.InstrumentMode.BLANK];
            // Unlike every other helper, there is no capability check and instSettingsData is
            // never read. The exported mode is always the BLANK resource string, and the admin
            // flag is always 1.
            IsCheckedAdminInstMode = Convert.ToByte(true);
        }

        /// <summary>
        /// 校正ゼロ校正
        /// </summary>
        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_ZERO_CAL_SKIP.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
            {
                IsZeroCalSkipOn = Convert.ToByte(instSettingsData.IsZeroCalSkipOn);
                IsCheckedAdminZeroCalSkip = Convert.ToByte(instSettingsData.IsCheckedAdminZeroCalSkip);
            }
            else
            {
                // This fallback turns the feature flag on (1). It is one of the few that do;
                // IsBeepOn and the eight display flags are the others, while all remaining feature
                // flags fall back to 0.
                IsZeroCalSkipOn = Convert.ToByte(true);
                IsCheckedAdminZeroCalSkip = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// SMC
        /// </summary>
        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_MANUAVE_SMC. Mode, count, threshold and admin flag always change
            // together.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SMC))
            {
                IsSMCMode = Convert.ToByte(instSettingsData.IsSMCMode);
                SMCNum = instSettingsData.SMCNum;
                SMCThreshold = instSettingsData.SMCThreshold;
                IsCheckedAdminSMC = Convert.ToByte(instSettingsData.IsCheckedAdminSMC);
            }
            else
            {
                // Fallback: SMC off (0), SMCNum 3, SMCThreshold 0.4 as a double, and the admin
                // flag set to 1.
                IsSMCMode = Convert.ToByte(false);
                SMCNum = 3;
                SMCThreshold = 0.4;
                IsCheckedAdminSMC = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// オートターゲット
        /// </summary>
        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_AUTOTARGET. The threshold is copied as a float.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET))
            {
                IsAutoTargetOn = Convert.ToByte(instSettingsData.IsAutoTargetOn);
                AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                IsCheckedAdminAutoTarget = Convert.ToByte(instSettingsData.IsCheckedAdminAutoTarget);
            }
            else
            {
                // Fallback: auto target off (0), threshold 0.5f, and the admin flag set to 1.
                IsAutoTargetOn = Convert.ToByte(false);
                AutoTargetThreshold = 0.5f;
                IsCheckedAdminAutoTarget = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ユーザータイプ
        /// </summary>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_USERTYPE. The fallback is the converter's resource string for
            // UserType.UU.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE))
            {
                UserType = instSettingsData.UserType;
                IsCheckedAdminUserType = Convert.ToByte(instSettingsData.IsCheckedAdminUserType);
            }
            else
            {
                UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.UU];
                IsCheckedAdminUserType = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 言語
        /// </summary>
        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_LANGUAGE. The fallback is always the Japanese resource string,
            // regardless of any other language setting.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE))
            {
                Language = instSettingsData.Language;
                IsCheckedAdminLanguage = Convert.ToByte(instSettingsData.IsCheckedAdminLanguage);
            }
            else
            {
                Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.Japanese];
                IsCheckedAdminLanguage = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 日付
        /// </summary>
        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_DATE_SET. Only the admin-check flag is written in either branch.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET))
            {
                IsCheckedAdminDate = Convert.ToByte(instSettingsData.IsCheckedAdminDate);
            }
            else
            {
                IsCheckedAdminDate = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 日付形式
        /// </summary>
        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_DATE_FORMAT. The fallback uses the DateFormat.YMD_SLASH entry of the
            // converter property, which is spelled DateForematResourceTable.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT))
            {
                DateFormat = instSettingsData.DateFormat;
                IsCheckedAdminDateFormat = Convert.ToByte(instSettingsData.IsCheckedAdminDateFormat);
            }
            else
            {
                DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.YMD_SLASH];
                IsCheckedAdminDateFormat = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 画面明るさ
        /// </summary>
        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_SCREEN_BRIGHT. The fallback Brightness is 5.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
            {
                Brightness = instSettingsData.Brightness;
                IsCheckedAdminBrightness = Convert.ToByte(instSettingsData.IsCheckedAdminBrightness);
            }
            else
            {
                Brightness = 5;
                IsCheckedAdminBrightness = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// キャリブレーション間隔
        /// </summary>
        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_WRN_WHITE, not by an interval-specific ID. The fallback
            // CalIntervalHour is 8.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE))
            {
                CalIntervalHour = instSettingsData.CalIntervalHour;
                IsCheckedAdminCalInterval = Convert.ToByte(instSettingsData.IsCheckedAdminCalInterval);
            }
            else
            {
                CalIntervalHour = 8;
                IsCheckedAdminCalInterval = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 年次キャリブレーションメッセージ
        /// </summary>
        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_WRN_ANNUAL. The fallback leaves the annual message off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL))
            {
                IsAnualCalOn = Convert.ToByte(instSettingsData.IsAnualCalOn);
                IsCheckedAdminAnualCal = Convert.ToByte(instSettingsData.IsCheckedAdminAnualCal);
            }
            else
            {
                IsAnualCalOn = Convert.ToByte(false);
                IsCheckedAdminAnualCal = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ユーザーキャリブレーション
        /// </summary>
        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_USER_ENABLE. The fallback leaves user calibration off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE))
            {
                IsUserCalOn = Convert.ToByte(instSettingsData.IsUserCalOn);
                IsCheckedAdminUserCal = Convert.ToByte(instSettingsData.IsCheckedAdminUserCal);
            }
            else
            {
                IsUserCalOn = Convert.ToByte(false);
                IsCheckedAdminUserCal = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// オートプリント
        /// </summary>
        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // Gated by FUNCID_COM_AUTOPRINT. The fallback leaves auto print off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
            {
                IsAutoPrint = Convert.ToByte(instSettingsData.IsAutoPrint);
                IsCheckedAdminAutoPrint = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPrint);
            }
            else
            {
                IsAutoPrint = Convert.ToByte(false);
                IsCheckedAdminAutoPrint = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 音
        /// </summary>
        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_SOUND. Unlike most flags, the fallback turns the beep on (1).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND))
            {
                IsBeepOn = Convert.ToByte(instSettingsData.IsBeepOn);
                IsCheckedAdminBeep = Convert.ToByte(instSettingsData.IsCheckedAdminBeep);
            }
            else
            {
                IsBeepOn = Convert.ToByte(true);
                IsCheckedAdminBeep = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// サンプル面プロテクト
        /// </summary>
        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_TARGET_PROTECT. The source property is IsTargetProtectOn but the
            // member written is IsTargetProtected, so a rename on either side must be matched
            // here.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT))
            {
                IsTargetProtected = Convert.ToByte(instSettingsData.IsTargetProtectOn);
                IsCheckedAdminTargetProtect = Convert.ToByte(instSettingsData.IsCheckedAdminTargetProtect);
            }
            else
            {
                IsTargetProtected = Convert.ToByte(false);
                IsCheckedAdminTargetProtect = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 電源ONキーモード
        /// </summary>
        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_WAKE_ON_MODE. The source IsWakeOnModeOn maps to IsWakeOnMode, and
            // the fallback is off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
            {
                IsWakeOnMode = Convert.ToByte(instSettingsData.IsWakeOnModeOn);
                IsCheckedAdminWakeOnMode = Convert.ToByte(instSettingsData.IsCheckedAdminWakeOnMode);
            }
            else
            {
                IsWakeOnMode = Convert.ToByte(false);
                IsCheckedAdminWakeOnMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 測定条件
        /// </summary>
        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_MODE. The fallback is the converter's string for MeasCondMode.SCI.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE))
            {
                MeasMode = instSettingsData.MeasMode;
                IsCheckedAdminMeasMode = Convert.ToByte(instSettingsData.IsCheckedAdminMeasMode);
            }
            else
            {
                MeasMode = _idResourceConverter.MeasCondModeResourceTable[Dradevio.MeasCondMode.SCI];
                IsCheckedAdminMeasMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 光源１
        /// </summary>
        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_OBSILL1. Illuminant and observer are copied as a pair under a
            // single admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1))
            {
                Illminant1 = instSettingsData.Illminant1;
                Observer1 = instSettingsData.Observer1;
                IsCheckedAdminObsIllmi1 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi1);
            }
            else
            {
                IsCheckedAdminObsIllmi1 = Convert.ToByte(true);
                // The fallback pair is Illuminant.D50 with Observer.DEGREE_2, both looked up
                // through the converter.
                Illminant1 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.D50];
                Observer1 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.DEGREE_2];
            }
        }

        /// <summary>
        /// 光源２
        /// </summary>
        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_OBSILL2. It works the same way as SetObsIllmi1 but writes the
            // second pair of members.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2))
            {
                Illminant2 = instSettingsData.Illminant2;
                Observer2 = instSettingsData.Observer2;
                IsCheckedAdminObsIllmi2 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi2);
            }
            else
            {
                IsCheckedAdminObsIllmi2 = Convert.ToByte(true);
                // Differs from the first pair only in the illuminant: D65 here, D50 in
                // SetObsIllmi1. Both use DEGREE_2 for the observer.
                Illminant2 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.D65];
                Observer2 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.DEGREE_2];
            }
        }

        /// <summary>
        /// 表色系
        /// </summary>
        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_COLOR. The fallback is the ColorSpace.NOTATION resource string.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR))
            {
                ColorSpace = instSettingsData.ColorSpace;
                IsCheckedAdminColorSpace = Convert.ToByte(instSettingsData.IsCheckedAdminColorSpace);
            }
            else
            {
                ColorSpace = _idResourceConverter.ColorSpaceResourceTable[Dradevio.ColorSpace.NOTATION];
                IsCheckedAdminColorSpace = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 色差式
        /// </summary>
        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_EQUATION. The fallback is the Equation.NONE resource string.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION))
            {
                Equation = instSettingsData.Equation;
                IsCheckedAdminEquation = Convert.ToByte(instSettingsData.IsCheckedAdminEquation);
            }
            else
            {
                Equation = _idResourceConverter.EquationResourceTable[Dradevio.Equation.NONE];
                IsCheckedAdminEquation = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// カスタム項目
        /// </summary>
        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_CUSTOM. All fourteen slots and one shared admin flag are copied
            // one by one.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_CUSTOM))
            {
                CustomItem1 = instSettingsData.CustomItem1;
                CustomItem2 = instSettingsData.CustomItem2;
                CustomItem3 = instSettingsData.CustomItem3;
                CustomItem4 = instSettingsData.CustomItem4;
                CustomItem5 = instSettingsData.CustomItem5;
                CustomItem6 = instSettingsData.CustomItem6;
                CustomItem7 = instSettingsData.CustomItem7;
                CustomItem8 = instSettingsData.CustomItem8;
                CustomItem9 = instSettingsData.CustomItem9;
                CustomItem10 = instSettingsData.CustomItem10;
                CustomItem11 = instSettingsData.CustomItem11;
                CustomItem12 = instSettingsData.CustomItem12;
                CustomItem13 = instSettingsData.CustomItem13;
                CustomItem14 = instSettingsData.CustomItem14;
                IsCheckedAdminCustomItem = Convert.ToByte(instSettingsData.IsCheckedAdminCustomItem);
            }
            else
            {
                // Looked up once, then the same string is assigned to all fourteen slots.
                var noneCustomItem = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];
                CustomItem1 = noneCustomItem;
                CustomItem2 = noneCustomItem;
                CustomItem3 = noneCustomItem;
                CustomItem4 = noneCustomItem;
                CustomItem5 = noneCustomItem;
                CustomItem6 = noneCustomItem;
                CustomItem7 = noneCustomItem;
                CustomItem8 = noneCustomItem;
                CustomItem9 = noneCustomItem;
                CustomItem10 = noneCustomItem;
                CustomItem11 = noneCustomItem;
                CustomItem12 = noneCustomItem;
                CustomItem13 = noneCustomItem;
                CustomItem14 = noneCustomItem;
                IsCheckedAdminCustomItem = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 平均化回数（自動）
        /// </summary>
        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_AUTOAVE. The fallback AutoAverageNum is 1.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE))
            {
                AutoAverageNum = instSettingsData.AutoAverageNum;
                IsCheckedAdminAutoAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminAutoAveNum);
            }
            else
            {
                AutoAverageNum = 1;
                IsCheckedAdminAutoAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 平均化回数（手動）
        /// </summary>
        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_MANUAVE. The fallback ManualAverageNum is 1.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE))
            {
                ManualAverageNum = instSettingsData.ManualAverageNum;
                IsCheckedAdminManAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminManAveNum);
            }
            else
            {
                ManualAverageNum = 1;
                IsCheckedAdminManAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// データを保存するか
        /// </summary>
        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_MANUAVE_SAVE. The fallback leaves IsManualSave off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE))
            {
                IsManualSave = Convert.ToByte(instSettingsData.IsManualSave);
                IsCheckedAdminIsManualSave = Convert.ToByte(instSettingsData.IsCheckedAdminIsManualSave);
            }
            else
            {
                IsManualSave = Convert.ToByte(false);
                IsCheckedAdminIsManualSave = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 表示項目
        /// </summary>
        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_DISPTYPE. Eight display flags share the one admin flag
            // IsCheckedAdminDisplayItems.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_DISPTYPE))
            {
                IsDisplayDif = Convert.ToByte(instSettingsData.IsDisplayDif);
                IsDisplayAbsDif = Convert.ToByte(instSettingsData.IsDisplayAbsDif);
                IsDisplayAbs = Convert.ToByte(instSettingsData.IsDisplayAbs);
                IsDisplayAbsGraph = Convert.ToByte(instSettingsData.IsDisplayAbsGraph);
                IsDisplayCustom = Convert.ToByte(instSettingsData.IsDisplayCustom);
                IsDisplayDifGraph = Convert.ToByte(instSettingsData.IsDisplayDifGraph);
                IsDisplayPassFail = Convert.ToByte(instSettingsData.IsDisplayPassFail);
                IsDisplaySpecGraph = Convert.ToByte(instSettingsData.IsDisplaySpecGraph);
                IsCheckedAdminDisplayItems = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayItems);
            }
            else
            {
                // In the fallback every display flag becomes 1, so an instrument without the
                // capability exports all items as shown.
                IsDisplayDif = Convert.ToByte(true);
                IsDisplayAbsDif = Convert.ToByte(true);
                IsDisplayAbs = Convert.ToByte(true);
                IsDisplayAbsGraph = Convert.ToByte(true);
                IsDisplayCustom = Convert.ToByte(true);
                IsDisplayDifGraph = Convert.ToByte(true);
                IsDisplayPassFail = Convert.ToByte(true);
                IsDisplaySpecGraph = Convert.ToByte(true);
                IsCheckedAdminDisplayItems = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// グループ名称
        /// </summary>
        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_GROUP.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP))
            {
                AllGroupNameTable = instSettingsData.AllGroupNameTable;
                IsCheckedAdminGroupName = Convert.ToByte(instSettingsData.IsCheckedAdminGroupName);
            }
            else
            {
                // A new empty list is used instead of null, so the exported table is always
                // present.
                AllGroupNameTable = new List<string>();
                IsCheckedAdminGroupName = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ターゲットフィルタ
        /// </summary>
        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_TARGET_FILTER. The selected groups, filter and admin flag change
            // together.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER))
            {
                SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                TargetFilter = instSettingsData.TargetFilter;
                IsCheckedAdminTargetFilter = Convert.ToByte(instSettingsData.IsCheckedAdminTargetFilter);
            }
            else
            {
                // Fallback: no selected groups, a filter string for FilterIndex.ALL, and the admin
                // flag set to 1.
                SelectedGroupForFilter = new List<int>();
                TargetFilter = _idResourceConverter.TargetFilterResourceTable[Dradevio.FilterIndex.ALL];
                IsCheckedAdminTargetFilter = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 標準トレランス
        /// </summary>
        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_DATA_TOLERANCE. Both tolerance lists and their single admin flag are
            // copied.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
            {
                DefaultTorerance1 = instSettingsData.DefaultTorerance1;
                DefaultTorerance2 = instSettingsData.DefaultTorerance2;
                IsCheckedAdminTolerance = Convert.ToByte(instSettingsData.IsCheckedAdminTolerance);
            }
            else
            {
                // Called twice so each member gets its own list and its own ToleranceTable
                // objects. A change to one list does not appear in the other.
                DefaultTorerance1 = GetDefaultToleranceForExport();
                DefaultTorerance2 = GetDefaultToleranceForExport();
                IsCheckedAdminTolerance = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// エクスポートするデフォルトの合否差プロパティを取得する
        /// </summary>
        /// <returns>エクスポートコンテンツ用のデフォルトトレランスプロパティ</returns>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            // Builds a fresh list of 39 entries, one per ToleranceID, each named through the
            // converter. Most entries take 1 and -1. SX and SY take 0.01 and -0.01. DE, CMC, DE94,
            // DE00, DEH, MI, GU, DE99O and the four DSTRENGTH entries take 1 and 0. Only L through
            // Z pass true, true; the DSTRENGTH entries pass true, false; all others pass false,
            // false.
            List<ToleranceTable> rtn = new List<ToleranceTable>()
            {
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HL],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HA],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HB],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z],1, -1, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX],0.01, -0.01, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY],0.01, -0.01,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_GU],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_C],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_C],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_E],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O],1, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ],1, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X],1, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y],1, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z],1, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_G],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_G],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT],1, -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04],1, -1, false, false),
            };
           // Nothing is cached. Every call returns new objects, which SetDefaultTorerance relies
           // on to keep the two members separate.
           return rtn;
        }

        /// <summary>
        /// Eight resource ID strings used as the DefaultToreranceId fallback. The readonly modifier
        /// only stops the field from being reassigned. SetDefaultToreranceId hands out this same
        /// instance, so every export built without FUNCID_DATA_TOLERANCE_SEL shares it, and a
        /// change to its contents through any of them shows in all.
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>()
        {
            "ID_TOLERANCE_DLST","ID_TOLERANCE_DSAST","ID_TOLERANCE_DSBST","ID_TOLERANCE_DCST","ID_TOLERANCE_DHST",
            "ID_TOLERANCE_DESTSASB", "ID_TOLERANCE_MI","ID_TOLERANCE_DGU"
        };

        /// <summary>
        /// パラメトリック
        /// </summary>
        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_DATA_PARAMETRIC. There are eight values: two for CMC and three each
            // for E94 and E00, plus one admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
            {
                ParametricCMCc = instSettingsData.ParametricCMCc;
                ParametricCMCl = instSettingsData.ParametricCMCl;
                ParametricE94c = instSettingsData.ParametricE94c;
                ParametricE94l = instSettingsData.ParametricE94l;
                ParametricE94h = instSettingsData.ParametricE94h;
                ParametricE00c = instSettingsData.ParametricE00c;
                ParametricE00h = instSettingsData.ParametricE00h;
                ParametricE00l = instSettingsData.ParametricE00l;
                IsCheckedAdminParametric = Convert.ToByte(instSettingsData.IsCheckedAdminParametric);
            }
            else
            {
                // All eight fallback values are 1, assigned to the double members.
                ParametricCMCc = 1;
                ParametricCMCl = 1;
                ParametricE94c = 1;
                ParametricE94l = 1;
                ParametricE94h = 1;
                ParametricE00c = 1;
                ParametricE00h = 1;
                ParametricE00l = 1;
                IsCheckedAdminParametric = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 警告レベル表示
        /// </summary>
        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_DATA_WARNING_LEVEL.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
            {
                WarningLevel = instSettingsData.WarningLevel;
                IsCheckedAdminWarning = Convert.ToByte(instSettingsData.IsCheckedAdminWarning);
            }
            else
            {
                // Fixed fallback WarningLevel of 80, with the admin flag set to 1.
                WarningLevel = 80;
                IsCheckedAdminWarning = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 選択中のトレランスプロパティIDリスト
        /// </summary>
        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_DATA_TOLERANCE_SEL, which is separate from FUNCID_DATA_TOLERANCE.
            // There is no admin flag in either branch.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            else
            {
                // Assigns the static list itself, not a new list, so this instance shares it with
                // every other export that took the fallback.
                DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        /// <summary>
        /// ユーザー色差式
        /// </summary>
        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated by FUNCID_COND_USEREQU. There is no admin flag in either branch.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))
            {
                UserEquationTable = instSettingsData.UserEquationTable;
            }
            else
            {
                // The fallback builds three new UserEquationInfo objects constructed with 1, 2 and
                // 3, so each export gets its own entries.
                UserEquationTable = new List<UserEquationInfo>
                {
                    new UserEquationInfo(1),
                    new UserEquationInfo(2),
                    new UserEquationInfo(3)
                };
            }
        }

        /// <summary>
        /// Written into FileVersion by SetExportData. Static field initializers run before the
        /// first instance is created, so its place at the end of the class does not matter.
        /// Changing it changes the version stamped on every export.
        /// </summary>
        private static readonly string _fileVersion = "4";

        #endregion
    }
}
