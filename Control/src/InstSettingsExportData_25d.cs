/*
 * Builds a serializable snapshot of a connected instrument's settings for export. The class is a
 * DataContract, so each property tagged DataMember is written out. A caller constructs it with a
 * resource converter and the application version, then calls SetExportData once with the
 * instrument's identity, the list of function IDs the instrument supports, and the current
 * settings. SetExportData stamps the file version and the instrument identity, then runs one
 * private setter per setting group. Most setters check whether their function ID is in the list:
 * if it is, they copy the value and its admin-restriction flag from the settings; if not, they
 * write a fixed default, often a converter-table string, and set the flag to 1.
 */
using Dradevio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Control
{
    /// <summary>
    /// インスDT出力データクラス(25d用)
    /// </summary>
    [DataContract]
    public class InstSettingsExportData_25d : IInstSettingsExportData
    {
        /// <summary>
        /// SetExportData copies this into FileVersion on every call, so each instance that has been
        /// filled exports the same version string. Being static and carrying no DataMember
        /// attribute, the field itself is never serialized; only the FileVersion property carries
        /// the value into the output.
        /// </summary>
        private static readonly string _fileVersion = "4";
        /// <summary>
        /// Supplies the display strings that the fallback branches write, such as user type, screen
        /// direction, language, measurement condition, custom item, filter and tolerance names. It
        /// has no DataMember attribute, so it never appears in the export. It must be non-null
        /// whenever a setter takes a fallback branch, because every such branch indexes one of its
        /// tables.
        /// </summary>
        private IDResourceConverter _idResourceConverter;

        #region プロパティ

        #region ファイル依存情報
        /// <summary>
        /// チェックアドミンモードの権限有無フラグ
        /// </summary>
        [DataMember() ]
        public byte IsEnableCheckAdmin
        {
            // Written unconditionally by SetExportData from the settings, unlike the per-feature
            // values that depend on the capability list. Like the other byte flags in this class,
            // it holds what Convert.ToByte returns; Convert.ToByte(true) gives 1 and
            // Convert.ToByte(false) gives 0.
            get;
            set;
        }
        /// <summary>
        /// ファイルバージョン
        /// </summary>
        [DataMember()]
        public string FileVersion
        {
            // Holds null until SetExportData runs, then the value of _fileVersion.
            get;
            set;
        }
        /// <summary>
        /// アプリバージョン
        /// </summary>
        [DataMember()]
        public string AppVersion
        {
            // The only property set by the constructor rather than by SetExportData. SetExportData
            // never assigns it, so the export carries the version passed at construction, not
            // anything read from the instrument.
            get;
            set;
        }
        /// <summary>
        /// 本体ファームバージョン
        /// </summary>
        [DataMember()]
        public string FirmwareVersion
        {
            // Filled from ConnectedInstInfo.Version by SetExportData, with no capability check.
            get;
            set;
        }
        /// <summary>
        /// シリアル番号
        /// </summary>
        [DataMember()]
        public int SerialNum
        {
            // Filled from ConnectedInstInfo.SerialNum with no capability check; it stays 0 until
            // SetExportData runs.
            get;
            set;
        }
        /// <summary>
        /// 機種名
        /// </summary>
        [DataMember()]
        public string InstrumentName
        {
            // Filled from ConnectedInstInfo.InstName, the same way as the firmware version and
            // serial number.
            get;
            set;
        }
        #endregion

        #region 端末設定情報
        /// <summary>
        /// ユーザータイプ
        /// </summary>
        [DataMember()]
        public string UserType
        {
            // Holds either the settings' user type string or, when FUNCID_USERTYPE is missing from
            // the capability list, the converter's UserTypeResourceTable entry for
            // UserType_CM25_Standard.
            get;
            set;
        }
        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember()]
        public string Password
        {
            // Exported as an empty string when FUNCID_ADMIN_PASSWORD is not supported. Unlike most
            // settings, it has no matching IsCheckedAdmin flag.
            get;
            set;
        }
        /// <summary>
        /// 動作モード
        /// </summary>
        [DataMember()]
        public string InstMode
        {
            // SetInstMode writes the converter's Instrument_Mode1 string in every case, so this
            // value never comes from the settings.
            get;
            set;
        }
        /// <summary>
        /// ディスプレイ回転
        /// </summary>
        [DataMember()]
        public string DisplayDir
        {
            get;
            set;
        }
        /// <summary>
        /// 言語
        /// </summary>
        [DataMember()]
        public string Language
        {
            get;
            set;
        }
        /// <summary>
        /// 日付表記
        /// </summary>
        [DataMember()]
        public string DateFormat
        {
            get;
            set;
        }
        /// <summary>
        /// 明るさ
        /// </summary>
        [DataMember()]
        public int Brightness
        {
            // Falls back to 5 when FUNCID_SCREEN_BRIGHT is not in the capability list; otherwise
            // it is copied from the settings unchanged.
            get;
            set;
        }
        /// <summary>
        /// 自動切断
        /// </summary>
        [DataMember()]
        public int AutoPowerOffMin
        {
            // Falls back to 5 when FUNCID_STANDBY is not in the capability list. Note that the
            // standby function ID, not a dedicated power-off ID, controls this value.
            get;
            set;
        }
        /// <summary>
        /// ゼロ校正アラーム間隔
        /// </summary>
        [DataMember()]
        public int CalIntervalHour
        {
            // Falls back to 8 when FUNCID_WRN_WHITE is not in the capability list.
            get;
            set;
        }
        /// <summary>
        /// 年次校正アラーム
        /// </summary>
        [DataMember()]
        public byte IsAnualCalOn
        {
            get;
            set;
        }
        /// <summary>
        /// ユーザー校正
        /// </summary>
        [DataMember()]
        public byte IsUserCalOn
        {
            get;
            set;
        }
        /// <summary>
        /// ゼロ校正スキップ
        /// </summary>
        [DataMember()]
        public byte IsZeroCalSkipOn
        {
            get;
            set;
        }
        /// <summary>
        /// 自動印刷
        /// </summary>
        [DataMember()]
        public byte IsAutoPrint
        {
            get;
            set;
        }
        /// <summary>
        /// ブザー
        /// </summary>
        [DataMember()]
        public byte IsBeepOn
        {
            get;
            set;
        }
        /// <summary>
        /// 標準板保護 ON/OFF
        /// </summary>
        [DataMember()]
        public byte IsTargetProtected
        {
            get;
            set;
        }
        /// <summary>
        /// ウェイクアップアイコン ON/OFF
        /// </summary>
        [DataMember()]
        public byte IsWakeOnMode
        {
            get;
            set;
        }

        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminUserType
        {
            // Each IsCheckedAdmin byte pairs with one setting group. When that group's function ID
            // is supported, its setter copies the flag from the settings. When it is not
            // supported, the setter writes Convert.ToByte(true), which is 1, so unsupported
            // features are always exported with the restriction flag set.
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminLanguage
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminDate
        {
            // SetDate writes only this flag; no date value is exported alongside it.
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminDateFormat
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminBrightness
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminBeep
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminAutoPowerOff
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminAutoPrint
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminDisplayDir
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminInstMode
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminUserCal
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminAnualCal
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminCalInterval
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminZeroCalSkip
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminTargetProtect
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminWakeOnMode
        {
            get;
            set;
        }

        #endregion

        #region 測定条件設定情報
        /// <summary>
        /// 基準光
        /// </summary>
        [DataMember()]
        public string SpecComp
        {
            get;
            set;
        }
        /// <summary>
        /// UV
        /// </summary>
        [DataMember()]
        public string UV
        {
            get;
            set;
        }
        /// <summary>
        /// SMC閾値
        /// </summary>
        [DataMember()]
        public double SMCThreshold
        {
            // Falls back to 0.4 together with SMCNum 3 and IsSMCMode 0 when FUNCID_MANUAVE_SMC is
            // not supported. All three values always come from the same source.
            get;
            set;
        }
        /// <summary>
        /// SMC回数
        /// </summary>
        [DataMember()]
        public int SMCNum
        {
            get;
            set;
        }
        /// <summary>
        /// SMC
        /// </summary>
        [DataMember()]
        public byte IsSMCMode
        {
            get;
            set;
        }
        /// <summary>
        /// 測色モード
        /// </summary>
        [DataMember()]
        public string MeasMode
        {
            get;
            set;
        }
        /// <summary>
        /// 光源1
        /// </summary>
        [DataMember()]
        public string Illminant1
        {
            get;
            set;
        }
        /// <summary>
        /// 光源2
        /// </summary>
        [DataMember()]
        public string Illminant2
        {
            get;
            set;
        }
        /// <summary>
        /// 視野角1
        /// </summary>
        [DataMember()]
        public string Observer1
        {
            get;
            set;
        }
        /// <summary>
        /// 視野角2
        /// </summary>
        [DataMember()]
        public string Observer2
        {
            get;
            set;
        }
        /// <summary>
        /// オートターゲット
        /// </summary>
        [DataMember()]
        public byte IsAutoTargetOn
        {
            get;
            set;
        }
        /// <summary>
        /// オートターゲット
        /// 色差閾値1.0及び2.0
        /// </summary>
        [DataMember()]
        public float AutoTargetThreshold
        {
            // Falls back to 0.5f, with IsAutoTargetOn set to 0, when FUNCID_AUTOTARGET is not
            // supported.
            get;
            set;
        }
        /// <summary>
        /// 表色系
        /// </summary>
        [DataMember()]
        public string ColorSpace
        {
            get;
            set;
        }
        /// <summary>
        /// 色差式
        /// </summary>
        [DataMember()]
        public string Equation
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目1
        /// </summary>
        [DataMember()]
        public string CustomItem1
        {
            // SetCustomItem fills all fourteen custom items together. In the fallback branch,
            // every one of them receives the same CUSTOM_NONE string from the converter.
            get;
            set;
        }
        /// <summary>
        /// カスタム項目2
        /// </summary>
        [DataMember()]
        public string CustomItem2
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目3
        /// </summary>
        [DataMember()]
        public string CustomItem3
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目4
        /// </summary>
        [DataMember()]
        public string CustomItem4
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目5
        /// </summary>
        [DataMember()]
        public string CustomItem5
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目6
        /// </summary>
        [DataMember()]
        public string CustomItem6
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目7
        /// </summary>
        [DataMember()]
        public string CustomItem7
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目8
        /// </summary>
        [DataMember()]
        public string CustomItem8
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目9
        /// </summary>
        [DataMember()]
        public string CustomItem9
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目10
        /// </summary>
        [DataMember()]
        public string CustomItem10
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目11
        /// </summary>
        [DataMember()]
        public string CustomItem11
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目12
        /// </summary>
        [DataMember()]
        public string CustomItem12
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目13
        /// </summary>
        [DataMember()]
        public string CustomItem13
        {
            get;
            set;
        }
        /// <summary>
        /// カスタム項目14
        /// </summary>
        [DataMember()]
        public string CustomItem14
        {
            get;
            set;
        }

        /// <summary>
        /// オートアベレージ回数
        /// </summary>
        [DataMember()]
        public int AutoAverageNum
        {
            // Falls back to 1 when FUNCID_AUTOAVE is not supported.
            get;
            set;
        }
        /// <summary>
        /// マニュアルアベレージ回数
        /// </summary>
        [DataMember()]
        public int ManualAverageNum
        {
            // Falls back to 1 when FUNCID_MANUAVE is not supported, matching the auto-average
            // fallback.
            get;
            set;
        }
        /// <summary>
        /// マニュアル保存設定
        /// </summary>
        [DataMember()]
        public byte IsManualSave
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayAbs
        {
            // The eight IsDisplay flags are filled together by SetDisplayType. In the fallback
            // branch, all of them become 1.
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayDif
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayAbsDif
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayPassFail
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayCustom
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayAbsGraph
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplayDifGraph
        {
            get;
            set;
        }
        /// <summary>
        /// 表示項目
        /// </summary>
        [DataMember()]
        public byte IsDisplaySpecGraph
        {
            get;
            set;
        }

        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminObsIllmi1
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminObsIllmi2
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminMeasMode
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminAutoAveNum
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminManAveNum
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminIsManualSave
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminUV
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminSpecComp
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminSMC
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminCustomItem
        {
            // A single flag covers all fourteen custom items; no item has a flag of its own.
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminDisplayItems
        {
            // A single flag covers all eight IsDisplay values.
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminColorSpace
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminEquation
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminAutoTarget
        {
            get;
            set;
        }
        #endregion

        #region トレランス
        /// <summary>
        /// SCIのデフォルトトレランス設定
        /// </summary>
        [DataMember()]
        public List<ToleranceTable> SCIDefaultTorerance1
        {
            // SetDefaultTorerance fills the four tolerance lists together. In the fallback branch,
            // each list is a separate new list from GetDefaultToleranceForExport, so changing an
            // entry in one list leaves the other three unchanged.
            get;
            set;
        }
        /// <summary>
        /// SCIのデフォルトトレランス設定
        /// </summary>
        [DataMember()]
        public List<ToleranceTable> SCIDefaultTorerance2
        {
            get;
            set;
        }
        /// <summary>
        /// SCEのデフォルトトレランス設定
        /// </summary>
        [DataMember()]
        public List<ToleranceTable> SCEDefaultTorerance1
        {
            get;
            set;
        }
        /// <summary>
        /// SCEのデフォルトトレランス設定
        /// </summary>
        [DataMember()]
        public List<ToleranceTable> SCEDefaultTorerance2
        {
            get;
            set;
        }
        /// <summary>
        /// 警告レベル
        /// </summary>
        [DataMember()]
        public int WarningLevel
        {
            // Falls back to 80 when FUNCID_DATA_WARNING_LEVEL is not supported.
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricCMCl
        {
            // There are sixteen parametric constants, eight each for SCI and SCE, and
            // SetParametric fills them together. Every one of them becomes 1 in the fallback
            // branch, and the single IsCheckedAdminParametric flag covers all of them.
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricCMCc
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricE94l
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricE94c
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricE94h
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricE00l
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricE00c
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCIParametricE00h
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricCMCl
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricCMCc
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricE94l
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricE94c
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricE94h
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricE00l
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricE00c
        {
            get;
            set;
        }
        /// <summary>
        /// 測定条件設定 パラメトリック定数
        /// </summary>
        [DataMember()]
        public double SCEParametricE00h
        {
            get;
            set;
        }

        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminTolerance
        {
            // Covers all four default tolerance lists at once.
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminWarning
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminParametric
        {
            get;
            set;
        }
        #endregion

        #region ターゲットフィルタ
        /// <summary>
        /// ターゲットリストのグループ名リスト
        /// </summary>
        [DataMember()]
        public List<string> AllGroupNameTable
        {
            // Becomes an empty list, not null, when FUNCID_GROUP is not supported, so readers of
            // the export still get a list.
            get;
            set;
        }
        /// <summary>
        /// ターゲットフィルタ用選択グループリスト
        /// InstSettingDataには入れない
        /// </summary>
        [DataMember()]
        public List<int> SelectedGroupForFilter
        {
            // When the target filter function is supported, this is filled from the settings
            // member named SelectGroupFilterTable, not from a member with the same name as this
            // property. Otherwise it becomes an empty list.
            get;
            set;
        }
        /// <summary>
        /// 選択中のフィルタ文字列表示に使うFilterIndex
        /// </summary>
        [DataMember()]
        public string TargetFilter
        {
            // Falls back to the converter's string for FilterIndex.GROUP_NOT_SELECTED.
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminGroupName
        {
            get;
            set;
        }
        /// <summary>
        /// 管理者権限で「MDソフトの制限対象」になっているかどうか
        /// </summary>
        [DataMember()]
        public byte IsCheckedAdminTargetFilter
        {
            get;
            set;
        }
        #endregion

        #region データ条件設定

        /// <summary>
        /// 初期状態で選択されているトレランスID
        /// </summary>
        [DataMember()]
        public List<string> DefaultToreranceId
        {
            // Holds either the settings' list or the static _defaultToreranceIdList instance
            // itself. No IsCheckedAdmin flag pairs with it.
            get;
            set;
        }

        /// <summary>
        /// 初期状態の選択肢
        /// </summary>
        private static readonly List< string> _defaultToreranceIdList = new List<string>()
        {
            "ID_TOLERANCE_DLST", //tolerance.L
            "ID_TOLERANCE_DSAST", //tolerance.a
            "ID_TOLERANCE_DSBST", //tolerance.b
            "ID_TOLERANCE_DCST", //tolerance.c
            "ID_TOLERANCE_DHST", //tolerance.h
            "ID_TOLERANCE_DESTSASB", //tolerance.DE_SASB
            "ID_TOLERANCE_MI"
        };


        #endregion


        #region ユーザー回帰式
        /// <summary>
        /// ユーザー式とターゲット取得方法
        /// </summary>
        [DataMember()]
        public List<UserEquationInfo> UserEquationTable
        {
            // When FUNCID_COND_USEREQU is not supported, this holds three new UserEquationInfo
            // entries numbered 1, 2 and 3.
            get;
            set;
        }
        #endregion

        #endregion

        /// <summary>
        /// Leaves the converter and AppVersion unset. An instance built this way would hit a null
        /// converter in any fallback branch of SetExportData, so outside code must use the public
        /// constructor.
        /// </summary>
        private InstSettingsExportData_25d()
        {

        }

        /// <summary>
        /// The constructor callers use. It stores the converter that every fallback branch reads
        /// and fixes AppVersion. SetExportData must still be called afterwards; until then, the
        /// other properties keep their type defaults: null strings and lists, and zero numbers and
        /// flags.
        /// </summary>
        public InstSettingsExportData_25d(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            // Kept for the lifetime of the instance and read on every fallback branch, so it must
            // be set before SetExportData runs.
            _idResourceConverter = pIDResourceConverter;
            // The application version comes from the constructor's caller, never from the
            // instrument, and SetExportData does not overwrite it.
            this.AppVersion = appVersion;
        }

        /// <summary>
        /// 設定データに値をセットする
        /// </summary>
        /// <param name="connectedInstInfo"></param>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            //ファイルバージョン
            this.FileVersion = _fileVersion;
            //本体ファームバージョン
            this.FirmwareVersion = connectedInstInfo.Version;
            //本体機種名
            this.InstrumentName = connectedInstInfo.InstName;
            //本体シリアル番号
            this.SerialNum = connectedInstInfo.SerialNum;

            // Copied directly with no capability check, so the export always records this admin
            // setting from the settings object, whatever the instrument supports.
            this.IsEnableCheckAdmin = Convert.ToByte(instSettingsData.IsEnableAdminFunctionEnable);
            //各機能設定
            this.SetUserType(capabilityofFunctionList, instSettingsData);
            // Only the password itself is exported here, with no restriction flag, and only when
            // FUNCID_ADMIN_PASSWORD is supported; otherwise the value is an empty string.
            this.SetPassword(capabilityofFunctionList, instSettingsData);
            this.SetDisplayDir(capabilityofFunctionList, instSettingsData);
            // SetInstMode ignores both arguments and always writes the Instrument_Mode1 string
            // with flag 1. SetUV, further down, behaves the same way.
            this.SetInstMode(capabilityofFunctionList, instSettingsData);
            this.SetLanguage(capabilityofFunctionList, instSettingsData);
            // SetDate writes only IsCheckedAdminDate; the export has no date value of its own.
            this.SetDate(capabilityofFunctionList, instSettingsData);
            this.SetDateFormat(capabilityofFunctionList, instSettingsData);
            this.SetBrightness(capabilityofFunctionList, instSettingsData);
            this.SetAutoPowerOff(capabilityofFunctionList, instSettingsData);
            this.SetCalIntervalHour(capabilityofFunctionList, instSettingsData);
            this.SetIsAnualCalOn(capabilityofFunctionList, instSettingsData);
            this.SetZeroCalSkip(capabilityofFunctionList, instSettingsData);
            this.SetUserCal(capabilityofFunctionList, instSettingsData);
            this.SetAutoPrint(capabilityofFunctionList, instSettingsData);
            this.SetBeep(capabilityofFunctionList, instSettingsData);
            this.SetTargetProtect(capabilityofFunctionList, instSettingsData);
            // SetWakeOnMode is the last of the device-setting groups. The calls that follow fill
            // the measurement condition, tolerance, filter and user-equation groups.
            this.SetWakeOnMode(capabilityofFunctionList, instSettingsData);
            //測定条件
            this.SetMeasMode(capabilityofFunctionList, instSettingsData);
            // Each setter writes only its own properties and reads only its two arguments and the
            // converter. No setter depends on another's output, so reordering these calls does not
            // change the result. capabilityofFunctionList must not be null, because the setters
            // that test it call Contains on it.
            this.SetSpecComp(capabilityofFunctionList, instSettingsData);
            this.SetUV(capabilityofFunctionList, instSettingsData);
            this.SetSMC(capabilityofFunctionList, instSettingsData);
            this.SetObsIllmi1(capabilityofFunctionList, instSettingsData);
            this.SetObsIllmi2(capabilityofFunctionList, instSettingsData);
            this.SetColorSpace(capabilityofFunctionList, instSettingsData);
            this.SetEquation(capabilityofFunctionList, instSettingsData);
            this.SetCustomItem(capabilityofFunctionList, instSettingsData);
            this.SetAutoAverage(capabilityofFunctionList, instSettingsData);
            this.SetManualAverage(capabilityofFunctionList, instSettingsData);
            this.SetManualSave(capabilityofFunctionList, instSettingsData);
            this.SetDisplayType(capabilityofFunctionList, instSettingsData);
            // SetAutoTarget writes IsAutoTargetOn, AutoTargetThreshold and
            // IsCheckedAdminAutoTarget. Its call position among the measurement condition setters
            // does not matter, since none of the others reads those properties.
            this.SetAutoTarget(capabilityofFunctionList, instSettingsData);

            //トレランス
            this.SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
            //パラメトリック定数
            this.SetParametric(capabilityofFunctionList, instSettingsData);
            //警告レベル
            this.SetWarningLevel(capabilityofFunctionList, instSettingsData);
            //デフォルト選択リスト
            this.SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);

            //グループ名
            this.SetGroupName(capabilityofFunctionList, instSettingsData);
            //ターゲットフィルタ
            this.SetTargetFilter(capabilityofFunctionList, instSettingsData);
     
            //ユーザー式
            this.SetUserEquation(capabilityofFunctionList, instSettingsData);
 
        }

        /// <summary>
        /// Exports the user type and its admin flag when FUNCID_USERTYPE is supported. Otherwise it
        /// writes the converter's UserType_CM25_Standard string with flag 1. Every
        /// capability-checked setter below follows this same two-branch shape.
        /// </summary>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // List.Contains compares each FunctionID in the list with FUNCID_USERTYPE. An absent
            // ID, including the case of an empty list, selects the fallback branch, and a null
            // list throws before either branch runs.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE))
            {
                //本体とアプリにUserTypeコマンドが実装されている場合
                this.UserType = instSettingsData.UserType;
                // The settings flag goes through Convert.ToByte, so the export stores a byte
                // rather than the settings' own type.
                this.IsCheckedAdminUserType = Convert.ToByte(instSettingsData.IsCheckedAdminUserType);
            }
            else
            {
                //本体とアプリにUserTypeコマンドが実装されていない場合
                this.UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.UserType_CM25_Standard];
                // Convert.ToByte(true) gives 1. In every fallback branch in this class, this value
                // marks the setting as restricted.
                this.IsCheckedAdminUserType = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the settings password only when the instrument reports FUNCID_ADMIN_PASSWORD.
        /// There is no IsCheckedAdmin flag to set on either path.
        /// </summary>
        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
            {
                // Copied as-is from the settings, with no transformation.
                this.Password = instSettingsData.Password;
            }
            else
            {
                // Writes an empty string instead of leaving the property's null, so both paths
                // give a defined string.
                this.Password = string.Empty;
            }
        }

        /// <summary>
        /// Exports the screen direction when FUNCID_SCREEN_DIRECTION is supported. Otherwise it
        /// falls back to the converter's ScreenDirection.Down string with flag 1.
        /// </summary>
        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
            {
                
                // Copied from the settings string directly; it is not looked up in the converter,
                // unlike the fallback.
                this.DisplayDir = instSettingsData.DisplayDir;
                this.IsCheckedAdminDisplayDir = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayDir);
            }
            else
            {
         
                // ScreenDirection.Down is the fallback orientation, resolved to its display string
                // through the converter.
                this.DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[ScreenDirection.Down];
                this.IsCheckedAdminDisplayDir = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Ignores both parameters. Whatever the capability list or settings hold, the export
        /// carries the Instrument_Mode1 string and flag 1.
        /// </summary>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            this.InstMode = _idResourceConverter.InstrumentModeResourceTable[InstrumentMode.Instrument_Mode1];
            this.IsCheckedAdminInstMode = Convert.ToByte(true);
        }

        /// <summary>
        /// Exports the language when FUNCID_LANGUAGE is supported. Otherwise it writes the
        /// converter's English string and flag 1.
        /// </summary>
        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE))
            {
                this.Language = instSettingsData.Language;
                this.IsCheckedAdminLanguage = Convert.ToByte(instSettingsData.IsCheckedAdminLanguage);
            }
            else
            {
                // For example, if the capability list lacks FUNCID_LANGUAGE, Language becomes
                // LanguageResourceTable[English] and IsCheckedAdminLanguage becomes 1, even when
                // the settings hold another language.
                this.Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.English];
                this.IsCheckedAdminLanguage = Convert.ToByte(true);
            }
 
      
        }

        /// <summary>
        /// Sets only IsCheckedAdminDate. When FUNCID_DATE_SET is supported, the value comes from
        /// the settings; otherwise it is forced to 1.
        /// </summary>
        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET))
            {
                // Only the restriction flag is copied; no date value travels with it.
                this.IsCheckedAdminDate = Convert.ToByte(instSettingsData.IsCheckedAdminDate);
            }
            else
            {
                this.IsCheckedAdminDate = Convert.ToByte(true);
            }
       
        }

        /// <summary>
        /// Exports the date format when FUNCID_DATE_FORMAT is supported. Otherwise it falls back to
        /// the converter's DD_MM_YYYY string with flag 1.
        /// </summary>
        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT))
            {
                this.DateFormat = instSettingsData.DateFormat;
                this.IsCheckedAdminDateFormat = Convert.ToByte(instSettingsData.IsCheckedAdminDateFormat);
            }
            else
            {
                // The fallback is looked up through DateForematResourceTable, keyed by the
                // DD_MM_YYYY entry.
                this.DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.DD_MM_YYYY];
                this.IsCheckedAdminDateFormat = Convert.ToByte(true);
            }
        
        }

        /// <summary>
        /// Exports the screen brightness when FUNCID_SCREEN_BRIGHT is supported. For example, if
        /// that ID is absent, Brightness becomes 5 and IsCheckedAdminBrightness becomes 1, no
        /// matter what the settings hold.
        /// </summary>
        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
            {
                // The integer is copied without any range check.
                this.Brightness = instSettingsData.Brightness;
                this.IsCheckedAdminBrightness = Convert.ToByte(instSettingsData.IsCheckedAdminBrightness);
           
            }
            else
            {
                this.Brightness = 5;
                this.IsCheckedAdminBrightness = Convert.ToByte(true);
            }
 
        }

        /// <summary>
        /// Exports the auto power-off minutes, keyed on FUNCID_STANDBY. The fallback is 5 with flag
        /// 1.
        /// </summary>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY))
            {
                // The value is copied without a range check.
                this.AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                this.IsCheckedAdminAutoPowerOff = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPowerOff);
            }
            else
            {
                this.AutoPowerOffMin = 5;
                this.IsCheckedAdminAutoPowerOff = Convert.ToByte(true);
            }
        
        }

        /// <summary>
        /// Exports the calibration alarm interval, keyed on FUNCID_WRN_WHITE. The fallback is 8
        /// with flag 1.
        /// </summary>
        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE))
            {
                // The integer is copied unchanged from the settings.
                this.CalIntervalHour = instSettingsData.CalIntervalHour;
                this.IsCheckedAdminCalInterval = Convert.ToByte(instSettingsData.IsCheckedAdminCalInterval);
        
            }
            else
            {
                this.CalIntervalHour = 8;
                this.IsCheckedAdminCalInterval = Convert.ToByte(true);
            }
        
        }

        /// <summary>
        /// Exports the annual calibration alarm switch, keyed on FUNCID_WRN_ANNUAL. The fallback is
        /// off (0) with flag 1.
        /// </summary>
        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL))
            {
                this.IsAnualCalOn = Convert.ToByte(instSettingsData.IsAnualCalOn);
                this.IsCheckedAdminAnualCal = Convert.ToByte(instSettingsData.IsCheckedAdminAnualCal);
            }
            else
            {
                // Convert.ToByte(false) gives 0, the off value used by most on/off fallbacks in
                // this class.
                this.IsAnualCalOn = Convert.ToByte(false);
                this.IsCheckedAdminAnualCal = Convert.ToByte(true);
            }
       
        }

        /// <summary>
        /// Exports the zero calibration skip switch, keyed on FUNCID_ZERO_CAL_SKIP. The fallback is
        /// 0 with flag 1.
        /// </summary>
        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
            {
                this.IsZeroCalSkipOn = Convert.ToByte(instSettingsData.IsZeroCalSkipOn);
                this.IsCheckedAdminZeroCalSkip = Convert.ToByte(instSettingsData.IsCheckedAdminZeroCalSkip);
        
            }
            else
            {
                this.IsZeroCalSkipOn = Convert.ToByte(false);
                this.IsCheckedAdminZeroCalSkip = Convert.ToByte(true);
            }
        
        }

        /// <summary>
        /// Exports the user calibration switch, keyed on FUNCID_USER_ENABLE. The fallback is 0 with
        /// flag 1.
        /// </summary>
        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE))
            {
                this.IsUserCalOn = Convert.ToByte(instSettingsData.IsUserCalOn);
                this.IsCheckedAdminUserCal = Convert.ToByte(instSettingsData.IsCheckedAdminUserCal);
       
            }
            else
            {
                this.IsUserCalOn = Convert.ToByte(false);
                this.IsCheckedAdminUserCal = Convert.ToByte(true);
            }

        }

        /// <summary>
        /// Exports the auto-print switch, keyed on FUNCID_COM_AUTOPRINT. The fallback is 0 with
        /// flag 1.
        /// </summary>
        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
            {
                this.IsAutoPrint = Convert.ToByte(instSettingsData.IsAutoPrint);
                this.IsCheckedAdminAutoPrint = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPrint);
            }
            else
            {
                this.IsAutoPrint = Convert.ToByte(false);
                this.IsCheckedAdminAutoPrint = Convert.ToByte(true);
            }
        
        }

        /// <summary>
        /// Exports the beep switch, keyed on FUNCID_SOUND. Its fallback is on (1), unlike the other
        /// on/off switches in this class, which fall back to 0.
        /// </summary>
        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND))
            {
                this.IsBeepOn = Convert.ToByte(instSettingsData.IsBeepOn);
                this.IsCheckedAdminBeep = Convert.ToByte(instSettingsData.IsCheckedAdminBeep);
       
            }
            else
            {
                // Convert.ToByte(true) gives 1, so an instrument without the sound function is
                // exported with the beep switch on.
                this.IsBeepOn = Convert.ToByte(true);
                this.IsCheckedAdminBeep = Convert.ToByte(true);
            }
       
        }

        /// <summary>
        /// Exports the target protection switch, keyed on FUNCID_TARGET_PROTECT. The fallback is 0
        /// with flag 1.
        /// </summary>
        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT))
            {
                // The source member on the settings is named IsTargetProtectOn, while the exported
                // property is IsTargetProtected.
                this.IsTargetProtected = Convert.ToByte(instSettingsData.IsTargetProtectOn);
                this.IsCheckedAdminTargetProtect = Convert.ToByte(instSettingsData.IsCheckedAdminTargetProtect);
            }
            else
            {
                this.IsTargetProtected = Convert.ToByte(false);
                this.IsCheckedAdminTargetProtect = Convert.ToByte(true);
            }
     
        }

        /// <summary>
        /// Exports the wake-on-mode switch, keyed on FUNCID_WAKE_ON_MODE. The fallback is 0 with
        /// flag 1.
        /// </summary>
        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
            {
                // The settings member is named IsWakeOnModeOn, while the exported property is
                // IsWakeOnMode.
                this.IsWakeOnMode = Convert.ToByte(instSettingsData.IsWakeOnModeOn);
                this.IsCheckedAdminWakeOnMode = Convert.ToByte(instSettingsData.IsCheckedAdminWakeOnMode);
            }
            else
            {
                this.IsWakeOnMode = Convert.ToByte(false);
                this.IsCheckedAdminWakeOnMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the measurement mode, keyed on FUNCID_MODE. The fallback is the converter's
        /// MeasCondMode.SCI string with flag 1.
        /// </summary>
        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE))
            {
                this.MeasMode = instSettingsData.MeasMode;
                this.IsCheckedAdminMeasMode = Convert.ToByte(instSettingsData.IsCheckedAdminMeasMode);
            }
            else
            {
                this.MeasMode = _idResourceConverter.MeasCondModeResourceTable[MeasCondMode.SCI];
                this.IsCheckedAdminMeasMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the specular component setting, keyed on FUNCID_COND_SCIE. The fallback is the
        /// converter's SCI_Without_UV_RemovePolarized string with flag 1.
        /// </summary>
        private void SetSpecComp(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                this.SpecComp = instSettingsData.SpecComp;
                this.IsCheckedAdminSpecComp = Convert.ToByte(instSettingsData.IsCheckedAdminSpecComp);
            }
            else
            {
                this.SpecComp = _idResourceConverter.MeasCondScieResourceTable[MeasCondScie.SCI_Without_UV_RemovePolarized];
                this.IsCheckedAdminSpecComp = Convert.ToByte(true);
            }
      
        }

        /// <summary>
        /// Ignores both parameters and always exports an empty UV string with flag 1.
        /// </summary>
        private void SetUV(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            this.UV = string.Empty;
            this.IsCheckedAdminUV = Convert.ToByte(true);
        }

        /// <summary>
        /// Exports the SMC switch, count and threshold together, keyed on FUNCID_MANUAVE_SMC, so
        /// the three values never come from mixed sources.
        /// </summary>
        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SMC))
            {
                this.IsSMCMode = Convert.ToByte(instSettingsData.IsSMCMode);
                this.SMCNum = instSettingsData.SMCNum;
                this.SMCThreshold = instSettingsData.SMCThreshold;
                this.IsCheckedAdminSMC = Convert.ToByte(instSettingsData.IsCheckedAdminSMC);
            }
            else
            {
                // The fallback writes SMC off, a count of 3 and a threshold of 0.4, then sets flag
                // 1 below.
                this.IsSMCMode = Convert.ToByte(false);
                this.SMCNum = 3;
                this.SMCThreshold = 0.4;
                this.IsCheckedAdminSMC = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the first illuminant and observer pair, keyed on FUNCID_COND_OBSILL1. The
        /// fallback is D50 with the 2-degree observer.
        /// </summary>
        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1))
            {
                // Illuminant and observer share the single IsCheckedAdminObsIllmi1 flag.
                this.Illminant1 = instSettingsData.Illminant1;
                this.Observer1 = instSettingsData.Observer1;
                this.IsCheckedAdminObsIllmi1 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi1);
 
            }
            else
            {
                this.IsCheckedAdminObsIllmi1 = Convert.ToByte(true);
                this.Illminant1 = _idResourceConverter.IlluminantResourceTable[Illuminant.Ill_D50];
                this.Observer1 = _idResourceConverter.ObserverResourceTable[Observer.Obs_2deg];

            }
        
        }

        /// <summary>
        /// Exports the second illuminant and observer pair, keyed on FUNCID_COND_OBSILL2. The
        /// fallback is D65 with the 2-degree observer, so the two fallback pairs differ only in
        /// illuminant.
        /// </summary>
        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2))
            {
                this.Illminant2 = instSettingsData.Illminant2;
                this.Observer2 = instSettingsData.Observer2;
                this.IsCheckedAdminObsIllmi2 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi2);
            }
            else
            {
                this.IsCheckedAdminObsIllmi2 = Convert.ToByte(true);
                this.Illminant2 = _idResourceConverter.IlluminantResourceTable[Illuminant.Ill_D65];
                this.Observer2 = _idResourceConverter.ObserverResourceTable[Observer.Obs_2deg];
            }
        
        }

        /// <summary>
        /// Exports the color space, keyed on FUNCID_COND_COLOR. The fallback is the converter's LAB
        /// string with flag 1.
        /// </summary>
        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR))
            {
                this.ColorSpace = instSettingsData.ColorSpace;
                this.IsCheckedAdminColorSpace = Convert.ToByte(instSettingsData.IsCheckedAdminColorSpace);
            }
            else
            {
                this.ColorSpace = _idResourceConverter.ColorSpaceResourceTable[ Dradevio.ColorSpace.LAB  ];
                this.IsCheckedAdminColorSpace = Convert.ToByte(true);
            }
  
        }

        /// <summary>
        /// Exports the color difference equation, keyed on FUNCID_COND_EQUATION. The fallback is
        /// the converter's Lab_E94 string with flag 1.
        /// </summary>
        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION))
            {
                this.Equation = instSettingsData.Equation;
                this.IsCheckedAdminEquation = Convert.ToByte(instSettingsData.IsCheckedAdminEquation);
            }
            else
            {
                this.Equation = _idResourceConverter.EquationResourceTable[ Dradevio.Equation.Lab_E94]; 
                this.IsCheckedAdminEquation = Convert.ToByte(true);
            }
  
        }

        /// <summary>
        /// Exports all fourteen custom item strings, keyed on FUNCID_COND_CUSTOM, with one shared
        /// IsCheckedAdminCustomItem flag.
        /// </summary>
        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_CUSTOM))
            {
                this.CustomItem1 = instSettingsData.CustomItem1;
                this.CustomItem2 = instSettingsData.CustomItem2;
                this.CustomItem3 = instSettingsData.CustomItem3;
                this.CustomItem4 = instSettingsData.CustomItem4;
                this.CustomItem5 = instSettingsData.CustomItem5;
                this.CustomItem6 = instSettingsData.CustomItem6;
                this.CustomItem7 = instSettingsData.CustomItem7;
                this.CustomItem8 = instSettingsData.CustomItem8;
                this.CustomItem9 = instSettingsData.CustomItem9;
                this.CustomItem10 = instSettingsData.CustomItem10;
                this.CustomItem11 = instSettingsData.CustomItem11;
                this.CustomItem12 = instSettingsData.CustomItem12;
                this.CustomItem13 = instSettingsData.CustomItem13;
                this.CustomItem14 = instSettingsData.CustomItem14;
                this.IsCheckedAdminCustomItem = Convert.ToByte(instSettingsData.IsCheckedAdminCustomItem);
            }
       
            else
            {
                // The CUSTOM_NONE string is looked up once and assigned to all fourteen items, so
                // they are equal strings after the fallback.
                string defaultString = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];

                this.CustomItem1 = defaultString;
                this.CustomItem2 = defaultString;
                this.CustomItem3 = defaultString;
                this.CustomItem4 = defaultString;
                this.CustomItem5 = defaultString;
                this.CustomItem6 = defaultString;
                this.CustomItem7 = defaultString;
                this.CustomItem8 = defaultString;
                this.CustomItem9 = defaultString;
                this.CustomItem10 = defaultString;
                this.CustomItem11 = defaultString;
                this.CustomItem12 = defaultString;
                this.CustomItem13 = defaultString;
                this.CustomItem14 = defaultString;

                this.IsCheckedAdminCustomItem = Convert.ToByte(true);
            }
       
        }

        /// <summary>
        /// Exports the auto-average count, keyed on FUNCID_AUTOAVE. The fallback is 1 with flag 1.
        /// </summary>
        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE))
            {
                this.AutoAverageNum = instSettingsData.AutoAverageNum;
                this.IsCheckedAdminAutoAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminAutoAveNum);
            }
            else
            {
                this.AutoAverageNum = 1;
                this.IsCheckedAdminAutoAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the manual-average count, keyed on FUNCID_MANUAVE. The fallback is 1 with flag
        /// 1.
        /// </summary>
        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE))
            {
                this.ManualAverageNum = instSettingsData.ManualAverageNum;
                this.IsCheckedAdminManAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminManAveNum);
            }
            else
            {
                this.ManualAverageNum = 1;
                this.IsCheckedAdminManAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the manual save switch, keyed on FUNCID_MANUAVE_SAVE. The fallback is 0 with
        /// flag 1.
        /// </summary>
        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE))
            {
                this.IsManualSave = Convert.ToByte(instSettingsData.IsManualSave);
                this.IsCheckedAdminIsManualSave = Convert.ToByte(instSettingsData.IsCheckedAdminIsManualSave);
            }
            else
            {
                this.IsManualSave = Convert.ToByte(false);
                this.IsCheckedAdminIsManualSave = Convert.ToByte(true);
            }
        
        }

        /// <summary>
        /// Exports the eight display-item switches and their one shared flag, keyed on
        /// FUNCID_COND_DISPTYPE.
        /// </summary>
        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_DISPTYPE))
            {
                this.IsDisplayDif = Convert.ToByte(instSettingsData.IsDisplayDif);
                this.IsDisplayAbsDif = Convert.ToByte(instSettingsData.IsDisplayAbsDif);
                this.IsDisplayAbs = Convert.ToByte(instSettingsData.IsDisplayAbs);
                this.IsDisplayAbsGraph = Convert.ToByte(instSettingsData.IsDisplayAbsGraph);
                this.IsDisplayCustom = Convert.ToByte(instSettingsData.IsDisplayCustom);
                this.IsDisplayDifGraph = Convert.ToByte(instSettingsData.IsDisplayDifGraph);
                this.IsDisplayPassFail = Convert.ToByte(instSettingsData.IsDisplayPassFail);
                this.IsDisplaySpecGraph = Convert.ToByte(instSettingsData.IsDisplaySpecGraph);
                this.IsCheckedAdminDisplayItems = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayItems);
            }
            else
            {
                // In the fallback, each of the eight display switches and the shared admin flag is
                // set to 1.
                this.IsDisplayDif = Convert.ToByte(true); ;
                this.IsDisplayAbsDif = Convert.ToByte(true);
                this.IsDisplayAbs = Convert.ToByte(true);
                this.IsDisplayAbsGraph = Convert.ToByte(true);
                this.IsDisplayCustom = Convert.ToByte(true);
                this.IsDisplayDifGraph = Convert.ToByte(true);
                this.IsDisplayPassFail = Convert.ToByte(true);
                this.IsDisplaySpecGraph = Convert.ToByte(true);
                this.IsCheckedAdminDisplayItems = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the group name list, keyed on FUNCID_GROUP. The fallback is a new empty list
        /// with flag 1.
        /// </summary>
        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP))
            {
                this.AllGroupNameTable = instSettingsData.AllGroupNameTable;
                this.IsCheckedAdminGroupName = Convert.ToByte(instSettingsData.IsCheckedAdminGroupName);
            }
            else
            {
                // A fresh empty list rather than null, so the exported member always holds a list.
                this.AllGroupNameTable = new List<string>();
                this.IsCheckedAdminGroupName = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the selected filter groups and the filter string, keyed on FUNCID_TARGET_FILTER.
        /// The fallback is an empty group list, the GROUP_NOT_SELECTED string and flag 1.
        /// </summary>
        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER))
            {
                // The settings member read here is SelectGroupFilterTable, which differs from this
                // property's name.
                this.SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                this.TargetFilter = instSettingsData.TargetFilter;

                this.IsCheckedAdminTargetFilter = Convert.ToByte(instSettingsData.IsCheckedAdminTargetFilter);
       
            }
            else
            {
                this.SelectedGroupForFilter = new List<int>();
                // The fallback filter string comes from the converter's
                // FilterIndex.GROUP_NOT_SELECTED entry.
                this.TargetFilter = _idResourceConverter.TargetFilterResourceTable[FilterIndex.GROUP_NOT_SELECTED]; 
                this.IsCheckedAdminTargetFilter = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the four default tolerance lists, keyed on FUNCID_DATA_TOLERANCE, with one
        /// shared IsCheckedAdminTolerance flag.
        /// </summary>
        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
            {
                this.SCIDefaultTorerance1 = instSettingsData.SCIDefaultTorerance1;
                this.SCIDefaultTorerance2 = instSettingsData.SCIDefaultTorerance2;
                this.SCEDefaultTorerance1 = instSettingsData.SCEDefaultTorerance1;
                this.SCEDefaultTorerance2 = instSettingsData.SCEDefaultTorerance2;
                this.IsCheckedAdminTolerance = Convert.ToByte(instSettingsData.IsCheckedAdminTolerance);

            }
            else
            {
                // Each call builds a new list of 42 ToleranceTable entries, one per ToleranceID
                // from L through FMC2_DCYB, each named by the converter. Most entries take the
                // numbers 1 and -1. DE, CMC, DE94, DE00, DEH, MI, DE99O, the four DSTRENGTH
                // entries and FMC2 take 1 and 0, while SX and SY take 0.01 and -0.01. The first
                // boolean is true for L, A, B, C, H, DE, DEH, MI, the DSTRENGTH entries and FMC2;
                // the second is true only for L, A, B, C and H.
                this.SCIDefaultTorerance1 = this.GetDefaultToleranceForExport();
                this.SCIDefaultTorerance2 = this.GetDefaultToleranceForExport();
                this.SCEDefaultTorerance1 = this.GetDefaultToleranceForExport();
                this.SCEDefaultTorerance2 = this.GetDefaultToleranceForExport();
                this.IsCheckedAdminTolerance = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the sixteen SCI and SCE parametric constants, keyed on FUNCID_DATA_PARAMETRIC,
        /// with one shared flag.
        /// </summary>
        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
            {
                this.SCIParametricCMCc = instSettingsData.SCIParametricCMCc;
                this.SCIParametricCMCl = instSettingsData.SCIParametricCMCl;
                this.SCIParametricE94c = instSettingsData.SCIParametricE94c;
                this.SCIParametricE94l = instSettingsData.SCIParametricE94l;
                this.SCIParametricE94h = instSettingsData.SCIParametricE94h;
                this.SCIParametricE00c = instSettingsData.SCIParametricE00c;
                this.SCIParametricE00h = instSettingsData.SCIParametricE00h;
                this.SCIParametricE00l = instSettingsData.SCIParametricE00l;

                this.SCEParametricCMCc = instSettingsData.SCEParametricCMCc;
                this.SCEParametricCMCl = instSettingsData.SCEParametricCMCl;
                this.SCEParametricE94c = instSettingsData.SCEParametricE94c;
                this.SCEParametricE94l = instSettingsData.SCEParametricE94l;
                this.SCEParametricE94h = instSettingsData.SCEParametricE94h;
                this.SCEParametricE00c = instSettingsData.SCEParametricE00c;
                this.SCEParametricE00h = instSettingsData.SCEParametricE00h;
                this.SCEParametricE00l = instSettingsData.SCEParametricE00l;
                this.IsCheckedAdminParametric = Convert.ToByte(instSettingsData.IsCheckedAdminParametric);
            }
            else
            {
                // In the fallback, every constant for both SCI and SCE is set to 1, and the flag
                // is set to 1 after them.
                this.SCIParametricCMCc = 1;
                this.SCIParametricCMCl = 1;
                this.SCIParametricE94c = 1;
                this.SCIParametricE94l = 1;
                this.SCIParametricE94h = 1;
                this.SCIParametricE00c = 1;
                this.SCIParametricE00h = 1;
                this.SCIParametricE00l = 1;

                this.SCEParametricCMCc = 1;
                this.SCEParametricCMCl = 1;
                this.SCEParametricE94c = 1;
                this.SCEParametricE94l = 1;
                this.SCEParametricE94h = 1;
                this.SCEParametricE00c = 1;
                this.SCEParametricE00h = 1;
                this.SCEParametricE00l = 1;

                this.IsCheckedAdminParametric = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the warning level, keyed on FUNCID_DATA_WARNING_LEVEL. The fallback is 80 with
        /// flag 1.
        /// </summary>
        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
            {
                this.WarningLevel = instSettingsData.WarningLevel;
                this.IsCheckedAdminWarning = Convert.ToByte(instSettingsData.IsCheckedAdminWarning);
            }
            else
            {
                this.WarningLevel = 80;
                this.IsCheckedAdminWarning = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Exports the default tolerance ID list, keyed on FUNCID_DATA_TOLERANCE_SEL. There is no
        /// IsCheckedAdmin flag for this setting.
        /// </summary>
        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                // Assigns the settings' list to the export property.
                this.DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            else
            {
                //フォーム起動時の初期状態
                this.DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        /// <summary>
        /// Exports the auto target switch and threshold, keyed on FUNCID_AUTOTARGET. The fallback
        /// is off, a threshold of 0.5f, and flag 1.
        /// </summary>
        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET))
            {
                this.IsAutoTargetOn = Convert.ToByte(instSettingsData.IsAutoTargetOn);
                this.AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                this.IsCheckedAdminAutoTarget = Convert.ToByte(instSettingsData.IsCheckedAdminAutoTarget);
            }
            else
            {
                this.IsAutoTargetOn = Convert.ToByte(false);
                this.AutoTargetThreshold = 0.5f;
                this.IsCheckedAdminAutoTarget = Convert.ToByte(true);
            }
        }
         

        /// <summary>
        /// 初めてのExportの際に出力するデフォルト値
        /// </summary>
        /// <returns></returns>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            //UPPER,LOWERを反転しておく
            return new List<ToleranceTable>()
            { 
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L],
                1,   -1,   true,  true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A],
                1,   -1,   true,  true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B],
                1,   -1,   true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C],
                1,   -1,   true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H],
                1,   -1,   true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HL],
                1,  -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HA],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HB],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z],
                1,   -1,   false, false),

                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX],
                0.01,-0.01,  false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY],
                0.01,-0.01,  false, false),

                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE],
                1,   0,   true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC],
                1,     0,  false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94],
                1,     0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00],
                1,   0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH],
                1,    0,true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI],
                1,   0,   true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_C],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_C],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_E],
                1,  -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O],
                1,  0,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ],
                1,   0,  true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X],
                1,     0,  true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y],
                1, 0,  true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z],
                1,   0,  true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY],
                1,  -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE],
                1,  -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_G],
                1,  -1, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_G],
                1,   -1, false, false),
  
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE],
                1,  -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04],
                1,  -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2],
                1,     0,  true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DL],
                1,  -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCRG],
                1,   -1,   false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCYB],
                1,   -1,   false, false)
            };

        }


        /// <summary>
        /// Exports the user equation table, keyed on FUNCID_COND_USEREQU. There is no
        /// IsCheckedAdmin flag for this setting.
        /// </summary>
        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))
            {
                // Assigns the settings' table to the export property.
                this.UserEquationTable = instSettingsData.UserEquationTable;
            }
            else
            {
                // The fallback builds a new list, so each instance that takes this branch gets its
                // own table.
                this.UserEquationTable = new List<UserEquationInfo>();
                // Runs for i = 0, 1 and 2 and passes i + 1, so the entries are constructed with 1,
                // 2 and 3 in that order.
                for (int i = 0; i < 3; i++)
                {
                    UserEquationInfo userEquationInfo = new UserEquationInfo(i + 1);
                    this.UserEquationTable.Add(userEquationInfo);
                }
            }
        }
    }
}
