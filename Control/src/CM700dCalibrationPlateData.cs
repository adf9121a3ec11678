/*
 * Holds white calibration plate spectral data for four measurement conditions (MAV/SCI, MAV/SCE,
 * SAV/SCI, SAV/SCE), each as a dictionary keyed by wavelength, together with the wavelength range
 * and pitch that define that grid. The parameterized constructor sets the range, derives DataCount
 * from it, and then creates the plate ID and the four empty tables. The parameterless constructor
 * leaves the tables and ID null. SetWhiteCalibrationPlateData builds a wavelength-keyed dictionary
 * from MinWaveLength and WaveLengthPitch, so those must be set before it is called. It returns the
 * dictionary and does not store it in any of the four properties.
 */
using System.Collections.Generic;

namespace Control
{
    public class CM700dCalibrationPlateData
    {
        /// <summary>
        /// With these defaults the constructor's count formula would give (700 - 400) / 10 + 1 = 31
        /// points.
        /// </summary>
        public static readonly int MIN_WAVE_LENGTH = 400;
        public static readonly int MAX_WAVE_LENGTH = 700;
        public static readonly int WAVE_LENGTH_PITCH = 10;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM700dCalibrationPlateData()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="minWaveLength">最小波長</param>
        /// <param name="maxWaveLength">最大波長</param>
        /// <param name="waveLengthPitch">波長ピッチ</param>
        public CM700dCalibrationPlateData(int minWaveLength, int maxWaveLength, int waveLengthPitch)
        {
            this.MinWaveLength = minWaveLength;
            this.MaxWaveLength = maxWaveLength;
            this.WaveLengthPitch = waveLengthPitch;
            // The count includes both ends of the range. Integer division truncates, so 400 to 705
            // at pitch 10 still gives 31 points. A pitch of 0 throws DivideByZeroException.
            this.DataCount = (maxWaveLength - minWaveLength) / waveLengthPitch + 1;
            // Runs after the range fields are set. It only resets the ID and the four tables and
            // does not size them from DataCount.
            Initialize();
        }

        /// <summary>
        /// 最小波長
        /// </summary>
        public int MinWaveLength { get; set; }

        /// <summary>
        /// 最大波長
        /// </summary>
        public int MaxWaveLength { get; set; }

        /// <summary>
        /// 波長ピッチ
        /// </summary>
        public int WaveLengthPitch { get; set; }

        /// <summary>
        /// データ数
        /// </summary>
        public int DataCount { get; set; }

        /// <summary>
        /// 白色キャリブレーションプレートのID
        /// </summary>
        public string WhitePlateID { get; set; }
        /// <summary>
        /// MAVモード、SCI条件時の白色キャリブレーションプレートの分光データ
        /// </summary>
        public IDictionary<int, double> MavSciWhiteCalibrationPlateData { get; set; }
        /// <summary>
        /// MAVモード、SCE条件時の白色キャリブレーションプレートの分光データ
        /// </summary>
        public IDictionary<int, double> MavSceWhiteCalibrationPlateData { get; set; }
        /// <summary>
        /// SAVモード、SCI条件時の白色キャリブレーションプレートの分光データ
        /// </summary>
        public IDictionary<int, double> SavSciWhiteCalibrationPlateData { get; set; }
        /// <summary>
        /// SAVモード、SCE条件時の白色キャリブレーションプレートの分光データ
        /// </summary>
        public IDictionary<int, double> SavSceWhiteCalibrationPlateData { get; set; }
        /// <summary>
        /// ファイル読み取りした時のCM-700d計器名
        /// </summary>
        public string CalibrationPlateFileInstrumentName { get; set; }

        /// <summary>
        /// 白色キャリブレーションプレート分光データ取得
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public IDictionary<int, double> SetWhiteCalibrationPlateData(double[] data)
        {
            Dictionary<int, double> wavelengthDic = new Dictionary<int, double>();
            int counter = 0;
            foreach (var val in data) {
                // Element i maps to MinWaveLength + i * pitch, so with 400 and 10 the third value
                // (i = 2) lands on 420. Keys continue past MaxWaveLength when data holds more than
                // DataCount values.
                int waveLength = this.MinWaveLength + counter * this.WaveLengthPitch;
                // Add throws ArgumentException on a repeated key, which happens when the pitch is
                // 0 and data holds more than one value.
                wavelengthDic.Add(waveLength, val);
                counter++;
            }
            return wavelengthDic;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            // Only the parameterized constructor calls this, so the ID starts as an empty string
            // and each table starts as a new empty dictionary.
            this.WhitePlateID = string.Empty;
            this.MavSciWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.MavSceWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.SavSciWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.SavSceWhiteCalibrationPlateData = new Dictionary<int, double>();
        }
    }

}
