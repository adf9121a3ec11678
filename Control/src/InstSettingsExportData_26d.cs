/*
 * Builds the settings snapshot that is written out as an instrument settings file. Each
 * [DataMember] property becomes a field of that file, with on/off values stored as bytes and
 * enum-backed choices stored as strings taken from the resource converter's tables. The
 * constructor must supply the converter and the application version before SetExportData is
 * called, because the fallback branches and the default tolerance builder read the converter.
 * SetExportData copies identity fields from the connected instrument, then runs one private setter
 * per setting group. Each setter checks whether its FunctionID is in the capability list: if so it
 * copies the value and lock flag from InstSettingsData, otherwise it writes a fixed fallback value
 * and a lock flag of 1.
 */
using Dradevio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Control
{
    /// <summary>
    /// マスタ・ベースディスク用インスツルメントファイルクラス
    /// v4.0.0～の製品は、このクラスに対してシリアライズ・デシリアライズを行う
    /// </summary>
    [DataContract]
    public class InstSettingsExportData_26d : IInstSettingsExportData
    {
        #region プロパティ

        #region 共通項目
        /// <summary>
        /// 管理者機能が有効かを扱います。
        /// </summary>
        [DataMember]
        public byte IsEnableCheckAdmin { get; set; }
        /// <summary>
        /// 製品ファイルのバージョン情報を扱います。
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }
        /// <summary>
        /// アプリケーションのバージョン情報を扱います。
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }
        /// <summary>
        /// 接続中器差の製品バージョン
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// 器差情報タブで使用する接続中器差のシリアルナンバーです。
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }
        /// <summary>
        /// 器差情報タブで使用する接続中器差器差名です。
        /// </summary>
        [DataMember]
        public string InstrumentName { get; set; }

        /// <summary>
        /// 器差設定「ユーザー種別」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.UserType"/>
        [DataMember]
        public string UserType { get; set; }
        /// <summary>
        /// 器差設定「パスワード」を扱います。
        /// </summary>
        [DataMember]
        public string Password { get; set; }
        /// <summary>
        /// 器差設定「器差モード」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.InstrumentMode"/>
        [DataMember]
        public string InstMode { get; set; }
        /// <summary>
        /// 器差設定「ディスプレイ表示」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.ScreenDirection"/>
        [DataMember]
        public string DisplayDir { get; set; }
        /// <summary>
        /// 器差設定「言語」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.Language"/>
        [DataMember]
        public string Language { get; set; }
        /// <summary>
        /// 器差設定「日付（表記）」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.DateFormat"/>
        [DataMember]
        public string DateFormat { get; set; }
        /// <summary>
        /// 器差設定「画面の明るさ」を扱います。
        /// </summary>
        [DataMember]
        public int Brightness { get; set; }
        /// <summary>
        /// 器差設定「自動電源オフ」を扱います。単位は分です。
        /// </summary>
        [DataMember]
        public int AutoPowerOffMin { get; set; }
        /// <summary>
        /// 器差設定「校正間隔」を扱います。　校正間隔時間はこのクラスの他プロパティ「校正間隔時間LIST格納位置」の値を格納する配列から取得してください。
        /// </summary>
        [DataMember]
        public int CalIntervalHour { get; set; }
        /// <summary>
        /// 器差設定「年次校正」を扱います。
        /// trueは使用するでチェックしてる。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }
        /// <summary>
        /// 器差設定「ユーザ校正」を扱います。
        /// trueは使用するでチェックしてます。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsUserCalOn { get; set; }
        /// <summary>
        /// 器差設定「ゼロ校正スキップ」を扱います。
        /// trueは使用するでチェックしてます。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsZeroCalSkipOn { get; set; }
        /// <summary>
        /// 器差設定「自動印刷」を扱います。
        /// trueは使用するでチェックしてます。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsAutoPrint { get; set; }
        /// <summary>
        /// 器差設定「ビープ音」を扱います。
        /// trueは使用するでチェックしてます。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsBeepOn { get; set; }
        /// <summary>
        /// 器差設定「測定ターゲット保護」を扱います。
        /// trueは使用するでチェックしてます。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsTargetProtected { get; set; }
        /// <summary>
        /// 器差設定「ウェイクオン・モード」を扱います。
        /// trueは使用するでチェックしてます。
        /// falseは使用するでチェック解除中。
        /// </summary>
        [DataMember]
        public byte IsWakeOnMode { get; set; }
        /// <summary>
        /// 器差設定「ユーザー種別」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserType { get; set; }
        /// <summary>
        ///  器差設定「言語」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminLanguage { get; set; }
        /// <summary>
        ///  器差設定「日付変更」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDate { get; set; }
        /// <summary>
        ///  器差設定「日付（表記）」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDateFormat { get; set; }
        /// <summary>
        ///  器差設定「画面の明るさ」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminBrightness { get; set; }
        /// <summary>
        ///  器差設定「ビープ音」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminBeep { get; set; }
        /// <summary>
        ///  器差設定「自動電源オフ」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPowerOff { get; set; }
        /// <summary>
        ///  器差設定「自動印刷」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPrint { get; set; }
        /// <summary>
        ///  器差設定「ディスプレイ表示」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayDir { get; set; }
        /// <summary>
        ///  器差設定「器差モード」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminInstMode { get; set; }
        /// <summary>
        ///  器差設定「ユーザ校正」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserCal { get; set; }
        /// <summary>
        /// 器差設定「年次校正」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAnualCal { get; set; }
        /// <summary>
        /// 器差設定「校正間隔」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCalInterval { get; set; }
        /// <summary>
        /// 器差設定「ゼロ校正スキップ」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminZeroCalSkip { get; set; }
        /// <summary>
        ///  器差設定「測定ターゲット保護」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetProtect { get; set; }
        /// <summary>
        ///  器差設定「ウェイクオン・モード」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWakeOnMode { get; set; }
        #endregion 共通項目

        #region 目的条件項目

        /// <summary>
        /// 器差設定「成分補正モード」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.MeasCondScie"/>
        [DataMember]
        public string SpecComp { get; set; }
        /// <summary>
        /// 器差設定「UV」を扱います。
        /// </summary>
        [DataMember]
        public string UV { get; set; }
        /// <summary>
        /// 器差設定「SMC閾値」を扱います。範囲は「0～100％」です。
        /// </summary>
        [DataMember]
        public double SMCThreshold { get; set; }
        /// <summary>
        /// スライス数を扱います。
        /// 1,3,6のいずれかの値を入れてください。
        /// </summary>
        [DataMember]
        public int SMCNum { get; set; }
        /// <summary>
        /// 器差設定「SMC」を扱います。
        /// </summary>
        [DataMember]
        public byte IsSMCMode { get; set; }
        /// <summary>
        /// 器差設定「測定条件」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.MeasCondMode"/>
        [DataMember]
        public string MeasMode { get; set; }
        /// <summary>
        /// 器差設定「第1光源」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.Illuminant"/>
        [DataMember]
        public string Illminant1 { get; set; }
        /// <summary>
        /// 器差設定「第2光源」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.Illuminant"/>
        [DataMember]
        public string Illminant2 { get; set; }
        /// <summary>
        /// 器差設定「第1ビューア」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.Observer"/>
        [DataMember]
        public string Observer1 { get; set; }
        /// <summary>
        /// 器差設定「第2ビューア」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.Observer"/>
        [DataMember]
        public string Observer2 { get; set; }
        /// <summary>
        /// 器差設定「自動ターゲット」を扱います。
        /// falseは使用しないになります。またthresholdはデフォルト値が入ります
        /// </summary>
        [DataMember]
        public byte IsAutoTargetOn { get; set; }
        /// <summary>
        /// 器差設定「閾値」を扱います。
        /// </summary>
        [DataMember]
        public float AutoTargetThreshold { get; set; }
        /// <summary>
        /// 器差設定「表色系」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.ColorSpace"/>
        [DataMember]
        public string ColorSpace { get; set; }
        /// <summary>
        /// 器差設定「表色計算」を扱います。
        /// </summary>
        [DataMember]
        public string Equation { get; set; }
        /// <summary>
        /// 器差設定「カスタム1」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem1 { get; set; }
        /// <summary>
        /// 器差設定「カスタム2」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem2 { get; set; }
        /// <summary>
        /// 器差設定「カスタム3」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem3 { get; set; }
        /// <summary>
        /// 器差設定「カスタム4」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem4 { get; set; }
        /// <summary>
        /// 器差設定「カスタム5」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem5 { get; set; }
        /// <summary>
        /// 器差設定「カスタム6」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem6 { get; set; }
        /// <summary>
        /// 器差設定「カスタム7」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem7 { get; set; }
        /// <summary>
        /// 器差設定「カスタム8」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem8 { get; set; }
        /// <summary>
        /// 器差設定「カスタム9」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem9 { get; set; }
        /// <summary>
        /// 器差設定「カスタム10」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem10 { get; set; }
        /// <summary>
        /// 器差設定「カスタム11」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem11 { get; set; }
        /// <summary>
        /// 器差設定「カスタム12」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem12 { get; set; }
        /// <summary>
        /// 器差設定「カスタム13」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem13 { get; set; }
        /// <summary>
        /// 器差設定「カスタム14」を扱います。
        /// </summary>
        /// <seealso cref="Dradevio.CustomItem"/>
        [DataMember]
        public string CustomItem14 { get; set; }

        /// <summary>
        /// 器差設定「自動平均」を扱います。
        /// </summary>
        [DataMember]
        public int AutoAverageNum { get; set; }
        /// <summary>
        /// 器差設定「マニュアル平均」を扱います。
        /// </summary>
        [DataMember]
        public int ManualAverageNum { get; set; }
        /// <summary>
        /// 器差設定「測定値を保存」を扱います。
        /// </summary>
        [DataMember]
        public byte IsManualSave { get; set; }
        /// <summary>
        /// 器差設定「測定値」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayAbs { get; set; }
        /// <summary>
        /// 器差設定「試料差」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayDif { get; set; }
        /// <summary>
        /// 器差設定「測定値、試料差」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayAbsDif { get; set; }
        /// <summary>
        /// 器差設定「判定結果」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayPassFail { get; set; }
        /// <summary>
        /// 器差設定「カスタムアイテム」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayCustom { get; set; }
        /// <summary>
        /// 器差設定「測定値グラフ」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayAbsGraph { get; set; }
        /// <summary>
        /// 器差設定「試料差グラフ」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplayDifGraph { get; set; }
        /// <summary>
        /// 器差設定「反射スペクトルチャート」を表示するかを扱います。
        /// </summary>
        [DataMember]
        public byte IsDisplaySpecGraph { get; set; }
        /// <summary>
        /// 器差設定「第1光源/第1ビュワー」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi1 { get; set; }
        /// <summary>
        /// 器差設定「第2光源/第2ビュワー」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi2 { get; set; }
        /// <summary>
        /// 器差設定「測定条件」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminMeasMode { get; set; }
        /// <summary>
        /// 器差設定「自動平均」」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoAveNum { get; set; }
        /// <summary>
        /// 器差設定「マニュアル平均」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminManAveNum { get; set; }
        /// <summary>
        /// 器差設定「測定値を保存」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminIsManualSave { get; set; }
        /// <summary>
        /// 器差設定「UV」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUV { get; set; }
        /// <summary>
        /// 器差設定「成分補正モード」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSpecComp { get; set; }
        /// <summary>
        /// 器差設定「SMC」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSMC { get; set; }
        /// <summary>
        /// 器差設定「カスタムアイテム」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCustomItem { get; set; }
        /// <summary>
        /// 器差設定「表示項目」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayItems { get; set; }
        /// <summary>
        /// 器差設定「表色系」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminColorSpace { get; set; }
        /// <summary>
        /// 器差設定「表色計算」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminEquation { get; set; }
        /// <summary>
        /// 器差設定「自動ターゲット」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoTarget { get; set; }

        #endregion 目的条件項目

        #region データ処理

        /// <summary>
        /// 器差設定「色差判定（SCI）1」を扱います。
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance1 { get; set; }
        /// <summary>
        /// 器差設定「色差判定（SCI）2」を扱います。
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance2 { get; set; }
        /// <summary>
        /// 器差設定「色差判定（SCE）1」を扱います。
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance1 { get; set; }
        /// <summary>
        /// 器差設定「色差判定（SCE）2」を扱います。
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance2 { get; set; }
        /// <summary>
        /// 器差設定「アラームレベル」を扱います。
        /// 範囲は50～100％です。
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のCMCｌを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricCMCl { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のCMCｃを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricCMCc { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のE（94）lを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricE94l { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のE（94）ｃを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricE94c { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のE（94）hを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricE94h { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のE（00）lを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricE00l { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のE（00）ｃを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricE00c { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCI）」のE（00）hを扱います。
        /// </summary>
        [DataMember]
        public double SCIParametricE00h { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のCMCｌを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricCMCl { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のCMCｃを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricCMCc { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のE（94）lを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricE94l { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のE（94）ｃを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricE94c { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のE（94）hを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricE94h { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のE（00）lを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricE00l { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のE（00）ｃを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricE00c { get; set; }
        /// <summary>
        /// 器差設定「Parametric（SCE）」のE（00）hを扱います。
        /// </summary>
        [DataMember]
        public double SCEParametricE00h { get; set; }
        /// <summary>
        /// 器差設定「色差判定」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTolerance { get; set; }
        /// <summary>
        /// 器差設定「アラームレベル」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWarning { get; set; }
        /// <summary>
        /// 器差設定「Parametric」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminParametric { get; set; }
        /// <summary>
        ///  器差設定「グループ名編集」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminGroupName { get; set; }
        /// <summary>
        ///  器差設定「グループ名」の一覧を扱います。
        /// </summary>
        [DataMember]
        public List<string> AllGroupNameTable { get; set; }
        #endregion データ処理

        #region ターゲットフィルター
        /// <summary>
        ///ターゲットフィルターを使うグループ名を扱います。
        /// </summary>
        [DataMember]
        public List<int> SelectedGroupForFilter { get; set; }
        /// <summary>
        ///ターゲットフィルターを扱います。
        /// </summary>
        /// <seealso cref="Dradevio.FilterIndex"/>
        [DataMember]
        public string TargetFilter { get; set; }
        /// <summary>
        /// 器差設定「ターゲットフィルター」をロックするかを示します。
        /// trueはユーザー側で変更可能　falseは管理者入力を要求し、アップロードのみ可能
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetFilter { get; set; }
        #endregion ターゲットフィルター

        #region HexthAppで使用のデフォルト色差ID

        /// <summary>
        /// 器差設定「色差デフォルトID」
        /// </summary>
        [DataMember]
        public List<string> DefaultToreranceId
        {
            // DefaultToreranceId has no lock flag and is filled only by SetDefaultToreranceId.
            // After that method's fallback it points at the static _defaultToreranceIdList itself.
            // Adding, removing or replacing items through this property therefore changes the list
            // that every other instance in the process receives from the same fallback.
            get;
            set;
        }

        #region 内部変数
        /// <summary>
        /// リソース変換クラス
        /// </summary>
        private IDResourceConverter _idResourceConverter;
        /// <summary>
        /// ファイルバージョンは4とします。
        /// </summary>
        private static readonly string _fileVersion = "4";
        /// <summary>
        /// 色差IDデフォルト値リスト
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>() { "ID_TOLERANCE_DLST", "ID_TOLERANCE_DSAST", "ID_TOLERANCE_DSBST", "ID_TOLERANCE_DCST", "ID_TOLERANCE_DHST", "ID_TOLERANCE_DESTSASB", "ID_TOLERANCE_MI" };
        #endregion 内部変数
        #endregion HexthAppで使用のデフォルト色差ID

        #region ユーザー定義式

        /// <summary>
        /// 器差設定「ユーザー定義式」を扱います。
        /// </summary>
        [DataMember]
        public List<UserEquationInfo> UserEquationTable { get; set; }
        #endregion ユーザー定義式

        #endregion プロパティ

        #region 非公開メソッド
        /// <summary>
        /// プライベートコンストラクタ デフォルトコンストラクタは使われない
        /// </summary>
        private InstSettingsExportData_26d()
        {
            //デフォルトコンストラクタでは絶対に呼び出されません。
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InstSettingsExportData_26d(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            // The converter is kept for the life of the instance. It is read by every fallback
            // branch, by SetInstMode on every call, and by GetDefaultToleranceForExport. It is not
            // a DataMember, so it is never written to the file. A null argument is accepted here,
            // but SetExportData will then throw NullReferenceException no later than its
            // SetInstMode call, or earlier if a fallback branch runs first.
            _idResourceConverter = pIDResourceConverter;
            // AppVersion is assigned only here; SetExportData never touches it. The exported value
            // is whatever the caller passed when constructing the object, including null or an
            // empty string, and it is not checked against FileVersion or FirmwareVersion.
            AppVersion = appVersion;
        }

        /// <summary>
        /// 器差ファイルのエクスポートデータのバージョンが異なる場合はエラー
        /// 互換あり共通項目　製品ファイルのバージョン・アプリーケーションバージョン・器差名・器差のシリアルナンバー
        /// 互換あり非共通項目　共通しない可能性がある、このメソッドで処理を行う。
        /// </summary>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            //互換あり共通項目
            {
                // FileVersion comes from the static _fileVersion field, not from any argument.
                // Every export produced through this class carries the same file version,
                // whichever instrument or settings object is passed in.
                FileVersion = _fileVersion;
                // FirmwareVersion, InstrumentName and SerialNum are copied straight from the
                // connected instrument with no conversion. connectedInstInfo must not be null:
                // this first read would throw before any setting is written, leaving the remaining
                // properties at their previous or default values.
                FirmwareVersion = connectedInstInfo.Version;
                InstrumentName = connectedInstInfo.InstName;
                // SerialNum is copied as an int with no range or format check, so a zero or
                // negative number from the instrument info is exported unchanged.
                SerialNum = connectedInstInfo.SerialNum;
                // For a bool source, Convert.ToByte yields 1 for true and 0 for false; every byte
                // flag in this class uses that encoding. This global admin switch is copied
                // whether or not any FunctionID is present, so it is the only flag here not tied
                // to the capability list.
                IsEnableCheckAdmin = Convert.ToByte(instSettingsData.IsEnableAdminFunctionEnable);
            }
            //互換あり共通項目
            //互換あり非共通項目
            {
                // Each setter below writes its own group of properties, and no setter reads a
                // property that another setter writes, so reordering the calls would not change
                // the result. With an empty capabilityofFunctionList every setter takes its
                // fallback branch. A null list throws at the first Contains call inside
                // SetUserType.
                SetUserType(capabilityofFunctionList, instSettingsData);
                // The password has no companion lock flag. It is either copied or replaced with an
                // empty string, depending only on FUNCID_ADMIN_PASSWORD.
                SetPassword(capabilityofFunctionList, instSettingsData);
                SetDisplayDir(capabilityofFunctionList, instSettingsData);
                // SetInstMode is the one setter that does not branch on the capability list. It
                // runs its converter lookup on every export.
                SetInstMode(capabilityofFunctionList, instSettingsData);
                SetLanguage(capabilityofFunctionList, instSettingsData);
                // SetDate writes only IsCheckedAdminDate. The class has no property for a date
                // value, so only the flag byte for the date setting reaches the export.
                SetDate(capabilityofFunctionList, instSettingsData);
                SetDateFormat(capabilityofFunctionList, instSettingsData);
                SetBrightness(capabilityofFunctionList, instSettingsData);
                SetAutoPowerOff(capabilityofFunctionList, instSettingsData);
                SetCalIntervalHour(capabilityofFunctionList, instSettingsData);
                SetIsAnualCalOn(capabilityofFunctionList, instSettingsData);
                SetZeroCalSkip(capabilityofFunctionList, instSettingsData);
                SetUserCal(capabilityofFunctionList, instSettingsData);
                SetAutoPrint(capabilityofFunctionList, instSettingsData);
                SetBeep(capabilityofFunctionList, instSettingsData);
                SetTargetProtect(capabilityofFunctionList, instSettingsData);
                SetWakeOnMode(capabilityofFunctionList, instSettingsData);
                SetMeasMode(capabilityofFunctionList, instSettingsData);
                SetSpecComp(capabilityofFunctionList, instSettingsData);
                SetUV(capabilityofFunctionList, instSettingsData);
                // SetSMC writes three values at once (mode byte, slice count, threshold) under one
                // flag. The slice count and threshold therefore come from the same branch as the
                // mode.
                SetSMC(capabilityofFunctionList, instSettingsData);
                SetObsIllmi1(capabilityofFunctionList, instSettingsData);
                SetObsIllmi2(capabilityofFunctionList, instSettingsData);
                SetColorSpace(capabilityofFunctionList, instSettingsData);
                SetEquation(capabilityofFunctionList, instSettingsData);
                // SetCustomItem writes all fourteen CustomItem properties and their single shared
                // flag in one step.
                SetCustomItem(capabilityofFunctionList, instSettingsData);
                SetAutoAverage(capabilityofFunctionList, instSettingsData);
                SetManualAverage(capabilityofFunctionList, instSettingsData);
                SetManualSave(capabilityofFunctionList, instSettingsData);
                // SetDisplayType writes the eight IsDisplay* bytes together with their shared flag
                // IsCheckedAdminDisplayItems.
                SetDisplayType(capabilityofFunctionList, instSettingsData);
                SetAutoTarget(capabilityofFunctionList, instSettingsData);
                // In its fallback, SetDefaultTorerance calls GetDefaultToleranceForExport four
                // times, once per SCI/SCE list. The four lists are separate objects with equal
                // contents.
                SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
                // SetParametric writes sixteen coefficients, eight SCI and eight SCE, under the
                // single IsCheckedAdminParametric flag.
                SetParametric(capabilityofFunctionList, instSettingsData);
                SetWarningLevel(capabilityofFunctionList, instSettingsData);
                // SetDefaultToreranceId, like SetPassword and SetUserEquation, writes no lock
                // flag; only the value itself is exported.
                SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);
                SetGroupName(capabilityofFunctionList, instSettingsData);
                SetTargetFilter(capabilityofFunctionList, instSettingsData);
                // SetUserEquation runs last but needs nothing from the earlier setters. Once it
                // returns, every DataMember of the instance has been assigned by the constructor
                // or by SetExportData.
                SetUserEquation(capabilityofFunctionList, instSettingsData);
            }
            //互換あり非共通項目
        }

        /// <summary>
        /// ユーザー種別プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE) == true)
            {
                // The user type string is copied as the source holds it. It is not compared with
                // the entries of UserTypeResourceTable here, so null or any other text is stored
                // unchanged.
                UserType = instSettingsData.UserType;
                // When the function is available, the lock flag comes from the source rather than
                // being forced. The setting keeps whatever lock state the source settings object
                // carries.
                IsCheckedAdminUserType = Convert.ToByte(instSettingsData.IsCheckedAdminUserType);
            }
            //アイテム利用不可
            else
            {
                // The fallback text is the converter's entry for UserType.Normal. The exported
                // string follows the converter's table rather than a literal in this class, and
                // the table is indexed on every fallback.
                UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.Normal];
                // Convert.ToByte(true) is 1. Every fallback branch in this class that owns a lock
                // flag writes this same value.
                IsCheckedAdminUserType = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// パスワードプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→空のパスワードとする
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD) == true)
            {
                // The password is gated by FUNCID_ADMIN_PASSWORD, which differs from the user-type
                // ID. A capability list can therefore export a real user type with a blank
                // password, or the reverse.
                Password = instSettingsData.Password;
            }
            //アイテム利用不可
            else
            {
                // string.Empty, not null, is written. After this branch Password holds a non-null
                // string, whatever the source contained.
                Password = string.Empty;
            }
        }

        /// <summary>
        /// ディスプレイ表示プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION) == true)
            {
                // The orientation string and its lock flag are both read from instSettingsData, so
                // value and lock state come from one source object. A null string there is stored
                // as null.
                DisplayDir = instSettingsData.DisplayDir;
                IsCheckedAdminDisplayDir = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayDir);
            }
            //アイテム利用不可
            else
            {
                // The fallback orientation is the converter's text for ScreenDirection.Horizontal,
                // looked up each time this branch runs.
                DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[ScreenDirection.Horizontal];
                // The flag is set to 1 together with the fixed orientation. Without
                // FUNCID_SCREEN_DIRECTION the exported pair is the same on every export.
                IsCheckedAdminDisplayDir = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 器具差モードプロパティにセットする値と値のロックを設定する。
        /// アイテム利用に関わらず、製品版の初期値とし、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用に関わらず、製品版の初期値とし、ロックをかける
            InstMode = _idResourceConverter.InstrumentModeResourceTable[InstrumentMode.Product];
            // Together with the assignment above, this runs unconditionally. Neither
            // capabilityofFunctionList nor instSettingsData is read, so every export carries the
            // converter's InstrumentMode.Product text and a flag of 1, whatever mode the source
            // settings hold.
            IsCheckedAdminInstMode = Convert.ToByte(true);
        }

        /// <summary>
        /// 言語プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE) == true)
            {
                // The language string is copied without translation or lookup, so the export holds
                // exactly the text stored in the source settings.
                Language = instSettingsData.Language;
                // The lock flag is copied from the source alongside the value, so an available
                // language keeps its source lock state.
                IsCheckedAdminLanguage = Convert.ToByte(instSettingsData.IsCheckedAdminLanguage);
            }
            //アイテム利用不可
            else
            {
                // The fallback language is the converter's entry for Language.Japanese. It is a
                // fixed key, not derived from the running application's culture or from the source
                // settings.
                Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.Japanese];
                IsCheckedAdminLanguage = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 日付プロパティにセットする値のロックを設定する。
        /// アイテム利用可→そのままのロック状態でアップロード
        /// アイテム利用不可→ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET) == true)
            {
                // Only the flag is copied here, since the class has no date value to export.
                // FUNCID_DATE_SET controls just this single byte.
                IsCheckedAdminDate = Convert.ToByte(instSettingsData.IsCheckedAdminDate);
            }
            //アイテム利用不可
            else
            {
                // Without FUNCID_DATE_SET the date flag becomes 1, matching the other fallback
                // flags.
                IsCheckedAdminDate = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 日付（表記）プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT) == true)
            {
                // The date-format string is copied verbatim, so the export keeps the source's text
                // even if it is not a key of the converter's table.
                DateFormat = instSettingsData.DateFormat;
                IsCheckedAdminDateFormat = Convert.ToByte(instSettingsData.IsCheckedAdminDateFormat);
            }
            //アイテム利用不可
            else
            {
                // The fallback format is the converter's text for DateFormat.YYMMDD, read from its
                // DateForematResourceTable.
                DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.YYMMDD];
                IsCheckedAdminDateFormat = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 画面の明るさプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT) == true)
            {
                // Brightness is an int copied unchanged. No scaling or range check is applied
                // here, so zero or negative source values pass through.
                Brightness = instSettingsData.Brightness;
                IsCheckedAdminBrightness = Convert.ToByte(instSettingsData.IsCheckedAdminBrightness);
            }
            //アイテム利用不可
            else
            {
                // The fallback brightness is the literal 5. The numeric fallbacks in this class
                // are literals, while the enum-backed string fallbacks come from the converter's
                // tables.
                Brightness = 5;
                IsCheckedAdminBrightness = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動電源オフプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY) == true)
            {
                // The minute count is copied unchanged under FUNCID_STANDBY. A source value of 0
                // is exported as 0, with no special handling here.
                AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                IsCheckedAdminAutoPowerOff = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPowerOff);
            }
            //アイテム利用不可
            else
            {
                // Without FUNCID_STANDBY the export carries 5 in AutoPowerOffMin, paired with flag
                // 1.
                AutoPowerOffMin = 5;
                IsCheckedAdminAutoPowerOff = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 校正間隔プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE) == true)
            {
                // CalIntervalHour is gated by FUNCID_WRN_WHITE, not by a calibration-interval ID.
                // The int is copied unchanged, so whatever encoding the source uses for the
                // interval is kept.
                CalIntervalHour = instSettingsData.CalIntervalHour;
                IsCheckedAdminCalInterval = Convert.ToByte(instSettingsData.IsCheckedAdminCalInterval);
            }
            //アイテム利用不可
            else
            {
                // The fallback writes the integer 8 into CalIntervalHour. This class does no
                // lookup or conversion on it.
                CalIntervalHour = 8;
                IsCheckedAdminCalInterval = Convert.ToByte(true);
            }
        }


        /// <summary>
        /// 年次校正プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL) == true)
            {
                // The annual-calibration switch is gated by FUNCID_WRN_ANNUAL and becomes 1 or 0
                // through Convert.ToByte. Its flag is copied in the same branch.
                IsAnualCalOn = Convert.ToByte(instSettingsData.IsAnualCalOn);
                IsCheckedAdminAnualCal = Convert.ToByte(instSettingsData.IsCheckedAdminAnualCal);
            }
            //アイテム利用不可
            else
            {
                // The fallback turns annual calibration off (0) while setting its flag to 1, so
                // the value byte and flag byte differ in this branch.
                IsAnualCalOn = Convert.ToByte(false);
                IsCheckedAdminAnualCal = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ゼロ校正スキッププロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP) == true)
            {
                // Both bytes come from the source under FUNCID_ZERO_CAL_SKIP, so the on/off state
                // and the flag are set independently, just as the source holds them.
                IsZeroCalSkipOn = Convert.ToByte(instSettingsData.IsZeroCalSkipOn);
                IsCheckedAdminZeroCalSkip = Convert.ToByte(instSettingsData.IsCheckedAdminZeroCalSkip);
            }
            //アイテム利用不可
            else
            {
                // Fallback: zero-calibration skip off (0), flag 1.
                IsZeroCalSkipOn = Convert.ToByte(false);
                IsCheckedAdminZeroCalSkip = Convert.ToByte(true);
            }
        }
        /// <summary>
        /// ユーザー校正プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE) == true)
            {
                // User calibration is gated by FUNCID_USER_ENABLE. The source's IsUserCalOn and
                // its flag are both converted to bytes.
                IsUserCalOn = Convert.ToByte(instSettingsData.IsUserCalOn);
                IsCheckedAdminUserCal = Convert.ToByte(instSettingsData.IsCheckedAdminUserCal);
            }
            //アイテム利用不可
            else
            {
                // Fallback: user calibration off (0), flag 1.
                IsUserCalOn = Convert.ToByte(false);
                IsCheckedAdminUserCal = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動印刷プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT) == true)
            {
                // Auto print is gated by FUNCID_COM_AUTOPRINT. The switch and its flag are
                // converted to 1 or 0 from the source.
                IsAutoPrint = Convert.ToByte(instSettingsData.IsAutoPrint);
                IsCheckedAdminAutoPrint = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPrint);
            }
            //アイテム利用不可
            else
            {
                // Fallback: auto print off (0), flag 1.
                IsAutoPrint = Convert.ToByte(false);
                IsCheckedAdminAutoPrint = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ビープ音プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND) == true)
            {
                // The beep switch is copied under FUNCID_SOUND, converted to a byte like the other
                // switches.
                IsBeepOn = Convert.ToByte(instSettingsData.IsBeepOn);
                IsCheckedAdminBeep = Convert.ToByte(instSettingsData.IsCheckedAdminBeep);
            }
            //アイテム利用不可
            else
            {
                // The annual calibration, zero-skip, user calibration, auto print, target protect
                // and wake-on fallbacks all write 0. The beep fallback writes 1, so an instrument
                // without FUNCID_SOUND is exported with beep on and flagged.
                IsBeepOn = Convert.ToByte(true);
                IsCheckedAdminBeep = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 測定ターゲット保護プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT) == true)
            {
                // The source property IsTargetProtectOn maps to the export member
                // IsTargetProtected here. The names differ, so both must be kept in step if either
                // side is renamed.
                IsTargetProtected = Convert.ToByte(instSettingsData.IsTargetProtectOn);
                IsCheckedAdminTargetProtect = Convert.ToByte(instSettingsData.IsCheckedAdminTargetProtect);
            }
            //アイテム利用不可
            else
            {
                // Fallback: target protection off (0), flag 1.
                IsTargetProtected = Convert.ToByte(false);
                IsCheckedAdminTargetProtect = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ウェイクオン・モード プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE) == true)
            {
                // The source property IsWakeOnModeOn maps to the export member IsWakeOnMode; the
                // flag keeps the same name on both sides.
                IsWakeOnMode = Convert.ToByte(instSettingsData.IsWakeOnModeOn);
                IsCheckedAdminWakeOnMode = Convert.ToByte(instSettingsData.IsCheckedAdminWakeOnMode);
            }
            //アイテム利用不可
            else
            {
                // Fallback: wake-on mode off (0), flag 1.
                IsWakeOnMode = Convert.ToByte(false);
                IsCheckedAdminWakeOnMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 測定条件プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE) == true)
            {
                // The measurement-condition string is copied verbatim under FUNCID_MODE, with its
                // flag taken from the source.
                MeasMode = instSettingsData.MeasMode;
                IsCheckedAdminMeasMode = Convert.ToByte(instSettingsData.IsCheckedAdminMeasMode);
            }
            //アイテム利用不可
            else
            {
                // The fallback condition is the converter's text for MeasCondMode.Last.
                MeasMode = _idResourceConverter.MeasCondModeResourceTable[MeasCondMode.Last];
                IsCheckedAdminMeasMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 成分補正モードプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetSpecComp(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_SCIE) == true)
            {
                // The spectral component mode string is copied verbatim under FUNCID_COND_SCIE.
                SpecComp = instSettingsData.SpecComp;
                IsCheckedAdminSpecComp = Convert.ToByte(instSettingsData.IsCheckedAdminSpecComp);
            }
            //アイテム利用不可
            else
            {
                // The fallback is the converter's text for MeasCondScie.SCI.
                SpecComp = _idResourceConverter.MeasCondScieResourceTable[MeasCondScie.SCI];
                IsCheckedAdminSpecComp = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// UVプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetUV(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_UV) == true)
            {
                // The UV string is copied verbatim under FUNCID_UV, together with its flag.
                UV = instSettingsData.UV;
                IsCheckedAdminUV = Convert.ToByte(instSettingsData.IsCheckedAdminUV);
            }
            //アイテム利用不可
            else
            {
                // The fallback is the converter's text for MeasCondUv.UV, taken from
                // MeasCondUvResourceTable.
                UV = _idResourceConverter.MeasCondUvResourceTable[MeasCondUv.UV];
                IsCheckedAdminUV = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// SMCと閾値プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SMC) == true)
            {
                // In this branch the mode, slice count, threshold and flag are all read from the
                // source. The exported SMC group is never a mix of source and fallback values,
                // because each branch assigns all four.
                IsSMCMode = Convert.ToByte(instSettingsData.IsSMCMode);
                // SMCNum and SMCThreshold are copied as they are, with no rounding or conversion
                // in this class.
                SMCNum = instSettingsData.SMCNum;
                SMCThreshold = instSettingsData.SMCThreshold;
                IsCheckedAdminSMC = Convert.ToByte(instSettingsData.IsCheckedAdminSMC);
            }
            //アイテム利用不可
            else
            {
                IsSMCMode = Convert.ToByte(false);
                // The fallback slice count is 3, one of the values 1, 3 and 6 listed on SMCNum.
                SMCNum = 3;
                // The fallback threshold is the double 0.4, exported exactly as written with no
                // scaling here.
                SMCThreshold = 0.4;
                IsCheckedAdminSMC = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 第1光源と第1ビュワープロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1) == true)
            {
                // The first illuminant and first observer are copied as a pair and share one lock
                // flag, IsCheckedAdminObsIllmi1.
                Illminant1 = instSettingsData.Illminant1;
                Observer1 = instSettingsData.Observer1;
                IsCheckedAdminObsIllmi1 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi1);
            }
            //アイテム利用不可
            else
            {
                // In this fallback the flag is assigned before the values. The three assignments
                // are independent, so this order has no effect on the result.
                IsCheckedAdminObsIllmi1 = Convert.ToByte(true);
                // The default first condition is Illuminant.D65 with Observer.Degree2, both as
                // converter text.
                Illminant1 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.D65];
                Observer1 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.Degree2];
            }
        }
        /// <summary>
        /// 第2光源と第2ビュワープロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2) == true)
            {
                // The second illuminant and observer are copied as a pair under
                // FUNCID_COND_OBSILL2, independent of the first pair's ID.
                Illminant2 = instSettingsData.Illminant2;
                Observer2 = instSettingsData.Observer2;
                IsCheckedAdminObsIllmi2 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi2);
            }
            //アイテム利用不可
            else
            {
                IsCheckedAdminObsIllmi2 = Convert.ToByte(true);
                // The second condition's fallback differs from the first only in its illuminant:
                // Illuminant.E instead of D65. Both use Observer.Degree2.
                Illminant2 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.E];
                Observer2 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.Degree2];
            }
        }

        /// <summary>
        /// 表色系プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR) == true)
            {
                // The color-space string is copied verbatim under FUNCID_COND_COLOR.
                ColorSpace = instSettingsData.ColorSpace;
                IsCheckedAdminColorSpace = Convert.ToByte(instSettingsData.IsCheckedAdminColorSpace);
            }
            //アイテム利用不可
            else
            {
                // The fallback color space is the converter's text for ColorSpace.XYZ.
                ColorSpace = _idResourceConverter.ColorSpaceResourceTable[Dradevio.ColorSpace.XYZ];
                IsCheckedAdminColorSpace = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 表色計算プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION) == true)
            {
                // The equation string is copied verbatim under FUNCID_COND_EQUATION.
                Equation = instSettingsData.Equation;
                IsCheckedAdminEquation = Convert.ToByte(instSettingsData.IsCheckedAdminEquation);
            }
            //アイテム利用不可
            else
            {
                // The fallback equation is the converter's text for Equation.EAE.
                Equation = _idResourceConverter.EquationResourceTable[Dradevio.Equation.EAE];
                IsCheckedAdminEquation = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// カスタムアイテムプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_CUSTOM) == true)
            {
                // All fourteen custom slots are copied one by one from the matching source
                // properties, CustomItem1 to CustomItem1 and so on. Any slot left null in the
                // source stays null here.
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
                // This one flag governs all fourteen slots. The export cannot lock some custom
                // items and leave others open.
                IsCheckedAdminCustomItem = Convert.ToByte(instSettingsData.IsCheckedAdminCustomItem);
            }
            //アイテム利用不可
            else
            {
                // The CUSTOM_NONE text is looked up once and reused, so all fourteen slots receive
                // the same string and the converter is indexed a single time in this branch.
                var CoustomItemNone = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];
                CustomItem1 = CoustomItemNone;
                CustomItem2 = CoustomItemNone;
                CustomItem3 = CoustomItemNone;
                CustomItem4 = CoustomItemNone;
                CustomItem5 = CoustomItemNone;
                CustomItem6 = CoustomItemNone;
                CustomItem7 = CoustomItemNone;
                CustomItem8 = CoustomItemNone;
                CustomItem9 = CoustomItemNone;
                CustomItem10 = CoustomItemNone;
                CustomItem11 = CoustomItemNone;
                CustomItem12 = CoustomItemNone;
                CustomItem13 = CoustomItemNone;
                CustomItem14 = CoustomItemNone;
                // The shared custom-item flag is set to 1 after all fourteen slots are filled with
                // the none text.
                IsCheckedAdminCustomItem = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動平均プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE) == true)
            {
                // The automatic averaging count is copied unchanged under FUNCID_AUTOAVE.
                AutoAverageNum = instSettingsData.AutoAverageNum;
                IsCheckedAdminAutoAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminAutoAveNum);
            }
            //アイテム利用不可
            else
            {
                // Fallback auto average count is 1. The manual count below uses the same fallback
                // value.
                AutoAverageNum = 1;
                IsCheckedAdminAutoAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// マニュアル平均プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプション機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE) == true)
            {
                // The manual averaging count is copied unchanged under FUNCID_MANUAVE, a different
                // ID from the SMC and manual-save settings.
                ManualAverageNum = instSettingsData.ManualAverageNum;
                IsCheckedAdminManAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminManAveNum);
            }
            //アイテム利用不可
            else
            {
                // Fallback manual average count is 1, flag 1.
                ManualAverageNum = 1;
                IsCheckedAdminManAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 測定値を保存プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプール機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE) == true)
            {
                // The manual-save switch is gated by FUNCID_MANUAVE_SAVE and converted to 1 or 0.
                IsManualSave = Convert.ToByte(instSettingsData.IsManualSave);
                IsCheckedAdminIsManualSave = Convert.ToByte(instSettingsData.IsCheckedAdminIsManualSave);
            }
            //アイテム利用不可
            else
            {
                // Fallback: manual save off (0), flag 1.
                IsManualSave = Convert.ToByte(false);
                IsCheckedAdminIsManualSave = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 表示項目プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプール機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_DISPTYPE) == true)
            {
                // The eight display switches are converted to bytes one by one. The assignment
                // order differs from the declaration order, but each property is written exactly
                // once.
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
            //アイテム利用不可
            else
            {
                // The display fallback turns all eight items on (1) and sets their shared flag to
                // 1. With FUNCID_COND_DISPTYPE absent, every display item is exported as shown.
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
        /// グループ名編集プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプール機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP) == true)
            {
                // The group-name list object returned by the source is stored without copying. Any
                // change made to that same list object before serialization shows up in the
                // export.
                AllGroupNameTable = instSettingsData.AllGroupNameTable;
                IsCheckedAdminGroupName = Convert.ToByte(instSettingsData.IsCheckedAdminGroupName);
            }
            //アイテム利用不可
            else
            {
                // The fallback is a new empty list rather than null, so AllGroupNameTable is
                // non-null after this branch and holds zero names.
                AllGroupNameTable = new List<string>();
                IsCheckedAdminGroupName = Convert.ToByte(true);
            }
        }

        /// <summary>
        ///ターゲットフィルタープロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプール機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER) == true)
            {
                // The source property SelectGroupFilterTable maps to SelectedGroupForFilter. The
                // list object is stored without copying, and the filter string and flag come from
                // the same source.
                SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                TargetFilter = instSettingsData.TargetFilter;
                IsCheckedAdminTargetFilter = Convert.ToByte(instSettingsData.IsCheckedAdminTargetFilter);
            }
            //アイテム利用不可
            else
            {
                // The fallback clears the group selection with a new empty list and sets the
                // filter to the converter's text for FilterIndex.NONE.
                SelectedGroupForFilter = new List<int>();
                TargetFilter = _idResourceConverter.TargetFilterResourceTable[FilterIndex.NONE];
                IsCheckedAdminTargetFilter = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 色差判定プロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプた機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE) == true)
            {
                // The four tolerance lists are stored as returned by the source, without copying.
                // Changes to those list objects before serialization are reflected in the export.
                SCIDefaultTorerance1 = instSettingsData.SCIDefaultTorerance1;
                SCIDefaultTorerance2 = instSettingsData.SCIDefaultTorerance2;
                SCEDefaultTorerance1 = instSettingsData.SCEDefaultTorerance1;
                SCEDefaultTorerance2 = instSettingsData.SCEDefaultTorerance2;
                // One flag covers all four SCI and SCE tolerance lists.
                IsCheckedAdminTolerance = Convert.ToByte(instSettingsData.IsCheckedAdminTolerance);
            }
            //アイテム利用不可
            else
            {
                // Each call to GetDefaultToleranceForExport builds a fresh list of 42 entries. The
                // four properties therefore hold distinct lists with equal contents, and editing
                // one does not affect the others.
                SCIDefaultTorerance1 = GetDefaultToleranceForExport();
                SCIDefaultTorerance2 = GetDefaultToleranceForExport();
                SCEDefaultTorerance1 = GetDefaultToleranceForExport();
                SCEDefaultTorerance2 = GetDefaultToleranceForExport();
                IsCheckedAdminTolerance = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Parametricプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプた機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC) == true)
            {
                // Sixteen coefficients are copied by name, eight for SCI and eight for SCE. Within
                // each group the order differs from the declaration order, but every coefficient
                // is written once.
                SCIParametricCMCc = instSettingsData.SCIParametricCMCc;
                SCIParametricCMCl = instSettingsData.SCIParametricCMCl;
                SCIParametricE94c = instSettingsData.SCIParametricE94c;
                SCIParametricE94l = instSettingsData.SCIParametricE94l;
                SCIParametricE94h = instSettingsData.SCIParametricE94h;
                SCIParametricE00c = instSettingsData.SCIParametricE00c;
                SCIParametricE00h = instSettingsData.SCIParametricE00h;
                SCIParametricE00l = instSettingsData.SCIParametricE00l;

                // The SCE group mirrors the SCI group field for field, reading the SCE-prefixed
                // source properties.
                SCEParametricCMCc = instSettingsData.SCEParametricCMCc;
                SCEParametricCMCl = instSettingsData.SCEParametricCMCl;
                SCEParametricE94c = instSettingsData.SCEParametricE94c;
                SCEParametricE94l = instSettingsData.SCEParametricE94l;
                SCEParametricE94h = instSettingsData.SCEParametricE94h;
                SCEParametricE00c = instSettingsData.SCEParametricE00c;
                SCEParametricE00h = instSettingsData.SCEParametricE00h;
                SCEParametricE00l = instSettingsData.SCEParametricE00l;

                // One flag covers all sixteen Parametric coefficients.
                IsCheckedAdminParametric = Convert.ToByte(instSettingsData.IsCheckedAdminParametric);
            }
            //アイテム利用不可
            else
            {
                // The fallback sets every coefficient to 1; the int literal converts implicitly to
                // the double 1.0.
                SCIParametricCMCc = 1;
                SCIParametricCMCl = 1;
                SCIParametricE94c = 1;
                SCIParametricE94l = 1;
                SCIParametricE94h = 1;
                SCIParametricE00c = 1;
                SCIParametricE00h = 1;
                SCIParametricE00l = 1;

                // The SCE coefficients get the same 1.0 fallback as SCI, so both groups are
                // identical after this branch.
                SCEParametricCMCc = 1;
                SCEParametricCMCl = 1;
                SCEParametricE94c = 1;
                SCEParametricE94l = 1;
                SCEParametricE94h = 1;
                SCEParametricE00c = 1;
                SCEParametricE00h = 1;
                SCEParametricE00l = 1;
                // The flag is set to 1 once, after all sixteen coefficients.
                IsCheckedAdminParametric = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// アラームレベルプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプた機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL) == true)
            {
                // WarningLevel is copied unchanged, with no clamping in this class.
                WarningLevel = instSettingsData.WarningLevel;
                IsCheckedAdminWarning = Convert.ToByte(instSettingsData.IsCheckedAdminWarning);
            }
            //アイテム利用不可
            else
            {
                // The fallback 80 lies inside the 50 to 100 range stated on WarningLevel.
                WarningLevel = 80;
                IsCheckedAdminWarning = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 色差デフォルトターラーンスプロパティにセットする値を設定する。
        /// アイテム利用可→そのままのプロパティ値でアップロード
        /// アイテム利用不可→製品版の初期値とする
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL) == true)
            {
                // The default tolerance ID list is stored exactly as the source returns it, with
                // no lock flag and no copy.
                DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            //アイテム利用不可
            else
            {
                // The fallback assigns the static readonly list itself, not a copy. readonly fixes
                // only the reference, so its seven IDs can still be changed in place through
                // DefaultToreranceId, and every later instance taking this branch would see the
                // change.
                DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        /// <summary>
        /// 自動ターゲットプロパティにセットする値と値のロックを設定する。
        /// アイテム利用可→オプション機能で利用可能ならば、そのままのプロパティ値とロック状態でアップロード
        ///             →オプール機能で利用不可ならば、製品版の初期値し、ロックをかける
        /// アイテム利用不可→製品版の初期値し、ロックをかける
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET) == true)
            {
                // The auto-target switch, threshold and flag all come from the source under
                // FUNCID_AUTOTARGET.
                IsAutoTargetOn = Convert.ToByte(instSettingsData.IsAutoTargetOn);
                AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                IsCheckedAdminAutoTarget = Convert.ToByte(instSettingsData.IsCheckedAdminAutoTarget);
            }
            //アイテム利用不可
            else
            {
                // Fallback: auto target off (0).
                IsAutoTargetOn = Convert.ToByte(false);
                // The fallback threshold is 0.5f. The float suffix matches AutoTargetThreshold's
                // float type, unlike the double used for SMCThreshold.
                AutoTargetThreshold = 0.5f;
                // The auto-target flag is set to 1 alongside the off switch and the fixed
                // threshold.
                IsCheckedAdminAutoTarget = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// このクラスで定義している色差デフォルトの値を取得しエクスポートデータクラスのデフォルト色差データを取得する。
        /// </summary>
        /// <returns>エクスポートしたデフォルト色差のデータを返す。</returns>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            // Builds 42 entries in a fixed order. Each holds the converter's text for a
            // ToleranceID, two numbers and two flags. Most numeric pairs are 1.0 and -1.0, SX and
            // SY use 0.01 and -0.01, and twelve entries use 1.0 and 0.0: DE, CMC, DE94, DE00, DEH,
            // MI, DE99O, the four DSTRENGTH IDs and FMC2. The first flag is true for thirteen
            // entries (L, A, B, C, H, DE, DEH, MI, the four DSTRENGTH IDs and FMC2); the second
            // flag is true only for L, A, B, C and H.
            List<ToleranceTable> toleranceList = new List<ToleranceTable>()
            {
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L] ,1.0,-1.0,true,true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A] ,1.0,-1.0,true,true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B] ,1.0,-1.0,true,true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C] ,1.0,-1.0,true,true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H] ,1.0,-1.0,true,true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HL],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HA],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HB],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X] ,1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y] ,1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z] ,1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX],0.01,-0.01,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY],0.01,-0.01,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE] ,1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC],1.0,0.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94],1.0,0.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00],1.0,0.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_C],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_C],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_E],1.0,-1.0,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O],1.0,0.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_G],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_G],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2],1.0,0.0,true,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DL],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCRG],1.0,-1.0,false,false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCYB],1.0,-1.0,false,false)
            };
            // A new list is returned on every call, so each caller owns its list. The converter's
            // tolerance table is indexed 42 times per call, once per entry.
            return toleranceList;
        }

        /// <summary>
        /// ユーザー定義式プロパティにセットする値をを設定する。
        /// アイテム利用可→そのままのプロパティ値でアップロード
        /// アイテム利用不可→空のユーザー定義式を3件作成する
        /// </summary>
        /// <param name="capabilityofFunctionList">利用可能アイテム</param>
        /// <param name="instSettingsData">ログインしているユーザーの制限機能</param>
        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            //アイテム利用可
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU) == true)
            {
                // The user equation list is stored as the source returns it, without copying. This
                // setting has no lock flag.
                UserEquationTable = instSettingsData.UserEquationTable;
            }
            //アイテム利用不可
            else
            {
                // The fallback builds a new list of three entries instead of leaving the property
                // null or empty.
                UserEquationTable = new List<UserEquationInfo>();
                // index takes the values 0, 1 and 2, so exactly three entries are added.
                for (var index = 0; index < 3; index++)
                {
                    // index + 1 passes 1, 2 and 3 to the UserEquationInfo constructor, one value
                    // per entry, in that order.
                    UserEquationTable.Add(new UserEquationInfo(index + 1));
                }
            }
        }

        #endregion 　非公開メソッド
    }
}
