using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// CM5 機器設定変更管理データ
    /// </summary>
    public class CM5InstSettingsDataModifies
    {
        #region Constructor

        /// <summary>
        /// CM5 機器設定変更管理データ
        /// </summary>
        public CM5InstSettingsDataModifies()
        {
            // Tolerance flags are keyed by name, so a key that was never added reads as absent
            // rather than false; callers adding or looking up keys must use the same name string
            // on both sides.
            IsModifiedDefaultTolerance = new Dictionary<string, bool>();
            // Starts empty, so nothing is reported as changed for any user index until the caller
            // adds one entry per user index it tracks.
            IsModifiedUserIndexDataList = new List<CM5ModifiedUserIndexData>();
        }

        #endregion

        #region Data

        /// <summary>
        /// 言語変更フラグ
        /// </summary>
        public bool IsModifiedLanguage { get; set; }

        /// <summary>
        /// 日時フォーマット変更フラグ
        /// </summary>
        public bool IsModifiedDateFormat { get; set; }

        /// <summary>
        /// 日時変更フラグ
        /// </summary>
        public bool IsModifiedDateAndTime { get; set; }

        /// <summary>
        /// Apply PC Date 変更フラグ
        /// </summary>
        public bool IsModifiedIsApplyPCDate { get; set; }

        /// <summary>
        /// 明るさ変更フラグ
        /// </summary>
        public bool IsModifiedBrightness { get; set; }

        /// <summary>
        /// USBメモリファイル形式変更フラグ
        /// </summary>
        public bool IsModifiedUsbMemoryFileFormat { get; set; }

        /// <summary>
        /// 測定結果の自動印刷変更フラグ
        /// </summary>
        public bool IsModifiedIsAutoPrintOn { get; set; }

        /// <summary>
        /// プリンター機種で設定するボーレートに関する変更フラグ
        /// </summary>
        public bool IsModifiedBaudrate { get; set; }

        /// <summary>
        /// シンプルウィンドウ変更フラグ
        /// </summary>
        public bool IsModifiedIsSimpleWizardScreenOn { get; set; }

        /// <summary>
        /// 校正ガイド表示変更フラグ
        /// </summary>
        public bool IsModifiedIsAutoWhiteCalibrationOn { get; set; }

        /// <summary>
        /// 定期キャリブレーションに関する変更フラグ
        /// </summary>
        public bool IsModifiedIsPeriodicMessageOn { get; set; }

        /// <summary>
        /// keySetting[2]変更フラグ（measurement機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingMeasurement { get; set; }

        /// <summary>
        /// keySetting[4]変更フラグ（print機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingPrint { get; set; }

        /// <summary>
        /// keySetting[8]変更フラグ（キャリブレーション機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingCalibration { get; set; }

        /// <summary>
        /// keySetting[16]変更フラグ（target/sample機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingTargetSample { get; set; }

        /// <summary>
        /// keySetting[32]変更フラグ（detail/list機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingDetailList { get; set; }

        /// <summary>
        /// keySetting[64]変更フラグ（menu機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingMenu { get; set; }

        /// <summary>
        /// keySetting[128]変更フラグ（カーソル上下に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingCursor { get; set; }

        /// <summary>
        /// keySetting[256]変更フラグ（enter/edit機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingEnterEdit { get; set; }

        /// <summary>
        /// keySetting[512]変更フラグ（戻る機能に対するループ設定）
        /// </summary>
        public bool IsModifiedIsKeySettingBack { get; set; }

        /// <summary>
        /// ターゲット自動認識変更フラグ
        /// </summary>
        public bool IsModifiedIsAutoTargetOn { get; set; }

        /// <summary>
        /// ターゲット保護変更フラグ
        /// </summary>
        public bool IsModifiedIsTargetProtectOn { get; set; }

        /// <summary>
        /// 測定タイプ変更フラグ
        /// </summary>
        public bool IsModifiedMeasurementType { get; set; }

        /// <summary>
        /// 測定エリア変更フラグ
        /// </summary>
        public bool IsModifiedMeasurementArea { get; set; }

        /// <summary>
        /// 正反射成分除去フラグ
        /// </summary>
        public bool IsModifiedSpecularComponent { get; set; }

        /// <summary>
        /// シャッター開閉設定変更フラグ
        /// </summary>
        public bool IsModifiedShutterSetatus { get; set; }

        /// <summary>
        /// 校正モード変更フラグ
        /// </summary>
        public bool IsModifiedCalibrationMode { get; set; }

        /// <summary>
        /// 本測定間隔（秒）変更フラグ
        /// </summary>
        public bool IsModifiedMeasurementAutoAverage { get; set; }

        /// <summary>
        /// 動作回数変更フラグ
        /// </summary>
        public bool IsModifiedMeasurementManualAverage { get; set; }

        /// <summary>
        /// 測定条件設定（Observer）フラグ
        /// </summary>
        public bool IsModifiedObserver { get; set; }

        /// <summary>
        /// 測定条件設定（Illuminant1）変更フラグ
        /// </summary>
        public bool IsModifiedIlluminant1 { get; set; }

        /// <summary>
        /// 測定条件設定（Illuminant2）変更フラグ
        /// </summary>
        public bool IsModifiedIlluminant2 { get; set; }

        /// <summary>
        /// 測定条件設定（ColorSpace）変更フラグ
        /// </summary>
        public bool IsModifiedColorSpace { get; set; }

        /// <summary>
        /// 測定条件設定（Equation）変更フラグ
        /// </summary>
        public bool IsModifiedEquation { get; set; }

        /// <summary>
        /// 測定条件設定（ColorIndex）フラグ
        /// </summary>
        public bool IsModifiedColorIndex { get; set; }

        /// <summary>
        /// 測定条件設定（HueMode）フラグ
        /// </summary>
        public bool IsModifiedHueMode { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricCMCl）変更フラグ
        /// </summary>
        public bool IsModifiedParametricCMCl { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricCMCc）変更フラグ
        /// </summary>
        public bool IsModifiedParametricCMCc { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricE94l）変更フラグ
        /// </summary>
        public bool IsModifiedParametricE94l { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricE94c）変更フラグ
        /// </summary>
        public bool IsModifiedParametricE94c { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricE94h）変更フラグ
        /// </summary>
        public bool IsModifiedParametricE94h { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricE00l）変更フラグ
        /// </summary>
        public bool IsModifiedParametricE00l { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricE00c）変更フラグ
        /// </summary>
        public bool IsModifiedParametricE00c { get; set; }

        /// <summary>
        /// 測定条件設定（ParametricE00h）変更フラグ
        /// </summary>
        public bool IsModifiedParametricE00h { get; set; }

        /// <summary>
        /// 測定条件設定（CustomizeColorSpace）の表示/非表示フラグ
        /// </summary>
        public bool IsModifiedIsCustomDataDisplay { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem1 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem2 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem3 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem4 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem5 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem6 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem7 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem8 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomColorSpaceItem9 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomDataSettingItem1 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomDataSettingItem2 { get; set; }

        /// <summary>
        /// CustomDataDisplayの表示／非表示が変更された時に表示される項目
        /// CustomizeColorSpace
        /// CustomDataSettingItem_1
        /// CustomDataSettingItem_2
        /// CustomDataSettingItem_3
        /// </summary>
        public bool IsModifiedCustomDataSettingItem3 { get; set; }

        /// <summary>
        /// スペクトルデータ表示する波長（Target/Sample文字表示）
        /// </summary>
        public bool IsModifiedIsSpectralWavelengthDataTarget { get; set; }

        /// <summary>
        /// スペクトルデータ表示
        /// </summary>
        public bool IsModifiedSpectralDataDisplay { get; set; }

        /// <summary>
        /// スペクトルデータ表示する波長
        /// </summary>
        public bool IsModifiedSpectralWavelength1 { get; set; }

        /// <summary>
        /// スペクトルデータ表示する波長
        /// </summary>
        public bool IsModifiedSpectralWavelength2 { get; set; }

        /// <summary>
        /// スペクトルデータ表示する波長
        /// </summary>
        public bool IsModifiedSpectralWavelength3 { get; set; }

        /// <summary>
        /// 色の評価を使うかどうか
        /// </summary>
        public bool IsModifiedIsColorAssesment { get; set; }

        /// <summary>
        /// デフォルト値：許容差サンプル名称取得変更管理用データリスト
        /// </summary>
        public IDictionary<string, bool> IsModifiedDefaultTolerance { get; set; }

        /// <summary>
        /// USER1～3：ユーザー定義の色指標変更管理用データリスト
        /// </summary>
        public IList<CM5ModifiedUserIndexData> IsModifiedUserIndexDataList { get; set; }

        #endregion
    }
}
