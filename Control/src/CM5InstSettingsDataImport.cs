/*
 * Reads a binary .cnd instrument settings file into an export-data object, registers the
 * user-index names it carries in the caller's ID resource tables, and hands the result to the
 * injected converter to merge into a settings object. A second path builds a difference object
 * between two settings objects by reflection, so that each field's modified flag carries forward.
 * The two paths share _hasPropertyList: each file read resets it and then marks which optional
 * trailing fields that file held. The difference pass then takes the secondary value for every
 * tracked field the last file lacked, so it should run after the import it belongs to, on the same
 * instance. Private helpers adjust tolerance defaults, parse user class formulas and cut raw
 * strings along the way.
 */
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.XPath;

namespace Control
{
    /// <summary>
    /// CM-5 インスツルメント設定 ファイルインポートクラス
    /// </summary>
    public class CM5InstSettingsDataImport
    {
        /// <summary>
        /// Serves as a tolerance item code passed to SetDefaultToleranceData and also as a key of
        /// _hasPropertyList. IsSameToleranceTable looks that flag up by item code, which is why
        /// this key is an item code while the other two keys are property names.
        /// </summary>
        private const string ITEM_CODE_WI_HUNTER = "ID_TOLERANCE_DWI_HUNTER";

        /// <summary>ファイル情報-拡張子</summary>
        private static readonly string _stExtension = ".cnd";

        /// <summary>
        /// Injected by the caller; it performs the final merge of the read file data into the
        /// caller's settings object at the end of GetImportSettingFileData, and produces the
        /// not-supported list.
        /// </summary>
        private readonly CM5ImportDataConverter _importDataConverter;

        /// <summary>
        /// Builds each ToleranceTableCM5 entry after SetDefaultToleranceData has applied its
        /// overrides to the limits read from the file.
        /// </summary>
        private readonly CM5ImportDataValidator _importDataValidator;

        /// <summary>
        /// This instance's own adapter is used only to map the decoded USB file format to its ID
        /// text while reading. The user-index table updates go to the adapter the caller passes in,
        /// not to this one.
        /// </summary>
        private readonly CM5IDResourceConverterAdapter _iDResourceConverter;

        /// <summary>
        /// Per-import flags for fields that only newer, longer files carry. They start false and
        /// are set true while a file is read. They are reset to false at the start of each file
        /// read, so each import reflects only the fields of its own file.
        /// </summary>
        private Dictionary<string, bool> _hasPropertyList = new Dictionary<string, bool>()
        {
            { nameof(CM5InstSettingsData.IsSpectralWavelengthDataTarget), false },
            { nameof(CM5InstSettingsData.IsTargetProtectOn), false },
            { ITEM_CODE_WI_HUNTER, false },
        };

        /// <summary>
        /// 除外プロパティを取得
        /// </summary>
        private static readonly string[] _ignorePropertyNames = new[] { nameof(CM5InstSettingsData.DateAndTime), nameof(CM5InstSettingsData.IsApplyPCDate) };

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM5InstSettingsDataImport(CM5ImportDataConverter importDataConverter)
        {
            _importDataConverter = importDataConverter;
            // The validator and adapter are created here rather than passed in, so each import
            // object has its own instances and only the converter comes from the caller.
            _importDataValidator = new CM5ImportDataValidator();
            _iDResourceConverter = new CM5IDResourceConverterAdapter();
        }

        #endregion コンストラクタ

        #region パブリック操作

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        /// <param name="fileName">ファイル名を指定</param>
        /// <param name="pInstName">デバイス名を指定</param>
        /// <param name="instSettingsData">CM-5 インスツルメント設定のデータ構造体を指定</param>
        /// <param name="iDResourceConverter">IDリソース変換を指定</param>
        /// <param name="outerNotSupportedList">有効でないアイテムの警告文一覧</param>
        /// <exception cref="Exception">"ID_ERROR_SELECT_FILE_EXTENSION"
        /// ファイルの拡張子が違う場合</exception>
        /// <exception cref="Exception">"ID_ERROR_READ_NOTHING_FILE"
        /// ファイルを読み込めない場合</exception>
        /// <exception cref="Exception">"ID_ERROR_READSETTINGFILE"
        /// 読み込みエラーの場合</exception>
        public CM5InstSettingsData GetImportSettingFileData(string fileName, string pInstName, CM5InstSettingsData instSettingsData, CM5IDResourceConverterAdapter iDResourceConverter, string firmwareVersion, out Dictionary<string, string> outerNotSupportedList)
        {
            outerNotSupportedList = new Dictionary<string, string>();
            CM5InstSettingsExportData instSettingsExportData = new CM5InstSettingsExportData();

            // The extension test runs before the try block, so its exception keeps its own message
            // instead of being turned into ID_ERROR_READSETTINGFILE. Only the extension is
            // compared, and without regard to case: "a.CND" passes and "a.cnd.bak" fails.
            // pInstName is passed along but plays no part in the test.
            if (!IsFileExtensionMatched(fileName, pInstName))
            {
                throw new Exception("ID_ERROR_SELECT_FILE_EXTENSION");
            }

            try
            {
                // The stream length is taken before reading and passed down, so
                // SetInstSettingsExportData can decide which optional trailing blocks the file
                // holds. A file shorter than the fixed part makes a later fixed-size read throw
                // EndOfStreamException, which the handler below reports as
                // ID_ERROR_READSETTINGFILE.
                using (var steam = System.IO.File.OpenRead(fileName))
                using (var binaryReader = new BinaryReader(steam))
                {
                    long fileLength = steam.Length;
                    instSettingsExportData = SetInstSettingsExportData(binaryReader, pInstName, firmwareVersion, fileLength);
                }

                // Runs after the stream is closed but still inside the try, so a failure while
                // updating the ID tables is also reported as ID_ERROR_READSETTINGFILE. It changes
                // the caller's adapter, which the converter call below then receives with the
                // file's user-index names already registered.
                SetImportUserIndexToTableData(ref iDResourceConverter, instSettingsExportData);
            }
            catch (FileNotFoundException)
            {
                // FileNotFoundException is caught before the general handler, so only a missing
                // file gets this message.
                throw new Exception("ID_ERROR_READ_NOTHING_FILE");
            }
            catch (Exception)
            {
                // Every other failure in the read or the table update becomes this one message,
                // including short files and a failed USB format lookup. The caught exception is
                // not attached as an inner exception.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // The merge runs outside the try, so anything the converter throws reaches the caller
            // unchanged. The converter's out list replaces the empty list assigned at the start
            // and becomes the caller's list of unsupported items.
            return _importDataConverter.SetInstSettingsData(instSettingsExportData, instSettingsData, iDResourceConverter, firmwareVersion, out outerNotSupportedList);
        }

        /// <summary>
        /// ユーザー指標用テーブルのインポートデータを設定
        /// </summary>
        /// <param name="iDResourceConverter">IDリソース型コンバーター</param>
        /// <param name="instSettingsExportData">テーブル取り込みデータ</param>
        private void SetImportUserIndexToTableData(ref CM5IDResourceConverterAdapter iDResourceConverter, CM5InstSettingsExportData instSettingsExportData)
        {
            // ユーザー指標用テーブルの削除
            DeleteUserIndexDataList(ref iDResourceConverter);

            // インポートデータにあるユーザー指標定義を設定
            SetUserIndexDataList(ref iDResourceConverter, instSettingsExportData);
        }

        /// <summary>
        /// ユーザー指標用テーブルにインポートデータを設定
        /// </summary>
        /// <param name="iDResourceConverter">IDリソース型コンバーター</param>
        /// <param name="instSettingsExportData">テーブル取り込みデータ</param>
        private void SetUserIndexDataList(ref CM5IDResourceConverterAdapter iDResourceConverter, CM5InstSettingsExportData instSettingsExportData)
        {
            //ユーザー指標式名はＩＤになっていないので，文字列で直接データを正す
            foreach (UserIndexTable userIndex in instSettingsExportData.UserIndexDataList)
            {
                // Rows with an empty name are skipped, so only named rows get table entries. For
                // row 2, the enum member looked up is the text of
                // CM5InstSettingsData.UserIndexName followed by "2". Its prefixed display name is
                // then stored in both directions.
                if (userIndex.IsUserIndexData)
                {
                    //指標名にプリフィックスを付け
                    string indexName = CM5InstSettingsData.AddUserIndexNamePrefix(userIndex.UserIndexNo, userIndex.UserIndexName);

                    //ID切り替えレフテーブルクラスに登録
                    Enum.TryParse<ColorimetricConditionColorIndexEnum>(CM5InstSettingsData.UserIndexName + userIndex.UserIndexNo.ToString(), out ColorimetricConditionColorIndexEnum userIndexData);
                    // Forward and reverse entries are added as a pair. DeleteUserIndexDataList
                    // depends on the same prefixed name also being in the custom display reverse
                    // table when it later removes names found here.
                    iDResourceConverter.ColorimetricConditionColorIndexTableCM5.Add(userIndexData, indexName);
                    iDResourceConverter.ColorimetricConditionColorIndexIDTableCM5.Add(indexName, userIndexData);

                    // The same row is registered a second time under the custom display enum,
                    // parsed from the same member name and paired with the same prefixed name.
                    Enum.TryParse<CustomDisplayColorValueEnum>(CM5InstSettingsData.UserIndexName + userIndex.UserIndexNo.ToString(), out CustomDisplayColorValueEnum customDisplayData);
                    iDResourceConverter.CustomDisplayColorSpaceTableCM5.Add(customDisplayData, indexName);
                    iDResourceConverter.CustomDisplayColorSpaceIDTableCM5.Add(indexName, customDisplayData);
                }
            }
        }

        /// <summary>
        /// ユーザー指標用テーブルの削除
        /// </summary>
        /// <param name="iDResourceConverter">IDリソース型コンバーター</param>
        private void DeleteUserIndexDataList(ref CM5IDResourceConverterAdapter iDResourceConverter)
        {
            //Remove　特定キーから格納されている文字列を削除

            // 色指標 指標設定
            foreach (var key in iDResourceConverter.ColorimetricConditionColorIndexTableCM5.Where(s => ((s.Key >= ColorimetricConditionColorIndexEnum.ColorIndexUserIndex1) && (s.Key <= ColorimetricConditionColorIndexEnum.ColorIndexUserIndex3))
                                                                   || ((s.Key >= ColorimetricConditionColorIndexEnum.ColorIndexUserClass1) && (s.Key <= ColorimetricConditionColorIndexEnum.ColorIndexUserClass7))).Select(x => x.Value))
            {
                // The names stored under the user keys are removed from both reverse tables first,
                // while the forward table still holds them; the forward entries are removed only
                // in the next loop. The user keys are UserIndex1 to 3 and UserClass1 to 7, picked
                // by enum range, so those members must stay contiguous in declared value. This
                // loop enumerates the forward table but changes only the reverse tables.
                iDResourceConverter.ColorimetricConditionColorIndexIDTableCM5.Remove(key);
                iDResourceConverter.CustomDisplayColorSpaceIDTableCM5.Remove(key);
            }
            // 色指標 カスタム色指標表示
            foreach (ColorimetricConditionColorIndexEnum key in new List<ColorimetricConditionColorIndexEnum>(iDResourceConverter.ColorimetricConditionColorIndexTableCM5.Where(s => ((s.Key >= ColorimetricConditionColorIndexEnum.ColorIndexUserIndex1) && (s.Key <= ColorimetricConditionColorIndexEnum.ColorIndexUserIndex3))
                                                                                                                                                                                                                           || ((s.Key >= ColorimetricConditionColorIndexEnum.ColorIndexUserClass1) && (s.Key <= ColorimetricConditionColorIndexEnum.ColorIndexUserClass7))).Select(x => x.Key)))
            {
                // The keys were copied into a new list before this removal, so the forward table
                // is not changed while the query over it is still being enumerated.
                iDResourceConverter.ColorimetricConditionColorIndexTableCM5.Remove(key);
            }
            // 初期表示データ カスタム色指標表示
            foreach (CustomDisplayColorValueEnum key in new List<CustomDisplayColorValueEnum>(iDResourceConverter.CustomDisplayColorSpaceTableCM5.Where(s => ((s.Key >= CustomDisplayColorValueEnum.UserIndex1) && (s.Key <= CustomDisplayColorValueEnum.UserIndex3))
                                                                                                                                                            || ((s.Key >= CustomDisplayColorValueEnum.UserClass1) && (s.Key <= CustomDisplayColorValueEnum.UserClass7))).Select(x => x.Key)))
            {
                // The custom display table uses the same snapshot pattern. After these three loops
                // no entry in the user ranges is left, so SetUserIndexDataList starts from tables
                // without the previous import's user names.
                iDResourceConverter.CustomDisplayColorSpaceTableCM5.Remove(key);
            }
        }

        /// <summary>
        /// 差分抽出
        /// </summary>
        /// <param name="primary"></param>
        /// <param name="secondary"></param>
        /// <param name="instName"></param>
        /// <returns>差分データ</returns>
        public CM5InstSettingsData ExtractInstSettingsDataDifference(CM5InstSettingsData primary, CM5InstSettingsData secondary, string instName = "CM-5")
        {
            // Builds a new object whose values come from primary and whose Modifies flags combine
            // the comparison with secondary.Modifies. Each public instance property except
            // Modifies is handled by its type, and the branches below cover tolerance lists, plain
            // values and user index lists.
            CM5InstSettingsData diff = new CM5InstSettingsData();
            Type modifieTypes = typeof(CM5InstSettingsDataModifies);
            foreach (var pri in typeof(CM5InstSettingsData).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.Name != nameof(CM5InstSettingsData.Modifies)))
            {
                var priValue = pri.GetValue(primary);
                var secValue = pri.GetValue(secondary);
                var priType = pri.PropertyType;
                // The flag property is found by the name "IsModified" plus the property name, so
                // every compared property needs a flag property with exactly that name on
                // CM5InstSettingsDataModifies. GetProperty returns null when none exists.
                var diffModifie = modifieTypes.GetProperty("IsModified" + pri.Name, BindingFlags.Public | BindingFlags.Instance);

                // DateAndTime and IsApplyPCDate stay at the defaults of the new object, and no
                // flag is written for them.
                if (_ignorePropertyNames.Contains(pri.Name))
                {
                    continue;
                }
                else if (priType == typeof(List<ToleranceTableCM5>))
                {
                    // For tolerance lists, the flag property holds a dictionary from item code to
                    // bool. Secondary's dictionary is passed in as the prior state, and
                    // IsSameToleranceTable returns both the new dictionary and the merged list
                    // stored on the next line.
                    diffModifie.SetValue(diff.Modifies, IsSameToleranceTable(priValue as List<ToleranceTableCM5>, secValue as List<ToleranceTableCM5>, diffModifie.GetValue(secondary.Modifies) as IDictionary<string, bool>, instName, out var difftoleranceTable));
                    pri.SetValue(diff, difftoleranceTable);
                    continue;
                }
                else if (IsPrimitiveObject(priType))
                {
                    // A tracked field that the last read file did not carry has its
                    // _hasPropertyList entry false. It takes secondary's value and no flag is
                    // written for it. Properties without an entry in _hasPropertyList always go on
                    // to the comparison.
                    if (_hasPropertyList.TryGetValue(pri.Name, out var hasProperty) && !hasProperty)
                    {
                        pri.SetValue(diff, secValue);
                        continue;
                    }
                    // Example: primary byte 1 against secondary byte 0 sets the flag true. Equal
                    // values copy secondary's earlier flag, so a change marked before is not lost
                    // by a later equal comparison.
                    if (!IsSame(priValue, secValue))
                    {
                        diffModifie.SetValue(diff.Modifies, true);
                    }
                    else
                    {
                        diffModifie.SetValue(diff.Modifies, diffModifie.GetValue(secondary.Modifies));
                    }
                    // Primary's value is written whether or not the values differed, so the
                    // difference object carries primary's values for every compared plain field.
                    pri.SetValue(diff, priValue);
                    continue;
                }
                else if (priType == typeof(List<UserIndexTable>))
                {
                    // For user index lists, primary is passed as the first (file) list and
                    // secondary as the second, with secondary's flags as the prior state. The
                    // value stored is primary's list object itself.
                    diffModifie.SetValue(diff.Modifies, IsSameUserIndexTable(priValue as List<UserIndexTable>, secValue as List<UserIndexTable>, diffModifie.GetValue(secondary.Modifies) as IList<CM5ModifiedUserIndexData>));
                    pri.SetValue(diff, priValue);
                    continue;
                }
                // Any other property type reaches this assertion, so a property of a new type
                // added to CM5InstSettingsData needs its own branch here. IsPrimitiveObject
                // decides which types count as plain values.
                HathorAssert.Assert2(false, $"Unchecked Type {priType.Name}");
            }

            return diff;
        }
        #endregion パブリック操作

        #region プライベート操作

        /// <summary>
        /// 設定情報ファイルからデータ情報インポートを設定
        /// </summary>
        /// <param name="binary">Binaryストリーム</param>
        /// <param name="pInstName">インスツルメント名</param>
        /// <param name="firmwareVersion">ファームウェアバージョン情報</param>
        /// <param name="fileLength">ファイルの総サイズ</param>
        /// <returns>設定情報ファイルの情報</returns>
        private CM5InstSettingsExportData SetInstSettingsExportData(BinaryReader binary, string instName, string firmwareVersion, long fileLength)
        {
            // Decodes the file in one forward pass. Every read must match the file layout byte for
            // byte, because BinaryReader keeps no field markers: adding, removing or resizing a
            // read shifts every field after it. Integers are read little-endian.
            CM5InstSettingsExportData instSettingsExportData = new CM5InstSettingsExportData();
            // Reset per file: without it, a longer file read earlier would leave its flags true,
            // and a shorter file would then be treated as carrying those fields. ToList copies the
            // keys so the dictionary can be written while looping.
            foreach (var key in _hasPropertyList.Keys.ToList())
            {
                _hasPropertyList[key] = false;
            }
            // A fixed 14-byte ASCII tag; its trailing NUL padding is trimmed before it is stored.
            instSettingsExportData.FileInfoTag = Encoding.ASCII.GetString(binary.ReadBytes(14)).TrimEnd('\0');// ファイル情報の開始を表す識別子
            instSettingsExportData.FileVersion = binary.ReadInt32(); // ファイルバージョン
            instSettingsExportData.InstrumentType = binary.ReadInt32(); // インスツルメント種別
            // Single bytes and 4-byte integers are stored as raw codes. Turning them into settings
            // values happens in later steps, not here.
            instSettingsExportData.MeasurementType = binary.ReadByte();    // 測定条件(測定タイプ)
            instSettingsExportData.MeasurementArea = binary.ReadByte();    // 測定条件(測定エリア)
            instSettingsExportData.SpecularComponent = binary.ReadByte();  // 測定条件(正反射光)
            instSettingsExportData.MeasurementAutoAverage = binary.ReadInt32();    // 測定条件(測定AUTO回数)
            instSettingsExportData.MeasurementManualAverage = binary.ReadInt32();  // 測定条件(測定回数)
            instSettingsExportData.CalibrationMode = binary.ReadByte();    // 較正モード
            instSettingsExportData.ShutterSetatus = binary.ReadByte();     // シャッタ動作モード

            // カラーステータス
            instSettingsExportData.Observer = binary.ReadInt32();          // 測色条件視野
            instSettingsExportData.Illuminant1 = binary.ReadInt32();       // 測色条件光源
            instSettingsExportData.Illuminant2 = binary.ReadInt32();       // 測色条件光源(2)
            instSettingsExportData.ColorSpace = binary.ReadInt32();        // 色空間
            instSettingsExportData.ColorIndex = binary.ReadInt32();        // 色指標
            instSettingsExportData.Equation = binary.ReadInt32();          // 色差式
            instSettingsExportData.ParametricE94l = binary.ReadUInt16();   // パラメトリック E94L
            instSettingsExportData.ParametricE94c = binary.ReadUInt16();   // パラメトリック E94C
            instSettingsExportData.ParametricE94h = binary.ReadUInt16();   // パラメトリック E94H
            instSettingsExportData.ParametricCMCl = binary.ReadUInt16();   // パラメトリック CMCl
            instSettingsExportData.ParametricCMCc = binary.ReadUInt16();   // パラメトリック CMCc
            instSettingsExportData.ParametricE00l = binary.ReadUInt16();   // パラメトリック E00L
            instSettingsExportData.ParametricE00c = binary.ReadUInt16();   // パラメトリック E00C
            instSettingsExportData.ParametricE00h = binary.ReadUInt16();   // パラメトリック E00H
            instSettingsExportData.HueMode = binary.ReadByte();            // Hueモード
            instSettingsExportData.IsColorAssesment = binary.ReadByte();   // 色評価タイプ
            instSettingsExportData.SpectralDataDisplay = binary.ReadByte();// 分光反射率データ-表示
            instSettingsExportData.SpectralWavelength1 = binary.ReadInt32();   // 分光反射率データ-波長1
            instSettingsExportData.SpectralWavelength2 = binary.ReadInt32();   // 分光反射率データ-波長2
            instSettingsExportData.SpectralWavelength3 = binary.ReadInt32();   // 分光反射率データ-波長3

            // カスタムデータ表示
            instSettingsExportData.IsCustomDataDisplay = binary.ReadByte();         // カスタムデータ
            instSettingsExportData.CustomColorSpaceItem1 = binary.ReadInt32();      // カスタム測色データ表示1
            instSettingsExportData.CustomColorSpaceItem2 = binary.ReadInt32();      // カスタム測色データ表示2
            instSettingsExportData.CustomColorSpaceItem3 = binary.ReadInt32();      // カスタム測色データ表示3
            instSettingsExportData.CustomColorSpaceItem4 = binary.ReadInt32();      // カスタム測色データ表示4
            instSettingsExportData.CustomColorSpaceItem5 = binary.ReadInt32();      // カスタム測色データ表示5
            instSettingsExportData.CustomColorSpaceItem6 = binary.ReadInt32();      // カスタム測色データ表示6
            instSettingsExportData.CustomColorSpaceItem7 = binary.ReadInt32();      // カスタム測色データ表示7
            instSettingsExportData.CustomColorSpaceItem8 = binary.ReadInt32();      // カスタム測色データ表示8
            instSettingsExportData.CustomColorSpaceItem9 = binary.ReadInt32();      // カスタム測色データ表示9

            // カスタムデータ表示設定
            instSettingsExportData.CustomDataSettingItem1 = binary.ReadInt32();     // カスタム測色データ表示1
            instSettingsExportData.CustomDataSettingItem2 = binary.ReadInt32();     // カスタム測色データ表示2
            instSettingsExportData.CustomDataSettingItem3 = binary.ReadInt32();     // カスタム測色データ表示3

            // 表示画面
            instSettingsExportData.DisplayScreen = binary.ReadBytes(4);             // 表示画面

            // 最終測定データ表示
            instSettingsExportData.ToleranceUpperDLSTUsePresence = binary.ReadByte();      // 最終測定データ表示 許容差DL* 上限有無
            // Each tolerance limit takes 3 bytes: a 1-byte presence flag followed by a 2-byte
            // unsigned value. The upper limit comes before the lower for each item.
            instSettingsExportData.ToleranceUpperDLST = binary.ReadUInt16();       // 最終測定データ表示 許容差DL* 上限
            instSettingsExportData.ToleranceLowerDLSTUsePresence = binary.ReadByte();      // 最終測定データ表示 許容差DL* 下限有無
            instSettingsExportData.ToleranceLowerDLST = binary.ReadUInt16();       // 最終測定データ表示 許容差DL* 下限
            instSettingsExportData.ToleranceUpperDSASTUsePresence = binary.ReadByte();     // 最終測定データ表示 許容差Da* 上限有無
            instSettingsExportData.ToleranceUpperDSAST = binary.ReadUInt16();      // 最終測定データ表示 許容差Da* 上限
            instSettingsExportData.ToleranceLowerDSASTUsePresence = binary.ReadByte();     // 最終測定データ表示 許容差Da* 下限有無
            instSettingsExportData.ToleranceLowerDSAST = binary.ReadUInt16();      // 最終測定データ表示 許容差Da* 下限
            instSettingsExportData.ToleranceUpperDSBSTUsePresence = binary.ReadByte();     // 最終測定データ表示 許容差Db* 上限有無
            instSettingsExportData.ToleranceUpperDSBST = binary.ReadUInt16();      // 最終測定データ表示 許容差Db* 上限
            instSettingsExportData.ToleranceLowerDSBSTUsePresence = binary.ReadByte();     // 最終測定データ表示 許容差Db* 下限有無
            instSettingsExportData.ToleranceLowerDSBST = binary.ReadUInt16();      // 最終測定データ表示 許容差Db* 下限
            instSettingsExportData.ToleranceUpperDCSTUsePresence = binary.ReadByte();      // 最終測定データ表示 許容差Dc* 上限有無
            instSettingsExportData.ToleranceUpperDCST = binary.ReadUInt16();       // 最終測定データ表示 許容差Dc* 上限
            instSettingsExportData.ToleranceLowerDCSTUsePresence = binary.ReadByte();      // 最終測定データ表示 許容差Dc* 下限有無
            instSettingsExportData.ToleranceLowerDCST = binary.ReadUInt16();       // 最終測定データ表示 許容差Dc* 下限
            instSettingsExportData.ToleranceUpperDHSTUsePresence = binary.ReadByte();      // 最終測定データ表示 許容差DH* 上限有無
            instSettingsExportData.ToleranceUpperDHST = binary.ReadUInt16();       // 最終測定データ表示 許容差DH* 上限
            instSettingsExportData.ToleranceLowerDHSTUsePresence = binary.ReadByte();      // 最終測定データ表示 許容差DH* 下限有無
            instSettingsExportData.ToleranceLowerDHST = binary.ReadUInt16();       // 最終測定データ表示 許容差DH* 下限

            // 許容差 測定データ表示
            instSettingsExportData.ToleranceUpperDLUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差DL 上限有無
            instSettingsExportData.ToleranceUpperDL = binary.ReadUInt16();         // 許容差 測定データ表示 許容差DL 上限
            instSettingsExportData.ToleranceLowerDLUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差DL 下限有無
            instSettingsExportData.ToleranceLowerDL = binary.ReadUInt16();         // 許容差 測定データ表示 許容差DL 下限
            instSettingsExportData.ToleranceUpperDSAUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Da 上限有無
            instSettingsExportData.ToleranceUpperDSA = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Da 上限
            instSettingsExportData.ToleranceLowerDSAUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Da 下限有無
            instSettingsExportData.ToleranceLowerDSA = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Da 下限
            instSettingsExportData.ToleranceUpperDSBUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Db 上限有無
            instSettingsExportData.ToleranceUpperDSB = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Db 上限
            instSettingsExportData.ToleranceLowerDSBUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Db 下限有無
            instSettingsExportData.ToleranceLowerDSB = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Db 下限
            instSettingsExportData.ToleranceUpperDXUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差dx 上限有無
            instSettingsExportData.ToleranceUpperDX = binary.ReadUInt16();         // 許容差 測定データ表示 許容差dx 上限
            instSettingsExportData.ToleranceLowerDXUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差dx 下限有無
            instSettingsExportData.ToleranceLowerDX = binary.ReadUInt16();         // 許容差 測定データ表示 許容差dx 下限
            instSettingsExportData.ToleranceUpperDYUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差dy 上限有無
            instSettingsExportData.ToleranceUpperDY = binary.ReadUInt16();         // 許容差 測定データ表示 許容差dy 上限
            instSettingsExportData.ToleranceLowerDYUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差dy 下限有無
            instSettingsExportData.ToleranceLowerDY = binary.ReadUInt16();         // 許容差 測定データ表示 許容差dy 下限
            instSettingsExportData.ToleranceUpperDZUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差dz 上限有無
            instSettingsExportData.ToleranceUpperDZ = binary.ReadUInt16();         // 許容差 測定データ表示 許容差dz 上限
            instSettingsExportData.ToleranceLowerDZUsePresence = binary.ReadByte();        // 許容差 測定データ表示 許容差dz 下限有無
            instSettingsExportData.ToleranceLowerDZ = binary.ReadUInt16();         // 許容差 測定データ表示 許容差dz 下限
            instSettingsExportData.ToleranceUpperDSXUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Dx 上限有無
            instSettingsExportData.ToleranceUpperDSX = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Dx 上限
            instSettingsExportData.ToleranceLowerDSXUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Dx 下限有無
            instSettingsExportData.ToleranceLowerDSX = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Dx 下限
            instSettingsExportData.ToleranceUpperDSYUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Dy 上限有無
            instSettingsExportData.ToleranceUpperDSY = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Dy 上限
            instSettingsExportData.ToleranceLowerDSYUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差Dy 下限有無
            instSettingsExportData.ToleranceLowerDSY = binary.ReadUInt16();        // 許容差 測定データ表示 許容差Dy 下限
            // From here on the colour equation items carry only an upper limit, so no lower-limit
            // bytes are read for them until the DWIE items.
            instSettingsExportData.ToleranceUpperDESTSASBUsePresence = binary.ReadByte();  // 許容差 測定データ表示 許容差DEst(Sa/Sb) 上限有無
            instSettingsExportData.ToleranceUpperDESTSASB = binary.ReadUInt16();   // 許容差 測定データ表示 許容差DEst(Sa/Sb) 上限
            instSettingsExportData.ToleranceUpperDEHUNUsePresence = binary.ReadByte();     // 許容差 測定データ表示 許容差DEhun 上限有無
            instSettingsExportData.ToleranceUpperDEHUN = binary.ReadUInt16();      // 許容差 測定データ表示 許容差DEhun 上限
            instSettingsExportData.ToleranceUpperCMCUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差CMC 上限有無
            instSettingsExportData.ToleranceUpperCMC = binary.ReadUInt16();        // 許容差 測定データ表示 許容差CMC 上限
            instSettingsExportData.ToleranceUpperDEST94UsePresence = binary.ReadByte();    // 許容差 測定データ表示 許容差DEst(94) 上限有無
            instSettingsExportData.ToleranceUpperDEST94 = binary.ReadUInt16();     // 許容差 測定データ表示 許容差DEst(94) 上限
            instSettingsExportData.ToleranceUpperDE00UsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DE00 上限有無
            instSettingsExportData.ToleranceUpperDE00 = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DE00 上限
            instSettingsExportData.ToleranceUpperDWIEUsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DWIE 上限有無
            instSettingsExportData.ToleranceUpperDWIE = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DWIE 上限
            instSettingsExportData.ToleranceLowerDWIEUsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DWIE 下限有無
            instSettingsExportData.ToleranceLowerDWIE = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DWIE 下限
            instSettingsExportData.ToleranceUpperDWIE_313_96UsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔWIE (313/96)上限有無
            instSettingsExportData.ToleranceUpperDWIE_313_96 = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔWIE (313/96)上限
            instSettingsExportData.ToleranceLowerDWIE_313_96UsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔWIE (313/96)下限有無
            instSettingsExportData.ToleranceLowerDWIE_313_96 = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔWIE (313/96)下限
            instSettingsExportData.ToleranceUpperDYIEUsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DYIE 上限有無
            instSettingsExportData.ToleranceUpperDYIE = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DYIE 上限
            instSettingsExportData.ToleranceLowerDYIEUsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DYIE 下限有無
            instSettingsExportData.ToleranceLowerDYIE = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DYIE 下限
            instSettingsExportData.ToleranceUpperDYIDUsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DYID 上限有無
            instSettingsExportData.ToleranceUpperDYID = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DYID 上限
            instSettingsExportData.ToleranceLowerDYIDUsePresence = binary.ReadByte();      // 許容差 測定データ表示 許容差DYID 下限有無
            instSettingsExportData.ToleranceLowerDYID = binary.ReadUInt16();       // 許容差 測定データ表示 許容差DYID 下限
            instSettingsExportData.ToleranceUpperDYIE_313_96UsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔYIE (313/96)上限有無
            instSettingsExportData.ToleranceUpperDYIE_313_96 = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔYIE (313/96)上限
            instSettingsExportData.ToleranceLowerDYIE_313_96UsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔYIE (313/96)下限有無
            instSettingsExportData.ToleranceLowerDYIE_313_96 = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔYIE (313/96)下限
            instSettingsExportData.ToleranceUpperDWBE_313_73UsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔWBE (313/73)上限有無
            instSettingsExportData.ToleranceUpperDWBE_313_73 = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔWBE (313/73)上限
            instSettingsExportData.ToleranceLowerDWBE_313_73UsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔWBE (313/73)下限有無
            instSettingsExportData.ToleranceLowerDWBE_313_73 = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔWBE (313/73)下限
            instSettingsExportData.ToleranceUpperDBISOUsePresence = binary.ReadByte();     // 許容差 測定データ表示 許容差DBISO(Brightness) 上限有無
            instSettingsExportData.ToleranceUpperDBISO = binary.ReadUInt16();      // 許容差 測定データ表示 許容差DBISO(Brightness) 上限
            instSettingsExportData.ToleranceLowerDBISOUsePresence = binary.ReadByte();     // 許容差 測定データ表示 許容差DBISO(Brightness) 下限有無
            instSettingsExportData.ToleranceLowerDBISO = binary.ReadUInt16();      // 許容差 測定データ表示 許容差DBISO(Brightness) 下限

            // 初期値の設定
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DLST", instSettingsExportData.ToleranceUpperDLST, instSettingsExportData.ToleranceLowerDLST, instSettingsExportData.ToleranceUpperDLSTUsePresence, instSettingsExportData.ToleranceLowerDLSTUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DSAST", instSettingsExportData.ToleranceUpperDSAST, instSettingsExportData.ToleranceLowerDSAST, instSettingsExportData.ToleranceUpperDSASTUsePresence, instSettingsExportData.ToleranceLowerDSASTUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DSBST", instSettingsExportData.ToleranceUpperDSBST, instSettingsExportData.ToleranceLowerDSBST, instSettingsExportData.ToleranceUpperDSBSTUsePresence, instSettingsExportData.ToleranceLowerDSBSTUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DCST", instSettingsExportData.ToleranceUpperDCST, instSettingsExportData.ToleranceLowerDCST, instSettingsExportData.ToleranceUpperDCSTUsePresence, instSettingsExportData.ToleranceLowerDCSTUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DHST", instSettingsExportData.ToleranceUpperDHST, instSettingsExportData.ToleranceLowerDHST, instSettingsExportData.ToleranceUpperDHSTUsePresence, instSettingsExportData.ToleranceLowerDHSTUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DL", instSettingsExportData.ToleranceUpperDL, instSettingsExportData.ToleranceLowerDL, instSettingsExportData.ToleranceUpperDLUsePresence, instSettingsExportData.ToleranceLowerDLUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DSA", instSettingsExportData.ToleranceUpperDSA, instSettingsExportData.ToleranceLowerDSA, instSettingsExportData.ToleranceUpperDSAUsePresence, instSettingsExportData.ToleranceLowerDSAUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DSB", instSettingsExportData.ToleranceUpperDSB, instSettingsExportData.ToleranceLowerDSB, instSettingsExportData.ToleranceUpperDSBUsePresence, instSettingsExportData.ToleranceLowerDSBUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DX", instSettingsExportData.ToleranceUpperDX, instSettingsExportData.ToleranceLowerDX, instSettingsExportData.ToleranceUpperDXUsePresence, instSettingsExportData.ToleranceLowerDXUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DY", instSettingsExportData.ToleranceUpperDY, instSettingsExportData.ToleranceLowerDY, instSettingsExportData.ToleranceUpperDYUsePresence, instSettingsExportData.ToleranceLowerDYUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DZ", instSettingsExportData.ToleranceUpperDZ, instSettingsExportData.ToleranceLowerDZ, instSettingsExportData.ToleranceUpperDZUsePresence, instSettingsExportData.ToleranceLowerDZUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DSX", instSettingsExportData.ToleranceUpperDSX, instSettingsExportData.ToleranceLowerDSX, instSettingsExportData.ToleranceUpperDSXUsePresence, instSettingsExportData.ToleranceLowerDSXUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DSY", instSettingsExportData.ToleranceUpperDSY, instSettingsExportData.ToleranceLowerDSY, instSettingsExportData.ToleranceUpperDSYUsePresence, instSettingsExportData.ToleranceLowerDSYUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            // Lower limit and lower presence are passed as 0 because the file holds no lower-limit
            // fields for equation tolerances.
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DESTSASB", instSettingsExportData.ToleranceUpperDESTSASB, 0, instSettingsExportData.ToleranceUpperDESTSASBUsePresence, 0, CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DEHUN", instSettingsExportData.ToleranceUpperDEHUN, 0, instSettingsExportData.ToleranceUpperDEHUNUsePresence, 0, CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_CMC", instSettingsExportData.ToleranceUpperCMC, 0, instSettingsExportData.ToleranceUpperCMCUsePresence, 0, CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DEST94", instSettingsExportData.ToleranceUpperDEST94, 0, instSettingsExportData.ToleranceUpperDEST94UsePresence, 0, CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DE00", instSettingsExportData.ToleranceUpperDE00, 0, instSettingsExportData.ToleranceUpperDE00UsePresence, 0, CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DWIE", instSettingsExportData.ToleranceUpperDWIE, instSettingsExportData.ToleranceLowerDWIE, instSettingsExportData.ToleranceUpperDWIEUsePresence, instSettingsExportData.ToleranceLowerDWIEUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DWIE_313_96", instSettingsExportData.ToleranceUpperDWIE_313_96, instSettingsExportData.ToleranceLowerDWIE_313_96, instSettingsExportData.ToleranceUpperDWIE_313_96UsePresence, instSettingsExportData.ToleranceLowerDWIE_313_96UsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DYIE", instSettingsExportData.ToleranceUpperDYIE, instSettingsExportData.ToleranceLowerDYIE, instSettingsExportData.ToleranceUpperDYIEUsePresence, instSettingsExportData.ToleranceLowerDYIEUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DYID", instSettingsExportData.ToleranceUpperDYID, instSettingsExportData.ToleranceLowerDYID, instSettingsExportData.ToleranceUpperDYIDUsePresence, instSettingsExportData.ToleranceLowerDYIDUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DYIE_313_96", instSettingsExportData.ToleranceUpperDYIE_313_96, instSettingsExportData.ToleranceLowerDYIE_313_96, instSettingsExportData.ToleranceUpperDYIE_313_96UsePresence, instSettingsExportData.ToleranceLowerDYIE_313_96UsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DWBE_313_73", instSettingsExportData.ToleranceUpperDWBE_313_73, instSettingsExportData.ToleranceLowerDWBE_313_73, instSettingsExportData.ToleranceUpperDWBE_313_73UsePresence, instSettingsExportData.ToleranceLowerDWBE_313_73UsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            // For instrument type 510, SetDefaultToleranceData replaces this item's limits and
            // presence flags, whatever the file held.
            instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData("ID_TOLERANCE_DB_ISO_BRIGHTNESS", instSettingsExportData.ToleranceUpperDBISO, instSettingsExportData.ToleranceLowerDBISO, instSettingsExportData.ToleranceUpperDBISOUsePresence, instSettingsExportData.ToleranceLowerDBISOUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));

            // その他測定動作設定
            instSettingsExportData.IsSimpleWizardScreenOn = binary.ReadInt32();// 簡易ウィザード画面ON／OFF
            instSettingsExportData.IsAutoWhiteCalibrationOn = binary.ReadInt32();// 白較正時のAUTO機能ON／OFF
            instSettingsExportData.IsAutoTargetOn = binary.ReadInt32();    // 白目標値登録・校正AUTO機能ON／OFF

            //USBメモリ ファイル形式
            int fileFormatType = binary.ReadInt32();//csv変換設定
            int csvDelimiterType = binary.ReadInt32();//Delimiter
            // The two 4-byte codes are cast to their enums and looked up together as a pair. The
            // resulting format is then mapped to its ID text through this instance's adapter. If
            // either lookup throws, the whole import fails with ID_ERROR_READSETTINGFILE.
            CM5InstSettingsData.UsbDataFileFormatEnum UsbMemoryType = CM5InstSettingsData.UsbDataFileFormatDatToUsbDataFileFormat[((CM5Const.CM5FileFormatEnum)fileFormatType, (CM5Const.CM5CsvDelimiterEnum)csvDelimiterType)];
            instSettingsExportData.UsbMemoryFileFormat = _iDResourceConverter.UsbDataFileFormatTableCM5[UsbMemoryType];

            // Serial printer, display and message settings follow as consecutive 4-byte values in
            // this fixed order.
            instSettingsExportData.Baudrate = binary.ReadInt32();          // ボーレート
            instSettingsExportData.SerialPrinterParity = binary.ReadInt32();  // シリアルプリンタパリティ
            instSettingsExportData.SerialPrinterDataBits = binary.ReadInt32();    // シリアルプリンタデータビット
            instSettingsExportData.SerialPrinterStopBits = binary.ReadInt32();    // シリアルプリンタストップビット
            instSettingsExportData.IsAutoPrintOn = binary.ReadInt32();        // 自動プリントON／OFF
            instSettingsExportData.Brightness = binary.ReadInt32();           // 明るさ
            instSettingsExportData.Language = binary.ReadInt32();             // 言語設定
            instSettingsExportData.DateFormat = binary.ReadInt32();           // 日付形式
            instSettingsExportData.IsPeriodicMessageOn = binary.ReadInt32();  // 定期メッセージ

            // キー設定
            instSettingsExportData.IsKeySettingMeasurement = binary.ReadInt32();      // キー設定 測定
            instSettingsExportData.IsKeySettingPrint = binary.ReadInt32();    // キー設定 印刷
            instSettingsExportData.IsKeySettingCalibration = binary.ReadInt32();      // キー設定 校正
            instSettingsExportData.IsKeySettingTargetSample = binary.ReadInt32();     // キー設定 目標値／サンプル
            instSettingsExportData.IsKeySettingDetailList = binary.ReadInt32();       // キー設定 詳細／一覧
            instSettingsExportData.IsKeySettingMenu = binary.ReadInt32();     // キー設定 メニュー
            instSettingsExportData.IsKeySettingCursor = binary.ReadInt32();   // キー設定 カーソル
            instSettingsExportData.IsKeySettingEnterEdit = binary.ReadInt32();        // キー設定 ENTER／編集
            instSettingsExportData.IsKeySettingBack = binary.ReadInt32();     // キー設定 もどる

            // ユーザー指標用テーブル
            for (int index = 1; index <= CM5InstSettingsData.UserIndexMaxBeforV1_1; index++)
            {
                // Each row is 313 ASCII bytes: an 11-byte name, a 101-byte index formula and a
                // 201-byte class formula. The name is trimmed of trailing NULs and spaces, the
                // formulas only of NULs, and then each is cut at its first inner NUL. Example: an
                // all-NUL name field gives an empty name, so IsUserIndexData is false.
                string userIndexName = ExtractValidString(Encoding.ASCII.GetString(binary.ReadBytes(11)).TrimEnd('\0', ' '));
                string userDifinitionFormula = ExtractValidString(Encoding.ASCII.GetString(binary.ReadBytes(101)).TrimEnd('\0'));
                string userClassDifinitionFormula = ExtractValidString(Encoding.ASCII.GetString(binary.ReadBytes(201)).TrimEnd('\0'));
                UserIndexTable userIndex = new UserIndexTable
                {
                    UserIndexNo = index,
                    UserIndexName = userIndexName,
                    UserIndexDifinitionFormula = userDifinitionFormula,
                    UserClassDifinitionFormula = userClassDifinitionFormula,
                    IsUserIndexData = !string.IsNullOrEmpty(userIndexName),
                    IsUserClassData = !string.IsNullOrEmpty(userClassDifinitionFormula)
                };
                // Rows 1 to UserIndexMaxBeforV1_1 are always read. The row number stored here is
                // what SetUserIndexDataList appends to the enum member name.
                instSettingsExportData.UserIndexDataList.Add(userIndex);
            }

            // The optional tail is gated by total file length, not by FileVersion: a file longer
            // than 1309 bytes holds one more byte. Setting the flag makes
            // ExtractInstSettingsDataDifference compare this field; without it that pass takes the
            // secondary value.
            if (fileLength > 1309)
            {
                instSettingsExportData.IsSpectralWavelengthDataTarget = binary.ReadByte();
                _hasPropertyList[nameof(CM5InstSettingsData.IsSpectralWavelengthDataTarget)] = true;
            }

            // A file longer than 1316 bytes adds the target protect byte, and inside this block
            // the extra rows and the hunter tolerance. A file of 1310 to 1316 bytes therefore gets
            // only the first optional byte.
            if (fileLength > 1316)
            {
                instSettingsExportData.IsTargetProtectOn = binary.ReadByte();
                _hasPropertyList[nameof(CM5InstSettingsData.IsTargetProtectOn)] = true;
                // ユーザー指標用テーブルの最大数 が 3から7 へ変更
                if (fileLength > 3507)
                {
                    // Extra rows 4 to UserIndexMax exist only in files longer than 3507 bytes and
                    // use the same 313-byte layout. They are read before the hunter fields, so in
                    // a file of 1317 to 3507 bytes the hunter fields come straight after the
                    // target protect byte.
                    for (int index = 4; index <= CM5InstSettingsData.UserIndexMax; index++)
                    {
                        // Same trimming as the first rows. Row numbers continue from 4, so the
                        // list stays ordered by row number.
                        string userIndexName = ExtractValidString(Encoding.ASCII.GetString(binary.ReadBytes(11)).TrimEnd('\0', ' '));
                        string userDifinitionFormula = ExtractValidString(Encoding.ASCII.GetString(binary.ReadBytes(101)).TrimEnd('\0'));
                        string userClassDifinitionFormula = ExtractValidString(Encoding.ASCII.GetString(binary.ReadBytes(201)).TrimEnd('\0'));
                        UserIndexTable userIndex = new UserIndexTable
                        {
                            UserIndexNo = index,
                            UserIndexName = userIndexName,
                            UserIndexDifinitionFormula = userDifinitionFormula,
                            UserClassDifinitionFormula = userClassDifinitionFormula,
                            IsUserIndexData = !string.IsNullOrEmpty(userIndexName),
                            IsUserClassData = !string.IsNullOrEmpty(userClassDifinitionFormula)
                        };
                        instSettingsExportData.UserIndexDataList.Add(userIndex);
                    }
                }

                // Hunter
                instSettingsExportData.ToleranceUpperDWIHUNTERUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔWIE (hunter)上限有無
                // Hunter tolerance: a presence byte and a 2-byte value for the upper limit, then
                // the same for the lower, 6 bytes in all.
                instSettingsExportData.ToleranceUpperDWIHUNTER = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔWIE (hunter)上限
                instSettingsExportData.ToleranceLowerDWIHUNTERUsePresence = binary.ReadByte();       // 許容差 測定データ表示 許容差 ΔWIE (hunter)下限有無
                instSettingsExportData.ToleranceLowerDWIHUNTER = binary.ReadUInt16();        // 許容差 測定データ表示 許容差 ΔWIE (hunter)下限
                // Marked present whenever the 1316 block runs, whether or not the extra user index
                // rows came before it.
                _hasPropertyList[ITEM_CODE_WI_HUNTER] = true;
            }
            // The hunter default entry depends on firmware version, not on the file. Firmware
            // 1.20.0000 or later adds it even for a short file, using whatever the hunter fields
            // hold, and SetDefaultToleranceData turns a 0 and 0 pair into 15 and 15. Older
            // firmware never gets the entry, even if the file carried the hunter bytes.
            if (FirmwareVersion.Parse(firmwareVersion).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
            {
                instSettingsExportData.DefaultTolerance.Add(SetDefaultToleranceData(ITEM_CODE_WI_HUNTER, instSettingsExportData.ToleranceUpperDWIHUNTER, instSettingsExportData.ToleranceLowerDWIHUNTER, instSettingsExportData.ToleranceUpperDWIHUNTERUsePresence, instSettingsExportData.ToleranceLowerDWIHUNTERUsePresence, CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, instSettingsExportData.InstrumentType));
            }

            return instSettingsExportData;
        }

        /// <summary>
        /// ファイルの拡張子チェック
        /// </summary>
        /// <param name="pFileName">ファイル名</param>
        /// <param name="pInstName">インスツルメント名</param>
        /// <returns>チェック結果</returns>
        private bool IsFileExtensionMatched(string pFileName, string pInstName)
        {
            // ToLower makes the comparison ignore case. Path.GetExtension includes the dot, so
            // "x.cnd" yields ".cnd", while a name with no extension yields an empty string and
            // fails.
            if (Path.GetExtension(pFileName).ToLower() != _stExtension)
            {
                return false;
            }

            return true;
        }

        private bool IsPrimitiveObject(Type type)
        {
            // Enums, decimal and DateTime are not primitive in .NET, so properties of those types
            // do not take the plain-value branch of ExtractInstSettingsDataDifference. String is
            // accepted separately because it is not primitive either.
            if (type.IsPrimitive)
            {
                return true;
            }
            if (type == typeof(string))
            {
                return true;
            }
            return false;
        }

        private bool IsSame(object value1, object value2)
        {
            // Two nulls count as equal and a single null as different. Otherwise value1's
            // CompareTo decides, so both values should have the same runtime type, since
            // Int32.CompareTo(object) throws for a boxed byte. Example: boxed 3 and boxed 3
            // compare as 0, giving true.
            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }
            if (value1 is IComparable)
            {
                return ((IComparable)value1).CompareTo(value2) == 0;
            }
            // A value that is not IComparable is reported through the assertion and then treated
            // as unchanged.
            HathorAssert.Assert2(false, "[" + value1.ToString() + "]/[" + value2.ToString() + "]");// ここに来たら変
            return true;
        }

        private IDictionary<string, bool> IsSameToleranceTable(List<ToleranceTableCM5> value1, List<ToleranceTableCM5> value2, IDictionary<string, bool> modifies, string instName, out List<ToleranceTableCM5> toleranceTableList)
        {
            // Walks value1 (primary) in order and matches each item to value2 by ItemCode; items
            // found only in value2 are left out of the result. An item's flag starts from its
            // prior entry in modifies and is forced true when upper, lower or either active flag
            // differs. ToleranceType is not part of the comparison.
            if (value1 == null || value2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "ToleranceTable Check Modified Error");
            }
            Dictionary<string, bool> isModifies = new Dictionary<string, bool>();
            toleranceTableList = new List<ToleranceTableCM5>();
            foreach (var item1 in value1)
            {
                // Find returns null when value2 has no item with this code. That case and a
                // missing prior flag are reported by the assertion below.
                var item2 = value2.Find(s => s.ItemCode == item1.ItemCode);
                var hasModifiesValue = modifies.TryGetValue(item1.ItemCode, out var modifiesValue);

                //CR5の場合は白色度目標値を除外
                if ((InstrumentHandlerFactory.CR5 == instName)
                    &&(item1.ItemCode.Contains("ID_TOLERANCE_DB_ISO_BRIGHTNESS")))
                {
                    // When instName equals InstrumentHandlerFactory.CR5, any item whose code
                    // contains the ISO brightness code is dropped from both the merged list and
                    // the flags.
                    continue;
                }
                
                if (item2 == null || !hasModifiesValue)
                {
                    HathorAssert.Assert2(false, "ToleranceTable ItemCode Error");// ここに来たら変
                }
                // When this item code is a tracked optional field that the last file lacked, the
                // secondary item's values are kept along with its prior flag. Example: a short
                // file without hunter bytes leaves the secondary hunter limits in the result.
                if (_hasPropertyList.TryGetValue(item1.ItemCode, out var hasProperty) && !hasProperty)
                {
                    isModifies.Add(item1.ItemCode, modifiesValue);
                    toleranceTableList.Add(new ToleranceTableCM5(item1.ItemCode, item2.UpperLimit, item2.LowerLimit, item2.IsUpperActive, item2.IsLowerActive, item2.ToleranceType));
                    continue;
                }
                // Example: upper limits 20 and 20 but lower limits 15 and 10 differ, so the flag
                // becomes true; if all four fields match, the prior flag is kept. The new list
                // entry takes primary's values in both cases.
                if (IsSame(item1.UpperLimit, item2.UpperLimit) && IsSame(item1.LowerLimit, item2.LowerLimit) && IsSame(item1.IsUpperActive, item2.IsUpperActive) && IsSame(item1.IsLowerActive, item2.IsLowerActive))
                {
                    isModifies.Add(item1.ItemCode, modifiesValue);
                }
                else
                {
                    isModifies.Add(item1.ItemCode, true);
                }
                toleranceTableList.Add(new ToleranceTableCM5(item1.ItemCode, item1.UpperLimit, item1.LowerLimit, item1.IsUpperActive, item1.IsLowerActive, item1.ToleranceType));
            }

            return isModifies;
        }

        private ToleranceTableCM5 SetDefaultToleranceData(string itemCode, ushort upperLimit, ushort lowerLimit, byte upperActive, byte lowerActive, CM5InstSettingsData.ToleranceTypeEnum toleranceType, int instrumentType)
        {
            // For instrument type 510, the ISO brightness item ignores the bytes read: both limits
            // become 15 and both presence flags 0. This test runs first, and its item code never
            // matches the hunter rule below.
            if (instrumentType == 510 && itemCode == "ID_TOLERANCE_DB_ISO_BRIGHTNESS")
            {
                upperLimit = 15;
                lowerLimit = 15;
                upperActive = 0;
                lowerActive = 0;
            }

            // A hunter item with both limits 0 gets 15 for each, while its presence flags stay as
            // read. A pair such as 0 and 5 is kept unchanged. The validator then builds the entry
            // from the adjusted values.
            if (itemCode == ITEM_CODE_WI_HUNTER && upperLimit == 0 && lowerLimit == 0)
            {
                upperLimit = 15;
                lowerLimit = 15;
            }

            return _importDataValidator.SetDefaultToleranceData(itemCode, upperLimit, lowerLimit, upperActive, lowerActive, toleranceType);
        }

        private IList<CM5ModifiedUserIndexData> IsSameUserIndexTable(List<UserIndexTable> fileUserIndexTable, List<UserIndexTable> instrumentUserIndexTable, IList<CM5ModifiedUserIndexData> instrumentModified)
        {
            // Compares primary's rows (first argument) with secondary's, matching them by
            // position, and ORs in the prior flags, so a flag set before stays set.
            if (fileUserIndexTable == null || instrumentUserIndexTable == null || instrumentModified == null)
            {
                HathorAssert.Assert2(false, "UserIndexTable Check Modified Error");
            }
            List<CM5ModifiedUserIndexData> modifies = new List<CM5ModifiedUserIndexData>();

            // Any empty input gives an empty flag list, so no earlier user-index flags are carried
            // over in that case.
            if (fileUserIndexTable.Count == 0 || instrumentUserIndexTable.Count == 0 || instrumentModified.Count == 0)
            {
                return modifies;
            }

            // Rows are matched by position, so the lists are expected to have equal length. The
            // loop runs over the first list's count.
            if (!fileUserIndexTable.Count.Equals(instrumentUserIndexTable.Count))
            {
                HathorAssert.Assert2(false, "UserIndexTable Count Error");
            }

            if (!instrumentUserIndexTable.Count.Equals(instrumentModified.Count))
            {
                HathorAssert.Assert2(false, "UserIndexTable Count Error");
            }

            for (int indexNumber = 0; indexNumber < fileUserIndexTable.Count; indexNumber++)
            {
                CM5ModifiedUserIndexData modifiedUserIndexData = new CM5ModifiedUserIndexData();
                // The name counts as changed if it was flagged before or the strings differ under
                // ordinal Equals. Equals is called on the first list's string, so that string must
                // not be null.
                if (instrumentModified[indexNumber].IsModifiedUserEquationName || !fileUserIndexTable[indexNumber].UserIndexName.Equals(instrumentUserIndexTable[indexNumber].UserIndexName))
                {
                    modifiedUserIndexData.IsModifiedUserEquationName = true;
                }
                if (instrumentModified[indexNumber].IsModifiedUserIndexFormula || !fileUserIndexTable[indexNumber].UserIndexDifinitionFormula.Equals(instrumentUserIndexTable[indexNumber].UserIndexDifinitionFormula))
                {
                    modifiedUserIndexData.IsModifiedUserIndexFormula = true;
                }

                // Class flags are computed only when both class formulas parse. If either fails,
                // this row gets no class entries and its class count flag stays unset. An empty
                // formula parses as an empty list.
                if (TrySplitUserClass(fileUserIndexTable[indexNumber].UserClassDifinitionFormula, out var fileUserClassTable)
                    && TrySplitUserClass(instrumentUserIndexTable[indexNumber].UserClassDifinitionFormula, out var instrumentUserClassTable))
                {
                    // Example: three classes in the first list against two in the second sets the
                    // count flag true.
                    if (instrumentModified[indexNumber].IsModifieUserClassNum || fileUserClassTable.Count != instrumentUserClassTable.Count)
                    {
                        modifiedUserIndexData.IsModifieUserClassNum = true;
                    }

                    // One flag per class of the first list. It is true if that class was flagged
                    // before, if the second list has no class at this position, or if the
                    // threshold or comment text differs. Example: classes
                    // (1,"",A),(2,"5",B),(3,"10",C) against (1,"",A),(2,"5",B) give false, false,
                    // true. Thresholds are compared as text, so "5" and "5.0" differ.
                    for (int userClassNum = 0; userClassNum < fileUserClassTable.Count; userClassNum++)
                    {
                        bool item = false;
                        bool userClassModified = false;
                        // The prior class flag list may be shorter than the class list; positions
                        // past its end count as not flagged.
                        if (instrumentModified[indexNumber].IsModifieUserClassTable.Count > userClassNum)
                        {
                            userClassModified = instrumentModified[indexNumber].IsModifieUserClassTable[userClassNum];
                        }

                        if (userClassModified)
                        {
                            item = true;
                        }
                        else if (instrumentUserClassTable.Count > userClassNum)
                        {
                            if (fileUserClassTable[userClassNum].Threshold != instrumentUserClassTable[userClassNum].Threshold || fileUserClassTable[userClassNum].Comment != instrumentUserClassTable[userClassNum].Comment)
                            {
                                item = true;
                            }
                        }
                        else
                        {
                            // A class that exists only in the first list is marked modified.
                            item = true;
                        }
                        modifiedUserIndexData.IsModifieUserClassTable.Add(item);
                    }
                }

                modifies.Add(modifiedUserIndexData);
            }
            return modifies;
        }

        private bool TrySplitUserClass(string userClassFormula, out List<UserClassDataCM5> userClassTable)
        {
            // An empty or null formula succeeds with an empty list. Otherwise the first six
            // characters are skipped, and the digits that follow give the count N of classes that
            // carry a threshold. A formula with no digits there, or shorter than seven characters,
            // fails.
            userClassTable = new List<UserClassDataCM5>();
            if (string.IsNullOrEmpty(userClassFormula))
            {
                return true;
            }
            IEnumerable<char> userClassDifinitionFormula = userClassFormula.ToCharArray();
            var startIndex = 6;
            string resultString = string.Empty;
            for (; startIndex < userClassDifinitionFormula.Count(); startIndex++)
            {
                var charText = userClassDifinitionFormula.ElementAtOrDefault(startIndex);
                if (!char.IsDigit(charText))
                {
                    break;
                }
                resultString += charText.ToString();
            }
            if (!int.TryParse(resultString, out var resultNumber))
            {
                return false;
            }

            // Example: after the six skipped characters, the text 2,"High",10,"Mid",5,"Low" gives
            // N of 2 and a starting index of 3. The loop yields (3,"10","High") and then
            // (2,"5","Mid"), and the tail after the loop yields (1,"","Low"). Reversing at the end
            // orders them 1, 2, 3.
            int index = resultNumber + 1;
            int validCount = 0;
            bool parseError = false;
            List<UserClassDataCM5> reverseList = new List<UserClassDataCM5>();
            do
            {
                // Each pass expects a comma, a quoted comment, a comma and then a threshold. A
                // missing character in that sequence ends the loop with parseError set.
                if (!(startIndex < userClassDifinitionFormula.Count() && userClassDifinitionFormula.ElementAtOrDefault(startIndex).Equals(','))) // ,
                {
                    parseError = true;
                    break;// ここに来たら変
                }
                startIndex += 1;
                if (!(startIndex < userClassDifinitionFormula.Count() && userClassDifinitionFormula.ElementAtOrDefault(startIndex).Equals('"'))) // "
                {
                    parseError = true;
                    break;// ここに来たら変
                }
                startIndex += 1;
                var comment = string.Empty;
                int commentLength = 0;
                // ElementAtOrDefault returns '\0' past the end instead of throwing. A comment with
                // no closing quote therefore collects NULs until the loop bound, and the comma
                // check after it fails.
                for (; commentLength < userClassDifinitionFormula.Count(); commentLength++)
                {
                    var charText = userClassDifinitionFormula.ElementAtOrDefault(startIndex);
                    if (charText.Equals('"'))
                    {
                        break;
                    }
                    comment += charText.ToString();
                    startIndex += 1;
                }
                startIndex += 1;
                if (!(startIndex < userClassDifinitionFormula.Count() && userClassDifinitionFormula.ElementAtOrDefault(startIndex).Equals(','))) // ,
                {
                    parseError = true;
                    break;// ここに来たら変
                }
                startIndex += 1;
                var threshold = string.Empty;
                int thresholdLength = 0;
                // A threshold is the run of digits, '.', '+' and '-' up to the next other
                // character. Reaching the end of the text inside it is a parse error. Example:
                // 10,"Mid" stops at the comma with "10". The value stays text and is not converted
                // to a number.
                for (; thresholdLength < userClassDifinitionFormula.Count(); thresholdLength++)
                {
                    if (!(startIndex < userClassDifinitionFormula.Count()))
                    {
                        parseError = true;
                        break;//おかしい
                    }
                    var charText = userClassDifinitionFormula.ElementAtOrDefault(startIndex);
                    if (!char.IsDigit(charText) && !charText.Equals('.') && !charText.Equals('+') && !charText.Equals('-'))
                    {
                        break;
                    }
                    threshold += charText.ToString();
                    startIndex += 1;
                }
                // A threshold run longer than 20 characters is rejected.
                if (thresholdLength > 20)
                {
                    parseError = true;
                    break; //おかしい
                }
                reverseList.Add(new UserClassDataCM5(index, threshold, comment, false));
                // The index counts down because the entries appear from the highest class down.
                // The test follows the body, so a count of 0 still reads one thresholded entry.
                index--; // 逆順で表示されているので戻す
                validCount++;
            } while (validCount < resultNumber);
            if (parseError)
            {
                return false;
            }

            // After the N entries, the lowest class must follow as a comma and a quoted comment
            // with no threshold. It receives the index left after counting down, which is 1 once N
            // passes have run.
            if (!(startIndex < userClassDifinitionFormula.Count() && userClassDifinitionFormula.ElementAtOrDefault(startIndex).Equals(','))) // ,
            {
                return false;// ここに来たら変
            }
            startIndex += 1;
            if (!(startIndex < userClassDifinitionFormula.Count() && userClassDifinitionFormula.ElementAtOrDefault(startIndex).Equals('"'))) // "
            {
                return false;// ここに来たら変
            }
            startIndex += 1;
            resultString = string.Empty;
            for (var i = 0; i < userClassDifinitionFormula.Count(); i++)
            {
                // Reaching the end of the text before the closing quote is an error, so an
                // unterminated last comment fails the whole parse.
                if (!(startIndex < userClassDifinitionFormula.Count()))
                {
                    parseError = true;
                    break; //おかしい
                }
                var charText = userClassDifinitionFormula.ElementAtOrDefault(startIndex);
                if (charText.Equals('"'))
                {
                    break;
                }
                resultString += charText.ToString();
                startIndex += 1;
            }
            if (parseError)
            {
                return false;
            }
            reverseList.Add(new UserClassDataCM5(index, string.Empty, resultString, false));

            // Reversing puts the entries in ascending class number, lowest first.
            // IsSameUserIndexTable compares classes by that position.
            for (var i = reverseList.Count - 1; i >= 0; i--)
            {
                userClassTable.Add(reverseList[i]);
            }

            return true;
        }

        private string ExtractValidString(string sourceString)
        {
            // Cuts the string at its first NUL, so anything after a terminator inside the
            // fixed-width field is dropped. Example: "AB\0xy" gives "AB". With no NUL (index -1)
            // the string comes back unchanged, and a NUL at position 0 also leaves it unchanged
            // because the test is index <= 0.
            int index = sourceString.IndexOf('\0');
            if (index <= 0)
            {
                return sourceString;
            }
            return sourceString.Substring(0, index);
        }

        #endregion プライベート操作
    }
}
