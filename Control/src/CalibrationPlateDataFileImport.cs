/*
 * Reads calibration-plate data files written as Shift-JIS text and fills a CalibrationPlateData
 * for each supported instrument model. Each public import method creates an empty
 * CalibrationPlateData. It then either parses one file inline or passes the object by ref to
 * private readers that run in sequence, the second opening the same path with its extension
 * swapped. White-plate readers take a tab-separated header line, a fixed-column wavelength line
 * checked against the instrument's own range, one skipped line, then one value per wavelength.
 * Gloss readers take the header and a single value. Failures while reading are rethrown as an
 * Exception whose message is a message ID chosen by GetNoFileErrorMessage or GetErrMessage.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Control {

    /// <summary>
    /// Keeps no state between imports apart from errMessageList, so one instance can serve repeated
    /// imports; each public method builds and returns its own CalibrationPlateData.
    /// </summary>
    public class CalibrationPlateDataFileImport {

        /// <summary>
        /// 白色板IDの格納位置
        /// </summary>
        private const int INDEX_PlATE_ID = 0;

        /// <summary>
        /// 計測器名称の格納位置
        /// </summary>
        private const int INDEX_INSTRUMENT_ID = 1;

        /// <summary>
        /// 区切り文字
        /// </summary>
        private const Char Delimiter = '\t';

        /// <summary>
        /// エラーメッセージリスト
        /// </summary>
        private List<string> errMessageList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalibrationPlateDataFileImport() {
            // Fills errMessageList before any reader can run, because every reader's general catch
            // looks the caught message up in it through GetErrMessage.
            SetErrMessageList();
            // The files are Shift-JIS, which .NET reads once the code page provider is registered.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmav及びsavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor25cG(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // The mav reader runs first and the .cws reader second on the same object. The second
            // pass overwrites WhitePlateID and the wavelength fields with the .cws values and adds
            // SavWhiteCalibrationPlateData, so both files must pass CheckPitch for the import to
            // return.
            var calibData = new CalibrationPlateData();

            this.ReadWhiteCalibrationDataMav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);
            this.ReadWhiteCalibrationDataSav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);

            return calibData;
        }

        /// <summary>
        /// 指定されたファイルパスのmavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="calibData">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        private void ReadWhiteCalibrationDataMav(string filePath, ref CalibrationPlateData calibData, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // The whole read sits in one try block, so any parse error, short line, failed check
            // or open error below is turned into a message ID by the two catch clauses.
            try {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    // The header is split on tabs and field 0 is the plate ID. A missing field
                    // comes back as an empty string, which int.Parse rejects, so the file is
                    // reported as ID_ERROR_READCALFILEDATA. This reader does not read or check the
                    // instrument-name field.
                    calibData.WhitePlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));

                    ///// 2行目ここから /////
                    // GlossCalibrationDataImportではチェックを行っていない。
                    // ロードする可能性があるのは白色板データのみ。
                    // また、FReview（ロードしていた当時の校正板データ取得仕様と異なるのは、白色板校正時のみのため、
                    //                ここでも白色板データロード時(WhiteCalibrationDataImport)のみチェックする。
                    calibData = this.GetWaveLength(reader.ReadLine(), calibData);
                    // CheckPitch compares minimum, maximum, pitch and count with the data received
                    // from the instrument, so a file recorded on a different wavelength grid is
                    // rejected before any values are read.
                    if (!this.CheckPitch(calibData, calibDataFromInstrumentHandler)) {
                        // This ID is in errMessageList, so the general catch below passes it
                        // through unchanged instead of replacing it.
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // 3行目
                    reader.ReadLine();

                    // 4行目以後
                    int waveLength = calibData.MinWaveLength;
                    // A new dictionary is made on each call so values from an earlier import are
                    // never mixed in; keys are wavelengths, not line positions.
                    calibData.MavWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        // Data line k, counting from 0, is stored under MinWaveLength + k *
                        // WaveLengthPitch; with 360, 740 and 10 the keys run 360, 370 and so on to
                        // 740 over 39 lines. Exactly DataCount lines are consumed, and anything
                        // after them is not read.
                        calibData.MavWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }
                }
            }
            catch (System.IO.FileNotFoundException) {
                // Only a missing file lands here. The message is chosen from the connected
                // instrument's name, not from anything in the file. Other I/O errors, such as a
                // missing directory, are not FileNotFoundException and fall to the next clause.
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                // Messages already in errMessageList, such as the ID thrown after CheckPitch, are
                // kept; any other message, for example from a FormatException raised by int.Parse,
                // becomes ID_ERROR_READCALFILEDATA.
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 指定されたファイルパスのsavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="calibData">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        private void ReadWhiteCalibrationDataSav(string filePath, ref CalibrationPlateData calibData, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Same layout and checks as the mav reader, applied to the partner file beside the
            // given path.
            try {
                // Path.ChangeExtension replaces only the last extension, or adds one if there is
                // none, so plate.mav becomes plate.cws; the caller passes the mav path for both
                // readers.
                filePath = System.IO.Path.ChangeExtension(filePath, ".cws");
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    // Overwrites the plate ID set by the mav pass, so after the full import
                    // WhitePlateID reflects the .cws file.
                    calibData.WhitePlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));

                    ///// 2行目ここから /////
                    // GlossCalibrationDataImportではチェックを行っていない。
                    // ロードする可能性があるのは白色板データのみ。
                    // また、FReview（ロードしていた当時の校正板データ取得仕様と異なるのは、白色板校正時のみのため、
                    //                ここでも白色板データロード時(WhiteCalibrationDataImport)のみチェックする。
                    calibData = this.GetWaveLength(reader.ReadLine(), calibData);
                    // Checked again for this file, so a .cws file whose grid differs from the
                    // instrument's fails even when the mav file passed.
                    if (!this.CheckPitch(calibData, calibDataFromInstrumentHandler)) {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // 3行目
                    reader.ReadLine();

                    // 4行目以後
                    int waveLength = calibData.MinWaveLength;
                    // Stored apart from the mav values; when both files pass CheckPitch the two
                    // dictionaries share the same wavelength keys.
                    calibData.SavWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.SavWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }
                }
            }
            catch (System.IO.FileNotFoundException) {
                // A missing .cws file is reported with the same message as a missing mav file,
                // chosen by the connected instrument's name.
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmav及びsavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor26dG(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Uses the readers for the two-block layout, so both the mav file and its .cws partner
            // must hold SCI and SCE blocks and name the connected instrument in their header.
            var calibData = new CalibrationPlateData();

            this.ReadWhiteCalibrationDataScieMav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);
            this.ReadWhiteCalibrationDataScieSav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);

            return calibData;
        }

        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmav及びsavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor26d(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Runs the same two readers in the same order as WhiteCalibrationDataImportFor26dG.
            var calibData = new CalibrationPlateData();

            this.ReadWhiteCalibrationDataScieMav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);
            this.ReadWhiteCalibrationDataScieSav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);

            return calibData;
        }

        /// <summary>
        /// 指定されたファイルパスのmavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="calibData">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        private void ReadWhiteCalibrationDataScieMav(string filePath, ref CalibrationPlateData calibData, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Reads the layout with an instrument name in the header and two equal-length data
            // blocks, SCI then SCE, separated by one line that is skipped.
            try {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    calibData.WhitePlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    // Field 1 of the header; an absent field gives an empty string, which then
                    // fails the name check unless the connected name is also empty.
                    calibData.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);
                    // Runs before the wavelength line is read, so a file for another instrument is
                    // reported as ID_ERROR_SELECTCALFILE rather than as a data error; that ID
                    // survives the general catch because it is in errMessageList.
                    this.CheckInstrumentName(calibData, connectedInstInfo);

                    ///// 2行目ここから /////
                    // GlossCalibrationDataImportではチェックを行っていない。
                    // ロードする可能性があるのは白色板データのみ。
                    // また、FReview（ロードしていた当時の校正板データ取得仕様と異なるのは、白色板校正時のみのため、
                    //                ここでも白色板データロード時(WhiteCalibrationDataImport)のみチェックする。
                    calibData = this.GetWaveLength(reader.ReadLine(), calibData);
                    if (!this.CheckPitch(calibData, calibDataFromInstrumentHandler)) {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // 3行目
                    reader.ReadLine();

                    // 4行目以後
                    int waveLength = calibData.MinWaveLength;
                    // SCI values come first in the file, one per wavelength from MinWaveLength
                    // upward.
                    calibData.MavSCIWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.MavSCIWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }

                    // 空行
                    reader.ReadLine();

                    // 4行目以後
                    waveLength = calibData.MinWaveLength;
                    // The SCE block restarts at MinWaveLength, so both dictionaries share the same
                    // keys. With 39 points the file holds 3 header lines, 39 SCI lines, 1
                    // separator line and 39 SCE lines.
                    calibData.MavSCEWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.MavSCEWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }
                }
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 指定されたファイルパスのsavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="calibData">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        private void ReadWhiteCalibrationDataScieSav(string filePath, ref CalibrationPlateData calibData, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            try {
                // The partner path keeps the base name and takes the .cws extension, and is read
                // with the same two-block layout as the mav file.
                filePath = System.IO.Path.ChangeExtension(filePath, ".cws");
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    calibData.WhitePlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    // The instrument name is checked here too, so the mav and .cws files must both
                    // name the connected instrument.
                    calibData.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);
                    this.CheckInstrumentName(calibData, connectedInstInfo);

                    ///// 2行目ここから /////
                    // GlossCalibrationDataImportではチェックを行っていない。
                    // ロードする可能性があるのは白色板データのみ。
                    // また、FReview（ロードしていた当時の校正板データ取得仕様と異なるのは、白色板校正時のみのため、
                    //                ここでも白色板データロード時(WhiteCalibrationDataImport)のみチェックする。
                    calibData = this.GetWaveLength(reader.ReadLine(), calibData);
                    if (!this.CheckPitch(calibData, calibDataFromInstrumentHandler)) {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // 3行目
                    reader.ReadLine();

                    // 4行目以後
                    int waveLength = calibData.MinWaveLength;
                    // Overwrites nothing from the mav pass except the plate ID, instrument name
                    // and wavelength fields; the Mav dictionaries stay as read.
                    calibData.SavSCIWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.SavSCIWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }

                    // 空行
                    reader.ReadLine();

                    // 4行目以後
                    waveLength = calibData.MinWaveLength;
                    // Same wavelength keys as the SCI block of this file.
                    calibData.SavSCEWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.SavSCEWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }
                }
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor25d(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Parses a single mav file inline with the same two-block layout as
            // ReadWhiteCalibrationDataScieMav. No .cws file is opened, so only the Mav SCI and SCE
            // dictionaries are filled.
            var calibData = new CalibrationPlateData();
            try {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    calibData.WhitePlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    calibData.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);
                    this.CheckInstrumentName(calibData, connectedInstInfo);

                    ///// 2行目ここから /////
                    // GlossCalibrationDataImportではチェックを行っていない。
                    // ロードする可能性があるのは白色板データのみ。
                    // また、FReview（ロードしていた当時の校正板データ取得仕様と異なるのは、白色板校正時のみのため、
                    //                ここでも白色板データロード時(WhiteCalibrationDataImport)のみチェックする。
                    calibData = this.GetWaveLength(reader.ReadLine(), calibData);
                    if (!this.CheckPitch(calibData, calibDataFromInstrumentHandler)) {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // 3行目
                    reader.ReadLine();

                    // 4行目以後
                    int waveLength = calibData.MinWaveLength;
                    calibData.MavSCIWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.MavSCIWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }

                    // 空行
                    reader.ReadLine();

                    // 4行目以後
                    calibData.MavSCEWhiteCalibrationPlateData = new Dictionary<int, double>();
                    // Reset to the first wavelength before the SCE block; placing it after the
                    // dictionary is created gives the same keys as in the other readers.
                    waveLength = calibData.MinWaveLength;
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.MavSCEWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }
                }

                // Returned from inside the try, after the using block has closed the file.
                return calibData;
            }
            catch (System.IO.FileNotFoundException) {
                // With CM-25d or CM-23d connected, GetNoFileErrorMessage yields
                // ID_ERROR_READCALFILE_MAV, which names only the one file this import reads.
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }
        
        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor23d(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Same steps as WhiteCalibrationDataImportFor25d: one mav file with a checked header,
            // a checked wavelength line and SCI and SCE blocks.
            var calibData = new CalibrationPlateData();
            try {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    calibData.WhitePlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    calibData.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);
                    this.CheckInstrumentName(calibData, connectedInstInfo);

                    ///// 2行目ここから /////
                    // GlossCalibrationDataImportではチェックを行っていない。
                    // ロードする可能性があるのは白色板データのみ。
                    // また、FReview（ロードしていた当時の校正板データ取得仕様と異なるのは、白色板校正時のみのため、
                    //                ここでも白色板データロード時(WhiteCalibrationDataImport)のみチェックする。
                    calibData = this.GetWaveLength(reader.ReadLine(), calibData);
                    if (!this.CheckPitch(calibData, calibDataFromInstrumentHandler)) {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }

                    // 3行目
                    reader.ReadLine();

                    // 4行目以後
                    int waveLength = calibData.MinWaveLength;
                    calibData.MavSCIWhiteCalibrationPlateData = new Dictionary<int, double>();
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.MavSCIWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }

                    // 空行
                    reader.ReadLine();

                    // 4行目以後
                    calibData.MavSCEWhiteCalibrationPlateData = new Dictionary<int, double>();
                    waveLength = calibData.MinWaveLength;
                    for (int i = 0; i < calibData.DataCount; i++) {
                        calibData.MavSCEWhiteCalibrationPlateData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture(reader.ReadLine()));
                        waveLength += calibData.WaveLengthPitch;
                    }
                }

                // Returned after the using block has closed the file.
                return calibData;
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }
        
        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmav及びsavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor17d(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Reads the mav file and then its .cws partner, both in the SCI and SCE layout.
            var calibData = new CalibrationPlateData();

            this.ReadWhiteCalibrationDataScieMav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);
            this.ReadWhiteCalibrationDataScieSav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);
            return calibData;
        }

        /// <summary>
        /// 計測器から受信した校正板データクラスから、指定されたファイルパスのmavファイルを読み込んだ校正板データクラスを作成し返却する。
        /// </summary>
        /// <param name="filePath">読み込むmavのファイルパス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns>作成された校正板データクラス</returns>
        public CalibrationPlateData WhiteCalibrationDataImportFor16d(string filePath, ConnectedInstInfo connectedInstInfo, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Reads only the mav file; no .cws partner is opened, so the Sav dictionaries stay
            // unset.
            var calibData = new CalibrationPlateData();
            this.ReadWhiteCalibrationDataScieMav(filePath, ref calibData, connectedInstInfo, calibDataFromInstrumentHandler);
            return calibData;
        }

        /// <summary>
        /// 光沢板データをファイルから読み込みます。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="connectedInstInfo"></param>
        /// <returns></returns>
        public CalibrationPlateData GlossCalibrationDataImportFor25cG(string filePath, ConnectedInstInfo connectedInstInfo) {
            // Reads the mav file and then its .gus partner. The readers used here store the
            // instrument name without calling CheckInstrumentName.
            var calibData = new CalibrationPlateData();

            this.ReadGlossCalibrationDataMavFor25cG(filePath, ref calibData, connectedInstInfo);
            this.ReadGlossCalibrationDataSavFor25cG(filePath, ref calibData, connectedInstInfo);

            return calibData;
        }

        /// <summary>
        /// 光沢板データをファイルから読み込みます。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="connectedInstInfo"></param>
        /// <returns></returns>
        public CalibrationPlateData GlossCalibrationDataImportFor26dG(string filePath, ConnectedInstInfo connectedInstInfo) {
            // Mav first, then .gus. Both files must name the connected instrument, and the second
            // pass overwrites GlossPlateID and InstName with the .gus values.
            var calibData = new CalibrationPlateData();

            this.RaedGlossCalibrationDataMav(filePath, ref calibData, connectedInstInfo);
            this.ReadGlossCalibrationDataSav(filePath, ref calibData, connectedInstInfo);

            return calibData;
        }

        /// <summary>
        /// 指定されたファイルパスのmavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="data">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        private CalibrationPlateData RaedGlossCalibrationDataMav(string filePath, ref CalibrationPlateData data, ConnectedInstInfo connectedInstInfo) {
            // A gloss file is read as two lines only: the tab-separated header and one value.
            // There is no wavelength line and no CheckPitch.
            try {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    data.GlossPlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    data.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);
                    // Rejects a file made for another instrument with ID_ERROR_SELECTCALFILE
                    // before its value is read.
                    this.CheckInstrumentName(data, connectedInstInfo);

                    //光沢板校正時は2行目を読まない

                    // 光沢板は付属していないため、波長のチェックを行わない

                    // 2行目
                    data.MAVGlossCalibrationPlateData = NumericUtil.DoubleParseInvariantCulture(reader.ReadLine());
                }
                // Returns the same object that was passed by ref; the calling import ignores the
                // return value and uses the ref argument.
                return data;
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 指定されたファイルパスのsavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="data">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        private CalibrationPlateData ReadGlossCalibrationDataSav(string filePath, ref CalibrationPlateData data, ConnectedInstInfo connectedInstInfo) {
            try {
                // The gloss partner file uses the .gus extension, so plate.mav becomes plate.gus.
                filePath = System.IO.Path.ChangeExtension(filePath, ".gus");
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    // Overwrites the GlossPlateID set by the mav pass.
                    data.GlossPlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    data.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);
                    // A .gus file naming another instrument fails here even when the mav file
                    // passed.
                    this.CheckInstrumentName(data, connectedInstInfo);

                    //光沢板校正時は2行目を読まない

                    // 光沢板は付属していないため、波長のチェックを行わない

                    // 2行目
                    data.SAVGlossCalibrationPlateData = NumericUtil.DoubleParseInvariantCulture(reader.ReadLine());
                }
                return data;
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 指定されたファイルパスのmavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="data">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        private CalibrationPlateData ReadGlossCalibrationDataMavFor25cG(string filePath, ref CalibrationPlateData data, ConnectedInstInfo connectedInstInfo) {
            try {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    // ID and name are stored, but no name comparison follows, so the value is read
                    // whatever instrument the header names.
                    data.GlossPlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    data.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);

                    //光沢板校正時は2行目を読まない

                    // 光沢板は付属していないため、チェックを行わない

                    // 2行目
                    data.MAVGlossCalibrationPlateData = NumericUtil.DoubleParseInvariantCulture(reader.ReadLine());
                }
                return data;
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 指定されたファイルパスのsavファイルを読み込み、校正板データクラスに格納する。
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <param name="data">結果を格納する校正板データクラス</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        private CalibrationPlateData ReadGlossCalibrationDataSavFor25cG(string filePath, ref CalibrationPlateData data, ConnectedInstInfo connectedInstInfo) {
            try {
                // Same .gus partner file as ReadGlossCalibrationDataSav.
                filePath = System.IO.Path.ChangeExtension(filePath, ".gus");
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"))) {
                    string readLine = reader.ReadLine(); // 1行目
                    data.GlossPlateID = int.Parse(this.GetPlateIDorInstrument(readLine, INDEX_PlATE_ID));
                    // Overwrites the InstName set by the mav pass; nothing compares it with the
                    // connected instrument.
                    data.InstName = this.GetPlateIDorInstrument(readLine, INDEX_INSTRUMENT_ID);

                    //光沢板校正時は2行目を読まない

                    // 光沢板は付属していないため、チェックを行わない

                    // 2行目
                    data.SAVGlossCalibrationPlateData = NumericUtil.DoubleParseInvariantCulture(reader.ReadLine());
                }
                return data;
            }
            catch (System.IO.FileNotFoundException) {
                throw new Exception(this.GetNoFileErrorMessage(connectedInstInfo.InstName));
            }
            catch (Exception e) {
                throw new Exception(this.GetErrMessage(e.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 波長グラフの最大、最小、ピッチ、データ総数を取得する
        /// </summary>
        /// <param name="pReadLine">読み込んだ行の文字列</param>
        /// <param name="calibData">格納する校正板データクラス</param>
        /// <returns>波長グラフの最大、最小、ピッチ、データ総数を持った校正板データクラス</returns>
        private CalibrationPlateData GetWaveLength(string pReadLine, CalibrationPlateData calibData) {
            calibData.MinWaveLength = int.Parse(pReadLine.Substring(0, 3));
            // A line shorter than ten characters makes Substring throw, and a null line at end of
            // file throws as well; both reach the caller's catch as ID_ERROR_READCALFILEDATA.
            calibData.MaxWaveLength = int.Parse(pReadLine.Substring(4, 3));
            calibData.WaveLengthPitch = int.Parse(pReadLine.Substring(8, 2));
            // Counts both ends: (740 - 360) / 10 + 1 = 39. Integer division drops a partial step,
            // so 360 to 745 at pitch 10 also gives 39, and a pitch of 0 throws
            // DivideByZeroException.
            calibData.DataCount = (calibData.MaxWaveLength - calibData.MinWaveLength) / calibData.WaveLengthPitch + 1;

            // The object passed in is updated in place and returned, so the callers' reassignment
            // keeps the same instance.
            return calibData;
        }

        /// <summary>
        /// 指定された位置の文字列を返す。
        /// </summary>
        /// <param name="pReadLine">読み込んだ行の文字列</param>
        /// <param name="pIndex">取得する位置</param>
        /// <returns></returns>
        private string GetPlateIDorInstrument(string pReadLine, int pIndex) {
            // Splits on tab only: 12, a tab, then CM-26d gives the fields 12 and CM-26d.
            string[] plateIDandInstName = pReadLine.Split(Delimiter);
            // An index past the last field returns an empty string instead of throwing, so a
            // header without a tab fails later at int.Parse or at the name check.
            if (plateIDandInstName.Length < pIndex + 1) {
                return string.Empty;
            }
            return plateIDandInstName[pIndex];
        }

        /// <summary>
        /// wcs/savの計測器名と、接続されている計測器の計測器名が一致するか確認する。
        /// </summary>
        /// <param name="pCalibrationPlateData">ファイルから読み込んだ校正板データ</param>
        /// <param name="connectedInstInfo">接続されている計測器情報</param>
        /// <returns>true:一致（不一致の場合は例外）</returns>
        private bool CheckInstrumentName(CalibrationPlateData pCalibrationPlateData, ConnectedInstInfo connectedInstInfo) {
            // String equality here is ordinal and case-sensitive. A mismatch never returns false;
            // it throws ID_ERROR_SELECTCALFILE, which GetErrMessage keeps.
            bool result = false;

            if (connectedInstInfo.InstName == pCalibrationPlateData.InstName) {
                result = true;
            }
            else {
                throw new Exception("ID_ERROR_SELECTCALFILE");
            }
            return result;
        }

        /// <summary>
        /// ロードした校正板データと、計測器から受信した校正板データの一致を確認する。
        /// </summary>
        /// <param name="pCalibrationPlateData">ロードした校正板データ</param>
        /// <param name="calibDataFromInstrumentHandler">計測器から受信した校正板データ</param>
        /// <returns></returns>
        private bool CheckPitch(CalibrationPlateData pCalibrationPlateData, CalibrationPlateData calibDataFromInstrumentHandler) {
            // Returns false at the first of the four fields that differs from the instrument's
            // data; true only when minimum, maximum, pitch and count all match.
            bool result = false;

            if (pCalibrationPlateData.MinWaveLength != calibDataFromInstrumentHandler.MinWaveLength) {
                return result;
            }

            if (pCalibrationPlateData.MaxWaveLength != calibDataFromInstrumentHandler.MaxWaveLength) {
                return result;
            }

            if (pCalibrationPlateData.WaveLengthPitch != calibDataFromInstrumentHandler.WaveLengthPitch) {
                return result;
            }

            if (pCalibrationPlateData.DataCount != calibDataFromInstrumentHandler.DataCount) {
                return result;
            }

            result = true;

            return result;

        }

        /// <summary>
        /// 計測器に応じたエラーメッセージIDを返却する。
        /// </summary>
        /// <param name="pInstName">計測器名</param>
        /// <returns>計測器に応じたエラーメッセージID</returns>
        private string GetNoFileErrorMessage(string pInstName) {
            // Keyed on the connected instrument's name. CM-26d and CM-17d get the two-file message
            // and CM-23d, CM-25d and CM-16d the one-file message. Any other name, including an
            // empty one, falls to the gloss message.
            string result = string.Empty;
            switch (pInstName) {
                case "CM-26d":
                case "CM-17d":
                    result = "ID_ERROR_READCALFILE_MAV_SAV";
                    break;

                case "CM-23d":
                case "CM-25d":
                case "CM-16d":
                    result = "ID_ERROR_READCALFILE_MAV";
                    break;

                case "CM-25cG":
                case "CM-26dG":
                default:
                    result = "ID_ERROR_READCALFILE_GLOSS_MAV_SAV";
                    break;
            }
            return result;
        }

        /// <summary>
        /// エラーメッセージリストに格納されているメッセージならばthrowメッセージを返却、
        /// 格納されていないメッセージならばデフォルトのメッセージを返却する
        /// </summary>
        /// <param name="pThrowMessage">throwメッセージ</param>
        /// <param name="pDefaultMessage">デフォルトメッセージ</param>
        /// <returns>エラーメッセージ</returns>
        private string GetErrMessage(string pThrowMessage, string pDefaultMessage) {
            // Exact, case-sensitive lookup. An unknown message, such as the text of a framework
            // exception, becomes pDefaultMessage.
            if (errMessageList.Contains(pThrowMessage)) {
                return pThrowMessage;
            }
            else {
                return pDefaultMessage;
            }
        }

        /// <summary>
        /// エラーメッセージリストをセットする
        /// </summary>
        private void SetErrMessageList() {
            // Holds the five message IDs this class throws or chooses. GetErrMessage passes any of
            // them through, so an ID thrown inside a reader survives that reader's general catch.
            errMessageList = new List<string>();
            errMessageList.Add("ID_ERROR_READCALFILE_GLOSS_MAV_SAV");
            errMessageList.Add("ID_ERROR_READCALFILE_MAV_SAV");
            errMessageList.Add("ID_ERROR_READCALFILE_MAV");
            errMessageList.Add("ID_ERROR_READCALFILEDATA");
            errMessageList.Add("ID_ERROR_SELECTCALFILE");
        }
    }
}
