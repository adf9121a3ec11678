using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// CM-5の校正プレートファイル用データモデル
    /// </summary>
    public class CM5CalibrationPlateData
    {
        /// <summary>
        /// 最小波長
        /// </summary>
        public static readonly int MIN_WAVE_LENGTH = 360;

        /// <summary>
        /// 最大波長
        /// </summary>
        public static readonly int MAX_WAVE_LENGTH = 740;

        /// <summary>
        /// 波長間隔
        /// </summary>
        public static readonly int WAVE_LENGTH_PITCH = 10;

        /// <summary>
        /// 最小波長
        /// </summary>
        public int MinWaveLength { get; set; }

        /// <summary>
        /// 最大波長
        /// </summary>
        public int MaxWaveLength { get; set; }

        /// <summary>
        /// 波長間隔
        /// </summary>
        public int WaveLengthPitch { get; set; }

        /// <summary>
        /// データ個数
        /// </summary>
        public int DataCount { get; set; }

        /// <summary>
        /// 校正用プレートID
        /// </summary>
        public string WhitePlateID { get; set; }

        /// <summary>
        /// 白色板校正データの反射率：VisLights Excluded(SCI)
        /// </summary>
        public IDictionary<int, double> RefLavSciUserCalibrationPlateData { get; set; }

        /// <summary>
        /// 白色板校正データの反射率：VisLights Included(SCE)
        /// </summary>
        public IDictionary<int, double> RefLavSceUserCalibrationPlateData { get; set; }

        /// <summary>
        /// 白色板校正データの反射率：UV Light Included(SCI)
        /// </summary>
        public IDictionary<int, double> RefMavSciUserCalibrationPlateData { get; set; }

        /// <summary>
        /// 白色板校正データの反射率：UV Light Included(SCE)
        /// </summary>
        public IDictionary<int, double> RefMavSceUserCalibrationPlateData { get; set; }

        /// <summary>
        /// 白色板校正データの反射率：UV Light Exclusion(SCI)
        /// </summary>
        public IDictionary<int, double> RefSavSciUserCalibrationPlateData { get; set; }

        /// <summary>
        /// 白色板校正データの反射率：UV Light Exclusion(SCE)
        /// </summary>
        public IDictionary<int, double> RefSavSceUserCalibrationPlateData { get; set; }

        /// <summary>
        /// ペトリ皿の使用に伴う白色板校正データの反射率 For Petri dish：VisLights Excluded(SCE)
        /// </summary>
        public IDictionary<int, double> RefPlateLavSceUserCalibrationPlateData { get; set; }

        /// <summary>
        /// ペトリ皿の使用に伴う白色板校正データの反射率 For Petri dish：UV Light Exclusion(SCE)
        /// </summary>
        public IDictionary<int, double> RefPlateSavSceUserCalibrationPlateData { get; set; }

        /// <summary>
        /// キャリプレートファイル取込機種名称（プレートファイル用の機器情報）
        /// </summary>
        public string CalibrationPlateFileInstrumentName { get; set; }
        
        /// <summary>
        /// 引数で受け取ったリストをDictionaryに格納して返す
        /// </summary>
        /// <param name="data">Iterateするリスト</param>
        /// <returns>Keyに波長を格納したDictionaryのリスト</returns>
        public IDictionary<int, double> SetUserCalibrationPlateData(double[] data)
        {
            // Keys are wavelengths, so a duplicate key from a zero pitch makes Add throw on the
            // second value.
            var setDataDictionary = new Dictionary<int, double>();
            // This starting value is always overwritten inside the loop, and an empty array
            // returns an empty dictionary.
            var waveLength = MinWaveLength;
            // Keyに波長、ValueにuserCalibrationPlateDataを代入する
            var i = 0;
            foreach (var ucpData in data)
            {
                // Wavelength for index i is MinWaveLength + i * WaveLengthPitch; with 360 and 10,
                // values 0, 1, 2 map to 360, 370, 380.
                waveLength = MinWaveLength + i * WaveLengthPitch;
                // The key count follows the array length, not DataCount, so a longer array adds
                // keys past MaxWaveLength.
                setDataDictionary.Add(waveLength, ucpData);
                i++;
            }
            return setDataDictionary;
        }

        /// <summary>
        /// 各変数の初期化
        /// </summary>
        private void Initialize()
        {
            // Only the three-argument constructor runs this, so the parameterless constructor
            // leaves the ID and every dictionary null until they are assigned.
            WhitePlateID = string.Empty;

            RefLavSciUserCalibrationPlateData = new Dictionary<int, double>();
            RefLavSceUserCalibrationPlateData = new Dictionary<int, double>();
            RefMavSciUserCalibrationPlateData = new Dictionary<int, double>();
            RefMavSceUserCalibrationPlateData = new Dictionary<int, double>();
            RefSavSciUserCalibrationPlateData = new Dictionary<int, double>();
            RefSavSceUserCalibrationPlateData = new Dictionary<int, double>();
            RefPlateLavSceUserCalibrationPlateData = new Dictionary<int, double>();
            RefPlateSavSceUserCalibrationPlateData = new Dictionary<int, double>();
        }

        /// <summary>
        /// コンストラクタ：CM5CalibrationPlateData
        /// </summary>
        public CM5CalibrationPlateData() { }

        /// <summary>
        /// コンストラクタ：CM5CalibrationPlateData
        /// </summary>
        /// <param name="minWaveLength">最小波長</param>
        /// <param name="maxWaveLength">最大波長</param>
        /// <param name="waveLengthPitch">波長間隔</param>
        public CM5CalibrationPlateData(int minWaveLength, int maxWaveLength, int waveLengthPitch)
        {
            // Stored unchecked; nothing here compares them against the MIN, MAX and PITCH
            // constants above.
            MinWaveLength = minWaveLength;
            MaxWaveLength = maxWaveLength;
            WaveLengthPitch = waveLengthPitch;
            // Both end points are counted: (740 - 360) / 10 + 1 = 39 values. Integer division
            // drops a remainder, and a pitch of zero throws DivideByZeroException.
            DataCount = (maxWaveLength - minWaveLength) / waveLengthPitch + 1;
            Initialize();
        }
    }
}
