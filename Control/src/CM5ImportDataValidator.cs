/*
 * Provides helpers that turn raw settings-file values into instrument settings values and check
 * them against the connected instrument. Integer codes are scaled into doubles: parametric values
 * are divided by 100, and tolerances are divided by 10 or 1000 and negated for lower limits.
 * Stored custom color strings are looked up by color space, with a fallback entry. The firmware
 * version is tested against an inclusive min–max range. A user index table is built slot by slot,
 * taking each slot from the file, then the instrument, then a blank entry, and validating the file
 * rows.
 */
namespace Control
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Version1形式の設定値変換クラスのスーパークラス
    /// </summary>
    internal class CM5ImportDataValidator
    {
        /// <summary>
        /// 任意の倍数にするのが必要な許容差
        /// </summary>
        private static readonly string[] _multipliedByThousandList = new[] { "ID_TOLERANCE_DSX", "ID_TOLERANCE_DSY" };

        /// <summary>
        /// CR-5機種でサポートする「ユーザ指定カラー」を取得する
        /// </summary>
        private static readonly DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum[] _colorValueCR5List =
            {
                DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum.L10E00k00
            };

        /// <summary>
        /// 自機種では存在しないが、機器がサポートしているので
        /// 機器に送信する必要があるデータの一覧
        /// </summary>
        public Dictionary<string, string> NotSupportedList { get; private set; }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public CM5ImportDataValidator()
        {
            // Starts empty; nothing in this class adds entries, so filling it is left to the code
            // that uses the validator.
            NotSupportedList = new Dictionary<string, string>();
        }

        /// <summary>
        /// Parametricの値の設定を行う
        /// </summary>
        /// <param name="parametric">
        /// Parametricを示す数値
        /// </param>
        /// <returns>
        /// 引数の値/100の値
        /// </returns>
        public double SetParametricValue(ushort parametric)
        {
            // Divides by 100.0 rather than 100 so the result keeps its fraction; for example, 150
            // gives 1.5 instead of 1.
            return parametric / 100.0;
        }

        /// <summary>
        /// デフォルトの公差データを設定する
        /// </summary>
        /// <param name="itemCode">
        /// 項目コード
        /// </param>
        /// <param name="upperLimit">
        /// 上限値
        /// </param>
        /// <param name="lowerLimit">
        /// 下限値
        /// </param>
        /// <param name="upperActive">
        /// 上限アクティブ
        /// </param>
        /// <param name="lowerActive">
        /// 下限アクティブ
        /// </param>
        /// <param name="toleranceType">
        /// 公差値のタイプ
        /// </param>
        /// <returns>
        /// 公差データ
        /// </returns>
        public ToleranceTableCM5 SetDefaultToleranceData(
            string itemCode,
            ushort upperLimit,
            ushort lowerLimit,
            byte upperActive,
            byte lowerActive,
            CM5InstSettingsData.ToleranceTypeEnum toleranceType)
        {
            // The upper limit stays positive and the lower limit is negated, so a raw 15 for an
            // ordinary code gives 1.5 and -1.5. Convert.ToBoolean treats any nonzero byte as true.
            return new ToleranceTableCM5
            {
                ItemCode = itemCode,
                UpperLimit = SetToleranceValue(itemCode, upperLimit, false),
                LowerLimit = SetToleranceValue(itemCode, lowerLimit, true),
                IsUpperActive = Convert.ToBoolean(upperActive),
                IsLowerActive = Convert.ToBoolean(lowerActive),
                ToleranceType = toleranceType
            };
        }

        /// <summary>
        /// 公差値をセットする
        /// </summary>
        /// <param name="itemCode">
        /// 項目コード
        /// </param>
        /// <param name="defaultTolerance">
        /// デフォルトの公差値
        /// </param>
        /// /// <param name="isNeg">
        /// マイナス値にするかのフラグ
        /// </param>
        /// <returns>公差をセットする</returns>
        private double SetToleranceValue(string itemCode, ushort defaultTolerance, bool isNeg = false)
        {
            var base10or1000 = 10.0;

            // Lookup is an exact, case-sensitive string match; any code not in the list keeps the
            // divisor of 10.
            if (_multipliedByThousandList.Contains(itemCode))
            {
                base10or1000 = 1000.0;
            }

            var value = (double)defaultTolerance / base10or1000;

            // Example: ID_TOLERANCE_DSX with 250 gives 0.25, or -0.25 when isNeg is true; another
            // code with 250 gives 25.0.
            return isNeg ? value * -1.0 : value;
        }

        /// <summary>
        /// 辞書型で保持する「User-Specified」のCustomDisplayColorValueDataを、機種、
        /// 色空間等をもとに抽出する。
        /// </summary>
        /// <param name="customColorValue">
        /// ユーザ指定カラーの辞書型で保持するデータ
        /// </param>
        /// <param name="colorSpace">
        /// 色空間
        /// </param>
        /// <param name="instName">
        /// 機種の名称
        /// </param>
        /// <returns>
        /// CustomDisplayColorValueData
        /// </returns>
        public string SetCustomColorValueUserIndex(
            Dictionary<DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum, string> customColorValue,
            int colorSpace,
            string instName)
        {
            // CR-5の場合はリストに含まれる色空間であれば、デフォルトのデータを取得する。
            if (InstrumentHandlerFactory.CR5 == instName &&
                _colorValueCR5List.Contains((DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum)colorSpace))
            {
                // For CR-5, a color space in the CR-5 list (only L10E00k00) is redirected to the
                // L00aSb entry even if the dictionary has its own entry. A missing L00aSb key
                // makes the indexer throw KeyNotFoundException.
                return customColorValue[DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum.L00aSb];
            }

            // 取得出来ない場合は仕様に従ってデフォルトのデータを取得する。
            if (!customColorValue.ContainsKey((DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum)colorSpace))
            {
                // colorSpace is cast to the enum without range checking, so an undefined integer
                // simply misses the dictionary and falls back to L00aSb.
                return customColorValue[DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum.L00aSb];
            }

            return customColorValue[(DradeVio.Hathor.Sensors.CM5Sensor.CM5.CustomDisplayColorValueEnum)colorSpace];
        }

        /// <summary>
        /// 必須ファームバージョン以上の条件を満たしているかを返却する
        /// </summary>
        /// <param name="firmwareVersion">
        /// インスタンスの現バージョン
        /// </param>
        /// <returns>
        /// 条件を満たす:true, それ以外:false
        /// </returns>
        public bool IsConditionFileVersion(string firmwareVersion)
        {
            var currnetVersion = FirmwareVersion.Parse(firmwareVersion);
            var minVersion = FirmwareVersion.Parse(CM5InstSettingsData.FirmwareMinVersion);
            var maxVersion = FirmwareVersion.Parse(CM5InstSettingsData.FirmwareMaxVersion);

            // Both bounds are inclusive: a version equal to FirmwareMinVersion or
            // FirmwareMaxVersion passes, and only versions outside that range return false.
            if (currnetVersion.CompareTo(minVersion) >= 0
                && currnetVersion.CompareTo(maxVersion) <= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 機器の状態からユーザ指標テーブルのバリデーションを返却する
        /// </summary>
        /// <param name="fileUserIndexTable">
        /// ファイル由来のユーザ指標テーブル
        /// </param>
        /// <param name="instrumentUserIndexTable">
        /// 機器由来のユーザ指標テーブル
        /// </param>
        /// <param name="connectedFirmwareVersion">
        /// 機器のファームバージョン
        /// </param>
        /// <param name="isCR5">
        /// true：CR-5機種, それ以外：false
        /// </param>
        /// <returns>
        /// ユーザ指標テーブル
        /// </returns>
        public List<UserIndexTable> ValidateUserIndexTable(
            List<UserIndexTable> fileUserIndexTable,
            List<UserIndexTable> instrumentUserIndexTable,
            string connectedFirmwareVersion,
            bool isCR5 = false)
        {
            var userEquationTable = new List<UserIndexTable>();

            var cm5UserIndexValidator = new CM5UserIndexValidator();

            // Firmware 1.20.0000 or later uses UserIndexMax, and anything earlier uses
            // UserIndexMaxBeforV1_1; this count sets how many rows the result has in every branch.
            var userIndexMax = FirmwareVersion.Parse(connectedFirmwareVersion).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0 ?
                CM5InstSettingsData.UserIndexMax : CM5InstSettingsData.UserIndexMaxBeforV1_1;

            if (isCR5 && userIndexMax == CM5InstSettingsData.UserIndexMaxBeforV1_1)
            {
                // ファムバージョンがV1.20未満の状態のCR-5を接続している場合は
                // ユーザ指標テーブルの情報が初期データになってしまう
                // ため、クライアントの初期データをセットする
                for (int index = 0; index < userIndexMax; index++)
                {
                    // In this branch both the file table and the instrument table are ignored;
                    // every slot becomes a blank entry, with index + 1 passed as the first
                    // constructor argument, so slot 0 gets 1.
                    userEquationTable.Add(new UserIndexTable(index + 1, string.Empty, string.Empty, string.Empty, false, false));
                }
            }
            else
            {
                // 機器と、ファイルに含まれる情報からバリデーションをチェックする
                for (int index = 0; index < userIndexMax; index++)
                {
                    // Slots are filled by position: from the file while it has rows, then from the
                    // instrument, then blank. Example: max 10, 3 file rows and 5 instrument rows
                    // gives file rows 0–2, instrument rows 3–4 and blanks 5–9.
                    if (index < fileUserIndexTable.Count)
                    {
                        // Rows whose three strings are all null or empty skip validation and pass
                        // through as they are.
                        if (!string.IsNullOrEmpty(fileUserIndexTable[index].UserIndexName) ||
                            !string.IsNullOrEmpty(fileUserIndexTable[index].UserIndexDifinitionFormula) ||
                            !string.IsNullOrEmpty(fileUserIndexTable[index].UserClassDifinitionFormula))
                        {
                            string formula;

                            // The first failing row throws and aborts the whole table, so no
                            // partial result is returned.
                            if (!cm5UserIndexValidator.ValidateUserIndexName(fileUserIndexTable[index].UserIndexName))
                            {
                                throw new System.Exception("ID_ERROR_USEREQUATION_NAME");
                            }

                            if (!cm5UserIndexValidator.ValidateUserIndexFormula(fileUserIndexTable[index], out formula, true))
                            {
                                throw new System.Exception("ID_ERROR_USEREQUATION");
                            }

                            // The normalized formula is written back into the caller's file list
                            // object before the class check, so ValidateUserClass sees the
                            // rewritten definition formula.
                            fileUserIndexTable[index].UserIndexDifinitionFormula = formula;

                            if (!cm5UserIndexValidator.ValidateUserClass(fileUserIndexTable[index], out formula))
                            {
                                throw new System.Exception("ID_ERROR_USEREQUATION");
                            }

                            fileUserIndexTable[index].UserClassDifinitionFormula = formula;
                        }

                        // Adds the same object as the file list, including any formulas rewritten
                        // above, rather than a copy.
                        userEquationTable.Add(fileUserIndexTable[index]);
                    }
                    else if (index < instrumentUserIndexTable.Count)
                    {
                        userEquationTable.Add(instrumentUserIndexTable[index]);
                    }
                    else
                    {
                        // Blank rows use the same numbering as above, so a short file and
                        // instrument list still yields exactly userIndexMax rows.
                        userEquationTable.Add(new UserIndexTable(index + 1, string.Empty, string.Empty, string.Empty, false, false));
                    }
                }
            }

            return userEquationTable;
        }
    }
}
