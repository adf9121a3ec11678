/*
 * Reads a Shift-JIS white calibration file and returns its plate ID, wavelength grid and per-angle
 * values as a CalibrationPlateData_M6. The file is read strictly line by line. First comes a
 * tab-separated line whose first field is the plate ID, then a fixed-width wavelength line, then
 * twelve blocks. Each block is a header line followed by DataCount numeric lines. The wavelength
 * grid is checked against the instrument's data before any block is read. Every failure inside the
 * import surfaces as an Exception whose message is one of the keys in errMessageList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Control
{
    /// <summary>
    /// キャリブレーションデータファイルインポートクラス(TCD-SS1000Pのもの)
    /// </summary>
    public class CalibrationPlateDataFileImport_M6
    {
        #region Private定数
        /// <summary>プレートID格納indext</summary>
        private const int INDEX_PlATE_ID = 0;

        /// <summary>タブ区切り</summary>
        private const char Delimiter = '\t';
        #endregion

        #region Private変数
        /// <summary>
        /// エラーメッセージリスト
        /// </summary>
        private List<string> errMessageList;

        /// <summary>
        /// Insertion order fixes the order the angle blocks must appear in the file: angles in
        /// ascending order, each as its left block then its right block. This order differs
        /// from the enum declaration order and must not be re-sorted.
        /// </summary>
        private IDictionary<CalibrationPlateData_M6.Angle, string> _angleCommentDictionary = new Dictionary
            <CalibrationPlateData_M6.Angle, string>()
        {
            {CalibrationPlateData_M6.Angle.LM15, "AS-15 L"},
            {CalibrationPlateData_M6.Angle.RM15, "AS-15 R"},
            {CalibrationPlateData_M6.Angle.L15, "AS15 L"},
            {CalibrationPlateData_M6.Angle.R15, "AS15 R"},
            {CalibrationPlateData_M6.Angle.L25, "AS25 L"},
            {CalibrationPlateData_M6.Angle.R25, "AS25 R"},
            {CalibrationPlateData_M6.Angle.L45, "AS45 L"},
            {CalibrationPlateData_M6.Angle.R45, "AS45 R"},
            {CalibrationPlateData_M6.Angle.L75, "AS75 L"},
            {CalibrationPlateData_M6.Angle.R75, "AS75 R"},
            {CalibrationPlateData_M6.Angle.L110, "AS110 L"},
            {CalibrationPlateData_M6.Angle.R110, "AS110 R"}
        };
        #endregion
        
        #region メソッド

        /// <summary>
        /// Fills the key list that GetErrMessage checks, so it must run before any import.
        /// </summary>
        public CalibrationPlateDataFileImport_M6()
        {
            SetErrMessageList();			
            // The files are Shift-JIS, which .NET reads once the code page provider is registered.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        #region パブリック
        /// <summary>
        /// CW6ファイル取込み
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="connectedInstInfo">ConnectedInstInfo</param>
        /// <param name="calibDataFromInstrumentHandler">ConnectedデータからCalibrationPlateDataをとったもの</param>
        /// <returns></returns>
        public CalibrationPlateData_M6 WhiteCalibrationDataImportForM6(string filePath, ConnectedInstInfo connectedInstInfo,
            CalibrationPlateData_M6 calibDataFromInstrumentHandler)
        {
            // Built fresh on each call, so nothing from an earlier import carries over.
            var calibData = new CalibrationPlateData_M6();
            try
            {
                using (StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    // 1行目(WhitePlate)
                    string lines = reader.ReadLine();
                    // A line with no tab still splits into one field, so the ID is the whole line.
                    // Int32.Parse throws on non-integer text, and an empty file gives a null line
                    // that fails in Split. Both cases end in ID_ERROR_READCALFILEDATA through the
                    // general catch.
                    calibData.WhitePlateID = Int32.Parse(GetPlateIDorInstrument(lines, INDEX_PlATE_ID));

                    // 2行目(波長情報)
                    lines = reader.ReadLine();
                    // Sets MinWaveLength, MaxWaveLength, WaveLengthPitch and DataCount in place.
                    // DataCount then fixes how many value lines every angle block must have.
                    calibData = GetWaveLength(lines, calibData);
                    // The file is rejected before any block is read unless all four grid values
                    // equal the instrument's.
                    if (!CheckPitch(calibData, calibDataFromInstrumentHandler))
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // ファイル読込み
                    calibData.WhiteCalibrationPlateData = new Dictionary<CalibrationPlateData_M6.Angle, double[]>();
                    foreach (var keyValuePair in _angleCommentDictionary)
                    {
                        // At end of file ReadLine returns null, which never equals a header, so a
                        // truncated file fails here. Headers are compared exactly, spaces and case
                        // included, and no blank line may come before a header.
                        lines = reader.ReadLine();
                        //「AS-15 L」とかのコメント
                        if (lines != keyValuePair.Value)
                        {
                            throw new Exception("ID_ERROR_READCALFILEDATA");
                        }
                        // Consumes exactly DataCount lines from the shared reader, so the next
                        // loop pass reads the following block's header. With 39 values per block,
                        // the twelve blocks take 12 × 40 = 480 lines after the first two.
                        calibData.AddCalibrationPlateData(keyValuePair.Key, GetWaveDataList(reader, calibData.DataCount));
                    }
                }
                return calibData;
            }
            catch (FileNotFoundException)
            {
                // Only a missing file gets its own key; this exception is not caught again by the
                // handler below.
                throw new Exception("ID_ERROR_READCALFILE_CW6");
            }
            catch (Exception e)
            {
                // Keys thrown on purpose above pass through unchanged. Parse errors, null lines
                // and any other exception text collapse into ID_ERROR_READCALFILEDATA.
                throw new Exception(GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }
        #endregion

        #region プライベート
        /// <summary>
        /// 波長取得
        /// </summary>
        /// <param name="pReadLine">波長が格納されている文字列</param>
        /// <param name="calibData">指定したCalibrationPlateDataオブジェクト</param>
        /// <returns>波長がセットされた、CalibrationPlateDataのオブジェクト</returns>
        private CalibrationPlateData_M6 GetWaveLength(string pReadLine, CalibrationPlateData_M6 calibData)
        {
            // Fixed-width layout uses characters 0-2, 4-6 and 8-9, so "360 740 10" gives 360, 740
            // and 10. A shorter line makes Substring throw.
            calibData.MinWaveLength = Int32.Parse(pReadLine.Substring(0, 3));
            calibData.MaxWaveLength = Int32.Parse(pReadLine.Substring(4, 3));
            calibData.WaveLengthPitch = Int32.Parse(pReadLine.Substring(8, 2));
            // Counts both ends of the range: (740 - 360) / 10 + 1 = 39. Integer division drops any
            // remainder, and a pitch of 0 throws DivideByZeroException.
            calibData.DataCount = (calibData.MaxWaveLength - calibData.MinWaveLength) / calibData.WaveLengthPitch + 1;
            return calibData;
        }

        /// <summary>
        /// ID(ホワイトプレートNo or 測色機器)取得
        /// </summary>
        /// <param name="pReadLine">ID(ホワイトプレートNo or 測色機器)が格納されている文字列</param>
        /// <param name="pIndex">欲しい値のIndex</param>
        /// <returns>ID(ホワイトプレートNo or 測色機器)継続値</returns>
        private string GetPlateIDorInstrument(string pReadLine, int pIndex)
        {
            string[] data = pReadLine.Split(Delimiter);
            // Returns an empty string instead of throwing when the line has too few fields; the
            // caller's Int32.Parse then rejects it.
            if (data.Length < pIndex + 1)
            {
                return string.Empty;
            }
            else
            {
                return data[pIndex];
            }
        }

        /// <summary>
        /// データ間隔、データ数が正しいか、確認
        /// </summary>
        /// <param name="pCalibrationPlateData">ファイルから取得したcaliblationPlateData</param>
        /// <returns></returns>
        private bool CheckPitch(CalibrationPlateData_M6 pCalibrationPlateData, CalibrationPlateData_M6 calibDataFromInstrumentHandler)
        {
            // Compares the four values in order and stops at the first mismatch, so the result is
            // true only when all of them match.
            bool ret = false;
            if (pCalibrationPlateData.MinWaveLength != calibDataFromInstrumentHandler.MinWaveLength)
            {
                return ret;
            }

            if (pCalibrationPlateData.MaxWaveLength != calibDataFromInstrumentHandler.MaxWaveLength)
            {
                return ret;
            }

            if (pCalibrationPlateData.WaveLengthPitch != calibDataFromInstrumentHandler.WaveLengthPitch)
            {
                return ret;
            }

            if (pCalibrationPlateData.DataCount != calibDataFromInstrumentHandler.DataCount)
            {
                return ret;
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// 指定したStreamReaderオブジェクトからdataCountで指定した数の値を取得し、リストにする
        /// </summary>
        /// <param name="reader">StreamReaderオブジェクト</param>
        /// <param name="dataCount">呼び出し側が求めてる値の個数</param>
        /// <returns>値が格納された、リスト</returns>
        private List<double> GetWaveDataList(StreamReader reader, int dataCount)
        {
            List<double> ret = new List<double>();
            for (int i = 0; i < dataCount; i++)
            {
                // Reads one value per line and advances the shared reader.
                ret.Add(NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
            }
            return ret;
        }

        /// <summary>
        /// 指定した例外をもとに、指定したエラーリスト中から、例外に設定されているメッセージもとに、適切なエラーメッセージ(キー値)を取得する。
        /// </summary>
        /// <param name="pThrowMessage">指定した例外の対象が持つメッセージ</param>
        /// <param name="pDefaultMessage">デフォルトのメッセージ</param>
        /// <returns></returns>
        private string GetErrMessage(string pThrowMessage, string pDefaultMessage)
        {
            // Only known keys are passed on. With the default used here, callers always get one of
            // the listed keys and never raw runtime text.
            if (errMessageList.Contains(pThrowMessage))
            {
                return pThrowMessage;
            }
            else
            {
                return pDefaultMessage;
            }
        }

        private void SetErrMessageList()
        {
            // Rebuilt from scratch, so calling it again adds no duplicates.
            errMessageList = new List<string>();
            errMessageList.Add("ID_ERROR_READCALFILE_CW6");
            errMessageList.Add("ID_ERROR_READCALFILEDATA");
            errMessageList.Add("ID_ERROR_SELECTCALFILE");
        }
        #endregion
        
        #endregion
    }
}
