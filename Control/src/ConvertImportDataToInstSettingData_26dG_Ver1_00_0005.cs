/*
 * Converts a settings-file import object of the 26dG export type into an InstSettingsData ready to
 * be written to the instrument. The conversion casts the input to InstSettingsExportData_26dG and
 * copies most fields straight across, turning stored flags into bool. It fixes the auto-target
 * values and takes the target-filter fields from the instrument's current data rather than from
 * the file. The group table and the four default tolerance tables go through an
 * ImportDataValidator, which drops tolerance items the instrument cannot use, fills gaps from the
 * current instrument data and collects what it dropped in NotSupportedList. The caller gets that
 * list through an out parameter. ImportDataValidator also offers capability checks for UV, custom
 * items, equations, display types, illuminants, user equations and function IDs; each check either
 * returns a fallback value while recording the item, or throws on structurally invalid input.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Handles import files whose FileVersion is "1.00.0005" and whose export object is
    /// InstSettingsExportData_26dG. A new ImportDataValidator is created on each call, so
    /// NotSupportedList entries never carry over between imports.
    /// </summary>
    public class ConvertImportDataToInstSettingData_26dG_Ver1_00_0005 : IConvertImportDataToInstSettingData
    {
        private static readonly List<string> _defaultToreranceIdList = new List<string>(){"ID_TOLERANCE_DLST","ID_TOLERANCE_DSAST","ID_TOLERANCE_DSBST","ID_TOLERANCE_DCST","ID_TOLERANCE_DHST","ID_TOLERANCE_DESTSASB","ID_TOLERANCE_MI","ID_TOLERANCE_DGU"};
        /// <summary>
        /// Sets the version string once; FileVersion has no setter, so it cannot change after
        /// construction.
        /// </summary>
        public ConvertImportDataToInstSettingData_26dG_Ver1_00_0005()
        {
            FileVersion = "1.00.0005";
        }

        #region IConvertImportDataToInstSettingData メンバ
        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public string FileVersion { get; }

        /// <summary>
        /// 読み込みファイルの情報を、インストに保存するフォーマットに変換する
        /// </summary>
        /// <param name="instSettingsExportData">読み込みファイルの情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <param name="capabilityofFunctionList">端末の性能機能リスト</param>
        /// <param name="instSettingsData">現在の端末情報</param>
        /// <param name="hasUVCCoefficient">UV補正係数があるか否か</param>
        /// <returns>インストに保存するフォーマットの情報</returns>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData,
            CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string,bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            // 【IDS_AUDIT_CMM_FIX_235】追加　Ver3.01より
            InstSettingsExportData_26dG  useClassInstSettingsExportData = instSettingsExportData as InstSettingsExportData_26dG;
            // The as-cast yields null for any other IInstSettingsExportData implementation, and
            // the assertion message then names the actual runtime type. If execution goes on with
            // null, the first property read inside the try throws, and the caller sees the generic
            // read error instead.
            HathorAssert.Assert2(useClassInstSettingsExportData != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData");

            // 戻り値を作る
            InstSettingsData retInstSettingsData = new InstSettingsData();
            // 要素バリデータ
            ImportDataValidator importDataValidator = new ImportDataValidator();

            // Every exception raised in this block becomes a new Exception whose message is
            // "ID_ERROR_READSETTINGFILE", with the original not attached. That covers failed bool
            // conversions, a wrong group count, and duplicate or missing tolerance item codes from
            // the validator.
            try
            {
                // 標準情報登録
                retInstSettingsData.IsEnableAdminFunctionEnable = System.Convert.ToBoolean(useClassInstSettingsExportData.IsEnableCheckAdmin);   // 【IDS_AUDIT_CMM_FIX_235】UserTypeインポート対応
                retInstSettingsData.UserType = useClassInstSettingsExportData.UserType;                     // 【IDS_AUDIT_CMM_FIX_235】UserTypeインポート対応
                retInstSettingsData.Language = useClassInstSettingsExportData.Language;
                retInstSettingsData.DateFormat = useClassInstSettingsExportData.DateFormat;
                retInstSettingsData.Brightness = useClassInstSettingsExportData.Brightness;
                retInstSettingsData.DisplayDir = useClassInstSettingsExportData.DisplayDir;
                retInstSettingsData.Password = useClassInstSettingsExportData.Password;
                retInstSettingsData.InstMode = useClassInstSettingsExportData.InstMode;                     // 【IDS_AUDIT_CMM_FIX_235】InstModeインポート対応
                retInstSettingsData.AutoPowerOffMin = useClassInstSettingsExportData.AutoPowerOffMin;
                retInstSettingsData.CalIntervalHour = useClassInstSettingsExportData.CalIntervalHour;
                retInstSettingsData.IsAnualCalOn = System.Convert.ToBoolean(useClassInstSettingsExportData.IsAnualCalOn);
                retInstSettingsData.IsUserCalOn = System.Convert.ToBoolean(useClassInstSettingsExportData.IsUserCalOn);
                retInstSettingsData.IsZeroCalSkipOn = System.Convert.ToBoolean(useClassInstSettingsExportData.IsZeroCalSkipOn);
                retInstSettingsData.IsAutoPrint = System.Convert.ToBoolean(useClassInstSettingsExportData.IsAutoPrint);
                retInstSettingsData.IsBeepOn = System.Convert.ToBoolean(useClassInstSettingsExportData.IsBeepOn);
                retInstSettingsData.MeasMode = useClassInstSettingsExportData.MeasMode;
                // Illuminant and observer values are taken from the file without passing through
                // IsCapableToSetIllminant1 or IsCapableToSetIllminant2.
                retInstSettingsData.Illminant1 = useClassInstSettingsExportData.Illminant1;
                retInstSettingsData.Illminant2 = useClassInstSettingsExportData.Illminant2;
                retInstSettingsData.Observer1 = useClassInstSettingsExportData.Observer1;
                retInstSettingsData.Observer2 = useClassInstSettingsExportData.Observer2;
                retInstSettingsData.ColorSpace = useClassInstSettingsExportData.ColorSpace;
                retInstSettingsData.Equation = useClassInstSettingsExportData.Equation;
                retInstSettingsData.CustomItem1 = useClassInstSettingsExportData.CustomItem1;
                retInstSettingsData.CustomItem2 = useClassInstSettingsExportData.CustomItem2;
                retInstSettingsData.CustomItem3 = useClassInstSettingsExportData.CustomItem3;
                retInstSettingsData.CustomItem4 = useClassInstSettingsExportData.CustomItem4;
                retInstSettingsData.CustomItem5 = useClassInstSettingsExportData.CustomItem5;
                retInstSettingsData.CustomItem6 = useClassInstSettingsExportData.CustomItem6;
                retInstSettingsData.CustomItem7 = useClassInstSettingsExportData.CustomItem7;
                retInstSettingsData.CustomItem8 = useClassInstSettingsExportData.CustomItem8;
                retInstSettingsData.CustomItem9 = useClassInstSettingsExportData.CustomItem9;
                retInstSettingsData.CustomItem10 = useClassInstSettingsExportData.CustomItem10;
                retInstSettingsData.CustomItem11 = useClassInstSettingsExportData.CustomItem11;
                retInstSettingsData.CustomItem12 = useClassInstSettingsExportData.CustomItem12;
                retInstSettingsData.CustomItem13 = useClassInstSettingsExportData.CustomItem13;
                retInstSettingsData.CustomItem14 = useClassInstSettingsExportData.CustomItem14;
                retInstSettingsData.AutoAverageNum = useClassInstSettingsExportData.AutoAverageNum;
                retInstSettingsData.ManualAverageNum = useClassInstSettingsExportData.ManualAverageNum;
                // UV and SpecComp are copied directly; the hasUVCCoefficient argument is not
                // consulted on this path.
                retInstSettingsData.UV = useClassInstSettingsExportData.UV;
                retInstSettingsData.SpecComp = useClassInstSettingsExportData.SpecComp;
                retInstSettingsData.IsSMCMode = System.Convert.ToBoolean(useClassInstSettingsExportData.IsSMCMode);
                retInstSettingsData.SMCNum = useClassInstSettingsExportData.SMCNum;
                retInstSettingsData.SMCThreshold = useClassInstSettingsExportData.SMCThreshold;
                retInstSettingsData.IsManualSave = System.Convert.ToBoolean(useClassInstSettingsExportData.IsManualSave);
                retInstSettingsData.IsDisplayAbs = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayAbs);
                retInstSettingsData.IsDisplayAbsGraph = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayAbsGraph);
                retInstSettingsData.IsDisplayDif = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayDif);
                retInstSettingsData.IsDisplayDifGraph = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayDifGraph);
                retInstSettingsData.IsDisplayAbsDif = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayAbsDif);
                retInstSettingsData.IsDisplayCustom = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayCustom);
                retInstSettingsData.IsDisplayPassFail = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplayPassFail);
                retInstSettingsData.IsDisplaySpecGraph = System.Convert.ToBoolean(useClassInstSettingsExportData.IsDisplaySpecGraph);
                // Auto target is switched off and its threshold set to 0.5 whatever the file
                // holds, so imported files cannot carry these two values.
                retInstSettingsData.IsAutoTargetOn = false;
                retInstSettingsData.AutoTargetThreshold = (float)0.5;
                // 【IDS_AUDIT_CMM_FIX_Ver3.03FIX2】
                importDataValidator.CheckGroupCount(useClassInstSettingsExportData.AllGroupNameTable);
                retInstSettingsData.AllGroupNameTable = useClassInstSettingsExportData.AllGroupNameTable;
                // Each of the four tolerance tables is rebuilt in the order of the instrument's
                // capability tolerance list. Entries come from the file when present and otherwise
                // from the same table in the current instrument data. All four calls share one
                // validator, so unsupported codes from every table collect in a single
                // NotSupportedList.
                retInstSettingsData.SCIDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(useClassInstSettingsExportData.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                retInstSettingsData.SCIDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(useClassInstSettingsExportData.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                retInstSettingsData.SCEDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(useClassInstSettingsExportData.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                retInstSettingsData.SCEDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(useClassInstSettingsExportData.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // The parametric coefficients for both SCI and SCE are copied unchanged from the
                // file.
                retInstSettingsData.SCIParametricCMCc = useClassInstSettingsExportData.SCIParametricCMCc;
                retInstSettingsData.SCIParametricCMCl = useClassInstSettingsExportData.SCIParametricCMCl;
                retInstSettingsData.SCIParametricE94c = useClassInstSettingsExportData.SCIParametricE94c;
                retInstSettingsData.SCIParametricE94l = useClassInstSettingsExportData.SCIParametricE94l;
                retInstSettingsData.SCIParametricE94h = useClassInstSettingsExportData.SCIParametricE94h;
                retInstSettingsData.SCIParametricE00c = useClassInstSettingsExportData.SCIParametricE00c;
                retInstSettingsData.SCIParametricE00l = useClassInstSettingsExportData.SCIParametricE00l;
                retInstSettingsData.SCIParametricE00h = useClassInstSettingsExportData.SCIParametricE00h;
                retInstSettingsData.SCEParametricCMCc = useClassInstSettingsExportData.SCEParametricCMCc;
                retInstSettingsData.SCEParametricCMCl = useClassInstSettingsExportData.SCEParametricCMCl;
                retInstSettingsData.SCEParametricE94c = useClassInstSettingsExportData.SCEParametricE94c;
                retInstSettingsData.SCEParametricE94l = useClassInstSettingsExportData.SCEParametricE94l;
                retInstSettingsData.SCEParametricE94h = useClassInstSettingsExportData.SCEParametricE94h;
                retInstSettingsData.SCEParametricE00c = useClassInstSettingsExportData.SCEParametricE00c;
                retInstSettingsData.SCEParametricE00l = useClassInstSettingsExportData.SCEParametricE00l;
                retInstSettingsData.SCEParametricE00h = useClassInstSettingsExportData.SCEParametricE00h;
                retInstSettingsData.WarningLevel = useClassInstSettingsExportData.WarningLevel;
                retInstSettingsData.IsCheckedAdminMeasMode = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminMeasMode);
                retInstSettingsData.IsCheckedAdminSpecComp = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminSpecComp);
                retInstSettingsData.IsCheckedAdminUV = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminUV);
                retInstSettingsData.IsCheckedAdminAutoAveNum = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminAutoAveNum);
                retInstSettingsData.IsCheckedAdminManAveNum = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminManAveNum);
                retInstSettingsData.IsCheckedAdminIsManualSave = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminIsManualSave);
                retInstSettingsData.IsCheckedAdminSMC = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminSMC);
                retInstSettingsData.IsCheckedAdminObsIllmi1 = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminObsIllmi1);
                retInstSettingsData.IsCheckedAdminObsIllmi2 = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminObsIllmi2);
                retInstSettingsData.IsCheckedAdminColorSpace = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminColorSpace);
                retInstSettingsData.IsCheckedAdminEquation = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminEquation);
                retInstSettingsData.IsCheckedAdminDisplayItems = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminDisplayItems);
                retInstSettingsData.IsCheckedAdminCustomItem = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminCustomItem);
                retInstSettingsData.IsCheckedAdminTolerance = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminTolerance);
                retInstSettingsData.IsCheckedAdminWarning = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminWarning);
                retInstSettingsData.IsCheckedAdminParametric = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminParametric);
                retInstSettingsData.IsCheckedAdminGroupName = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminGroupName);
                retInstSettingsData.IsCheckedAdminUserCal = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminUserCal);
                retInstSettingsData.IsCheckedAdminAnualCal = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminAnualCal);
                retInstSettingsData.IsCheckedAdminAutoPowerOff = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminAutoPowerOff);
                retInstSettingsData.IsCheckedAdminCalInterval = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminCalInterval);
                retInstSettingsData.IsCheckedAdminZeroCalSkip = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminZeroCalSkip);
                retInstSettingsData.IsCheckedAdminAutoPrint = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminAutoPrint);
                retInstSettingsData.IsCheckedAdminBeep = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminBeep);
                retInstSettingsData.IsCheckedAdminBrightness = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminBrightness);
                retInstSettingsData.IsCheckedAdminDisplayDir = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminDisplayDir);
                retInstSettingsData.IsCheckedAdminDate = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminDate);
                retInstSettingsData.IsCheckedAdminDateFormat = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminDateFormat);
                retInstSettingsData.IsCheckedAdminLanguage = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminLanguage);
                retInstSettingsData.IsCheckedAdminUserType = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminUserType);    // 【IDS_AUDIT_CMM_FIX_235】UserTypeインポート対応
                retInstSettingsData.IsCheckedAdminInstMode = System.Convert.ToBoolean(useClassInstSettingsExportData.IsCheckedAdminInstMode);    // 【IDS_AUDIT_CMM_FIX_235】InstModeインポート対応
                // The target filter, the group filter table and the target-protect settings are
                // taken from the current instrument data, so an import leaves them as they were on
                // the device.
                retInstSettingsData.TargetFilter = instSettingsData.TargetFilter;
                retInstSettingsData.SelectGroupFilterTable = instSettingsData.SelectGroupFilterTable;
                retInstSettingsData.IsTargetProtectOn = instSettingsData.IsTargetProtectOn;
                retInstSettingsData.IsCheckedAdminTargetProtect = instSettingsData.IsCheckedAdminTargetProtect;
                retInstSettingsData.IsCheckedAdminTargetFilter = instSettingsData.IsCheckedAdminTargetFilter;
                // Ver3.02 インポート
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    retInstSettingsData.DefaultToreranceId = _defaultToreranceIdList;
                }
                // 管理者ロック＝オンなら、自動不可固定
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    retInstSettingsData.IsCheckedAdminAutoTarget = false;
                }
            }
            catch
            {
                // Callers get one fixed message string for every failure in the block above, so a
                // group-count error and a missing tolerance code cannot be told apart here.
                throw new System.Exception("ID_ERROR_READSETTINGFILE");
            }

            // The out parameter is set only on the success path. When the method throws, callers
            // receive no not-supported list.
            outerNotSupportedList = importDataValidator.NotSupportedList;

            // The returned object is new; instSettingsData is read for fallbacks but not modified
            // here.
            return retInstSettingsData;
        }
        #endregion
    }

    /// <summary>
    /// Validates imported values against the instrument's capability tables and collects
    /// unsupported items. Structural errors throw an Exception with an ID string as its message.
    /// Capability mismatches are recorded in NotSupportedList, and the method returns false, a
    /// cleared value or a fallback entry.
    /// </summary>
    internal class ImportDataValidator
    {
        #region プロパティ
        /// <summary>
        /// 機器非対応リスト
        /// </summary>
        public Dictionary<string, string> NotSupportedList { get; private set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 読み込みエクスポートデータ用バリデータのコンストラクタ
        /// </summary>
        public ImportDataValidator()
        {
            // 機器非対応リスト初期化
            NotSupportedList = new Dictionary<string, string>();
        }
        #endregion

        #region パブリックメソッド【IDS_AUDIT_CMM_FIX_Ver3.03FIX2】【IDS_AUDIT_CMM_FIX_Ver3.08】張替
        /// <summary>
        /// グループ数チェック
        /// </summary>
        /// <param name="allGroupNameTable_ExportData">読み込みエクスポート情報のグループテーブル</param>
        public void CheckGroupCount(List<string> allGroupNameTable_ExportData)
        {
            // Example: 0 names passes, 50 names passes, and 49 or 51 names throws. A null list
            // throws NullReferenceException on the Count read.
            if (allGroupNameTable_ExportData.Count > 0 && allGroupNameTable_ExportData.Count != 50)
            {
                throw new System.Exception("ID_ERROR_READSETTINGFILE");
            }
        }

        /// <summary>
        /// フィルターしたグループの数の検証
        /// </summary>
        /// <param name="selectedGroupForFilter_ExportData"></param>
        public void CheckSelectGroupFilterCount(List<int> selectedGroupForFilter_ExportData)
        {
            // Same rule as the group check, with a required count of 5: an empty list passes, and
            // 5 entries pass.
            if (selectedGroupForFilter_ExportData.Count > 0 && selectedGroupForFilter_ExportData.Count != 5)
            {
                // エラー発生
                throw new System.Exception("ID_ERROR_READSETTINGFILE");
            }
        }

        /// <summary>
        /// 公差名称バリデータ
        /// </summary>
        /// <param name="filedata">読み込みファイルの公差名名称情報</param>
        /// <param name="instData">既存の公差情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <returns>ファイル情報の中で、端末が対応しているもののみで作る公差情報</returns>
        public List<ToleranceTable> ValidateToleranceCapability(List<ToleranceTable> filedata, List<ToleranceTable> instdata, CapabilityofSettingItemList capabilityofSettingItemList, IDResourceConverter iDResourceConverter)
        {
            // 戻り値初期化
            List<ToleranceTable> retToleranceTable = new List<ToleranceTable>();
            // ファイル情報の作成
            Dictionary<string, ToleranceTable> _filedata = new Dictionary<string, ToleranceTable>();
            // Dictionary.Add throws ArgumentException if two file entries share an ItemCode, and
            // ArgumentNullException if an ItemCode is null. Inside the conversion, both become the
            // read-file error.
            foreach (ToleranceTable toleranceTable in filedata)
            {
                _filedata.Add(toleranceTable.ItemCode, toleranceTable);
            }
            // インスト情報の作成（↑表に反映しない公差が登録されていない場合があるのでチェック用に残しておく）
            Dictionary<string, ToleranceTable> _instdata = new Dictionary<string, ToleranceTable>();
            // The current instrument entries are indexed the same way. They supply any code the
            // instrument supports that the file does not contain, and duplicate codes throw here
            // as well.
            foreach (ToleranceTable toleranceTable in instdata)
            {
                _instdata.Add(toleranceTable.ItemCode, toleranceTable);
            }

            Dictionary<string, ToleranceTable> culDictionaryData = new Dictionary<string, ToleranceTable>();
            culDictionaryData = _filedata;
            // The result follows the order of the capability list, not the order in the file. If
            // the capability list repeats a code, the second lookup misses _filedata, because the
            // code was already removed, and falls back to _instdata.
            foreach (string tempToleranceTableItemCode in capabilityofSettingItemList.ToleranceTable)
            {
                if (_filedata.ContainsKey(tempToleranceTableItemCode))
                {
                    retToleranceTable.Add(_filedata[tempToleranceTableItemCode]);
                }
                else
                {
                    // A code in the capability list that is missing from both the file and the
                    // current instrument data makes the indexer throw KeyNotFoundException.
                    retToleranceTable.Add(_instdata[tempToleranceTableItemCode]);
                }
                culDictionaryData.Remove(tempToleranceTableItemCode);
            }
            // Example: file {A, B, X}, capability [A, B, C], instrument {A, B, C}. The result is
            // [file A, file B, instrument C], and X is recorded as not supported.
            foreach (KeyValuePair<string, ToleranceTable> temp in culDictionaryData)
            {
                // The indexer is used rather than Add, so the same unsupported code appearing in
                // several of the four tolerance tables overwrites its entry instead of throwing.
                NotSupportedList[temp.Key] = iDResourceConverter.FunctionTable[FunctionID.FUNCID_DATA_TOLERANCE];
            }
            return retToleranceTable;

        }

        /// <summary>
        /// UVCモードが設定できるかどうか
        /// </summary>
        /// <param name="uvFiledata">読み込みファイルのUVCモード情報</param>
        /// <param name="scieFiledata">読み込みファイルの測定モードデータ</param>
        /// <param name="capabilityofFunctionList">端末の性能機能リスト</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <param name="hasUVCCoefficient">UV補正係数があるか否か</param>
        /// <param name="iDResourceConverter">文字列変換</param>
        /// <returns>UVCモードが設定できるかどうか</returns>
        public bool IsCapableToSetUVCondition(string uvFiledata, string scieFiledata, List<FunctionID> capabilityofFunctionList, CapabilityofSettingItemList capabilityofSettingItemList, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter)
        {
            // Without FUNCID_UV the method returns false and records nothing, so a device with no
            // UV function produces no not-supported entry.
            if (!capabilityofFunctionList.Contains(FunctionID.FUNCID_UV)) // UV条件自体ができない
                return false;
            // A UV mode outside the device's MeasCondUvTable is recorded under the mode string.
            // Add throws if the same key was recorded earlier on this validator.
            if (!capabilityofSettingItemList.MeasCondUvTable.Contains(uvFiledata))            // UVは保有しているがUVモードは対応していない
            {
                NotSupportedList.Add(uvFiledata, iDResourceConverter.FunctionTable[FunctionID.FUNCID_UV]);
                return false;
            }
            // The coefficient lookup runs only when the mode equals the UVModeSecondSingleUV
            // resource string, because && short-circuits. It then needs scieFiledata to be a key
            // of hasUVCCoefficient, otherwise the indexer throws KeyNotFoundException.
            if (uvFiledata == iDResourceConverter.MeasCondUvResourceTable[Dradevio.MeasCondUv.UVModeSecondSingleUV] && !hasUVCCoefficient[scieFiledata])      // UVCは保有しているが、UVC補正係数が未登録である
            {
                // Recorded under the fixed key "NoUVCCoef" rather than the mode, so a second such
                // failure on the same validator throws from Add.
                NotSupportedList.Add("NoUVCCoef",iDResourceConverter.FunctionTable[FunctionID.FUNCID_UV]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定条件が設定できるかどうか
        /// </summary>
        /// <param name="filedata">読み込みファイルの指定条件情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <returns>指定条件が設定できるかどうか</returns>
        public bool IsCapableToSetCustomItem(string filedata, CapabilityofSettingItemList capabilityofSettingItemList, IDResourceConverter iDResourceConverter)
        {
            // A custom item in the device's CustomItemTable passes. Anything else is recorded
            // once, because the ContainsKey guard lets repeated unsupported items skip the Add.
            if (capabilityofSettingItemList.CustomItemTable.Contains(filedata)) // 指定条件
                return true;
            if (!NotSupportedList.ContainsKey(filedata))
            {
                NotSupportedList.Add(filedata, iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_CUSTOM]);
            }
            return false;
        }

        /// <summary>
        /// 濃度計算式が設定できるかどうか
        /// </summary>
        /// <param name="equation">読み込みファイルの濃度計算式情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <returns>濃度計算式が設定できるかどうか</returns>
        public bool IsCapableToSetEquation(string equation, CapabilityofSettingItemList capabilityofSettingItemList, IDResourceConverter iDResourceConverter)
        {
            // An equation outside EquationTable is recorded under its own string with unguarded
            // Add, so checking the same unsupported equation twice throws.
            if (!capabilityofSettingItemList.EquationTable.Contains(equation)) // 濃度計算式
            {
                NotSupportedList.Add(equation, iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_EQUATION]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定条件で設定できない場合は0に戻す
        /// </summary>
        /// <param name="value">保有状況</param>
        /// <param name="displayType">保有状況</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <returns>HWに設定できないものはfalseに戻す</returns>
        public bool ConvertDisplayType(byte value, string displayType, CapabilityofSettingItemList capabilityofSettingItemList, IDResourceConverter iDResourceConverter)
        {
            // A byte of 0 gives false and anything nonzero gives true. The non-short-circuit &
            // evaluates both sides, but the condition is the same as with &&.
            bool returnValue = System.Convert.ToBoolean(value);
            // A display type is recorded only when it was switched on and the device lacks it.
            // Example: value 1 with an unsupported type returns false and adds an entry; value 0
            // returns false and adds nothing.
            if (!capabilityofSettingItemList.DisplayTypeTable.Contains(displayType) & returnValue)
            {
                NotSupportedList.Add(displayType, iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_DISPTYPE]);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// 観察光源1が設定できるかどうか
        /// </summary>
        /// <param name="illminant1">読み込みファイルの観察光源1情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <returns>観察光源1が設定できるかどうか</returns>
        public bool IsCapableToSetIllminant1(string illminant1, CapabilityofSettingItemList capabilityofSettingItemList, IDResourceConverter iDResourceConverter)
        {
            // Illuminant 1 uses unguarded Add, so a repeated unsupported value on one validator
            // throws.
            if (!capabilityofSettingItemList.Illuminant1Table.Contains(illminant1))
            {
                NotSupportedList.Add(illminant1, iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_OBSILL1]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 観察光源2が設定できるかどうか
        /// </summary>
        /// <param name="illminant2">読み込みファイルの観察光源2情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <returns>観察光源2が設定できるかどうか</returns>
        public bool IsCapableToSetIllminant2(string illminant2, CapabilityofSettingItemList capabilityofSettingItemList, IDResourceConverter iDResourceConverter)
        {
            // Illuminant 2 guards with ContainsKey, so it tolerates the same value already
            // recorded, for example by an earlier Illuminant 1 check with that value.
            if (!capabilityofSettingItemList.Illuminant2Table.Contains(illminant2))
            {
                if (!NotSupportedList.ContainsKey(illminant2))
                {
                    NotSupportedList.Add(illminant2, iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_OBSILL2]);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        ///ユーザー式自体も含めてできるかどうか
        /// </summary>
        /// <param name="fileUserEquationTable">読み込みファイルのユーザー式情報</param>
        /// <param name="capabilityofSettingItemList">端末の性能表</param>
        /// <param name="capabilityofFunctionList">端末の性能機能リスト</param>
        /// <param name="iDResourceConverter">文字列変換</param>
        /// <returns>ユーザー式自体が設定できるかどうか</returns>
        public List<UserEquationInfo> ValidateUserEquation(List<UserEquationInfo> fileUserEquationTable, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, IDResourceConverter iDResourceConverter)
        {
            // 戻り値初期化
            List<UserEquationInfo> retUserEquationTable = new List<UserEquationInfo>();

            // バリデータ
            UserEquationValidator userEquationValidator = new UserEquationValidator();

            // Three branches follow from the function list. With name support, the entries are
            // validated and rewritten in place. With equation support only, new numbered entries
            // carry just the formula and class. With neither, the file is ignored and three empty
            // entries are returned.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU_NAME))     // ユーザー式のユーザー式名称ができる&ユーザー式自体もできる場合
            {
                // ユーザー式情報
                foreach (UserEquationInfo temp in fileUserEquationTable)
                {
                    // ヌル判定
                    if (IsAllUserEquationDataBlank(temp))
                    {
                        // 名称も式も空の場合はスルー
                        continue;
                    }
                    // ユーザー式名称
                    if (!userEquationValidator.ValidateUserEquationName(temp.FormulaName))
                    {
                        // エラー発生
                        throw new System.Exception("ID_ERROR_USEREQUATION_NAME");
                    }
                    // ユーザー式クラス名称
                    if (!string.IsNullOrEmpty(temp.UserClassName) || !string.IsNullOrEmpty(temp.UserClass))
                    {
                        // The class name is checked whenever either the class name or the class
                        // text is non-empty. Example: a class text with an empty class name still
                        // goes through ValidateUserClassName.
                        if (!userEquationValidator.ValidateUserClassName(temp.UserClassName))
                        {
                            // エラー発生
                            throw new System.Exception("ID_ERROR_USEREQUATION_NAME");
                        }
                    }
                    // ユーザー式
                    string validatedTempFormula;
                    List<string> userEquationTable = capabilityofSettingItemList.UserEquationItemTable;
                    // A formula the device cannot accept is cleared together with its class, and
                    // the entry stays in the list. One shared "NotSupportedUserEquation" key is
                    // recorded however many formulas fail.
                    if (!userEquationValidator.ValidateUserEquation(userEquationTable, temp, out validatedTempFormula, true))
                    {
                        temp.Formula = string.Empty;
                        temp.UserClass = string.Empty;
                        if (!NotSupportedList.ContainsKey("NotSupportedUserEquation"))
                        {
                            NotSupportedList.Add("NotSupportedUserEquation", iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_USEREQU]);
                        }                        
                    }
                    else
                    {
                        // The validated formula replaces the file's text before ValidateUserClass
                        // runs, so the class check sees the validated formula. A class failure
                        // throws instead of clearing, unlike a formula failure.
                        temp.Formula = validatedTempFormula;
                        // 代入文とユーザクラス名が正しいか再帰的にチェックし、ユーザ名順に返却する
                        string validatedTempUserClass;
                        if (!userEquationValidator.ValidateUserClass(temp, out validatedTempUserClass))
                        {
                            // エラー発生
                            throw new System.Exception("ID_ERROR_USEREQUATION");
                        }
                        temp.UserClass = validatedTempUserClass;
                    }
                }
                // The caller's list object is returned with its entries modified, including blank
                // entries, which were skipped but not removed.
                retUserEquationTable = fileUserEquationTable;
            }
            else if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))     // ユーザー式のユーザー式名称ができないが、ユーザー式自体はできる場合
            {
                // Entries are renumbered by position (i + 1), and formula names and class names
                // are not carried into the result. The input entries are still modified in place
                // along the way.
                for (int i = 0; i < fileUserEquationTable.Count; ++i)
                {
                    // ヌル判定
                    if (IsAllUserEquationDataBlank(fileUserEquationTable[i]))
                    {
                        // 名称も式も空の場合はスルー
                        retUserEquationTable.Add(new UserEquationInfo(i + 1));
                        // Example: three file entries with the second blank give [1: validated
                        // formula, 2: empty, 3: validated formula]; a blank entry still takes up
                        // its slot number.
                        continue;
                    }
                    // ユーザー式
                    string validatedFormula;
                    List<string> userEquationTable = capabilityofSettingItemList.UserEquationItemTable;
                    if (!userEquationValidator.ValidateUserEquation(userEquationTable, fileUserEquationTable[i], out validatedFormula, true))

                    {
                        fileUserEquationTable[i].Formula = string.Empty;
                        fileUserEquationTable[i].UserClass = string.Empty;
                        if (!NotSupportedList.ContainsKey("NotSupportedUserEquation"))
                        {
                            NotSupportedList.Add("NotSupportedUserEquation", iDResourceConverter.FunctionTable[FunctionID.FUNCID_COND_USEREQU]);
                        }                        
                    }
                    else
                    {
                        fileUserEquationTable[i].Formula = validatedFormula;
                        // 代入文とユーザクラス名が正しいか再帰的にチェックし、ユーザ名順に返却する
                        string validatedUserClass;
                        if (!userEquationValidator.ValidateUserClass(fileUserEquationTable[i], out validatedUserClass))
                        {
                            // エラー発生
                            throw new System.Exception("ID_ERROR_USEREQUATION");
                        }
                        fileUserEquationTable[i].UserClass = validatedUserClass;
                    }
                    retUserEquationTable.Add(new UserEquationInfo(i + 1, fileUserEquationTable[i].Formula, fileUserEquationTable[i].UserClass));
                }
            }
            else    // 新規インストレベルのデフォルト
            {
                // Three empty entries numbered 1 to 3, whatever the file holds and however many
                // entries it has.
                for (int i = 0; i < 3; ++i)
                {
                    retUserEquationTable.Add(new UserEquationInfo(i + 1));
                }
            }
            return retUserEquationTable;
        }

        /// <summary>
        /// ユーザー式が空かどうか判定
        /// </summary>
        /// <param name="userEquationInfo"></param>
        /// <returns></returns>
        private bool IsAllUserEquationDataBlank(UserEquationInfo userEquationInfo)
        {
            // An entry counts as blank only when all four fields are null or empty. A lone class
            // name or class text makes it non-blank, and validation then runs on it.
            return (string.IsNullOrEmpty(userEquationInfo.FormulaName) && string.IsNullOrEmpty(userEquationInfo.Formula) && string.IsNullOrEmpty(userEquationInfo.UserClassName) && string.IsNullOrEmpty(userEquationInfo.UserClass));
        }

        /// <summary>
        /// 設定できる場合はtrue
        /// </summary>
        /// <param name="iD">IDごとの文字列</param>
        /// <param name="capabilityofFunctionList">端末の性能機能リスト</param>
        /// <param name="iDResourceConverter"></param>
        /// <returns></returns>
        public bool IsCapableToSetSettings(FunctionID iD, List<FunctionID> capabilityofFunctionList, IDResourceConverter iDResourceConverter)
        {
            // An ID in the function list passes without recording anything.
            if (capabilityofFunctionList.Contains(iD))
            {
                return true;
            }
            // The key is the ID's FunctionTable text and the value its ImportItemTable text. Add
            // throws if the same unsupported ID is checked twice on one validator.
            NotSupportedList.Add(iDResourceConverter.FunctionTable[iD], iDResourceConverter.ImportItemTable[iD]);
            return false;
        }
    }
    #endregion
}
