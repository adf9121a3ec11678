/*
 * Holds one white calibration plate's data: its ID, a wavelength grid given by min, max, pitch and
 * count, and one array of values per measurement angle. Values live in a dictionary keyed by Angle
 * that starts empty. AddCalibrationPlateData fills it, and GetCalibrationWaveList reads an entry
 * back as a copy.
 */
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// CalibrationPlateDataクラス
    /// </summary>
    public class CalibrationPlateData_M6
    {
        /// <summary>
        /// Twelve angles, six left and six right; each is used as a dictionary key.
        /// </summary>
        public enum Angle
        {
            LM15,
            L15,
            L25,
            L45,
            L75,
            L110,
            RM15,
            R15,
            R25,
            R45,
            R75,
            R110
        }
        #region Const変数
        /// <summary>拡張子</summary>
        public static readonly string FileExtension = ".cw6";
        #endregion

        #region プロパティ

        /// <summary>
        /// WhitePlate情報
        /// </summary>
        public int WhitePlateID { get; set; }
        /// <summary>
        /// 開始波長
        /// </summary>
        public int MinWaveLength { get; set; }
        /// <summary>
        /// 終了波長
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
        /// ホワイトキャリブレーションデータリスト
        /// </summary>
        public Dictionary<Angle, double[]> WhiteCalibrationPlateData { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// Creating the dictionary here lets AddCalibrationPlateData be called straight away, and
        /// the other constructor chains to this one for the same reason.
        /// </summary>
        public CalibrationPlateData_M6()
        {
			WhiteCalibrationPlateData = new Dictionary<Angle, double[]>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="whitePlateID">ホワイトプレートID</param>
        /// <param name="minWaveLength">最小波長</param>
        /// <param name="maxWaveLength">最大波長</param>
        /// <param name="waveLengthPitch">波長ピッチ</param>
        /// <param name="dataCount">データカウント</param>
        public CalibrationPlateData_M6(int whitePlateID, int minWaveLength, int maxWaveLength, int waveLengthPitch,
            int dataCount) 
            : this()
        {
            WhitePlateID = whitePlateID;
  
            MinWaveLength = minWaveLength;
            MaxWaveLength = maxWaveLength;
            WaveLengthPitch = waveLengthPitch;
            // DataCount is stored as given and is not checked against the min, max and pitch
            // values.
            DataCount = dataCount;
    
        }

        /// <summary>
        /// CalibrationPlateDataに、角度ごとの波長データを追加
        /// </summary>
        /// <param name="m6Angle"></param>
        /// <param name="data">角度ごとの波長データ</param>
        public void AddCalibrationPlateData(Angle m6Angle, List<double> data)
        {
            // Stores an array copy, so later changes to the caller's list don't reach the stored
            // data. Dictionary.Add throws ArgumentException if the angle already has data.
            WhiteCalibrationPlateData.Add(m6Angle, data.ToArray());
        }

        /// <summary>
        /// 標準画用紙の波長データ部分(キー値がarrayIndexになる)を、リストオブジェクトに変換し、返す
        /// </summary>
        /// <param name="m6Angle"></param>
        /// <returns>標準画用紙の波長データ部分(キー値がarrayIndexになる)を格納している、リストオブジェクト</returns>
        public List<double> GetCalibrationWaveList(Angle m6Angle)
        {
            double[] ret;
            if (WhiteCalibrationPlateData.TryGetValue(m6Angle, out ret))
            {
                // Returns a new list each time, so edits by the caller leave the stored array
                // unchanged.
                return new List<double>(ret);
            }
            else
            {
                // An angle that was never added is reported with the key ID_ERROR_WRITECALDATA
                // rather than as a KeyNotFoundException.
                throw new System.Exception("ID_ERROR_WRITECALDATA");
            }
        }

        #endregion
    }
}
