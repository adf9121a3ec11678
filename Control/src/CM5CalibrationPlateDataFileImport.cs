/*
 * Reads CM-5 white calibration plate files into a CM5CalibrationPlateData, deriving the .cwl, .cwm
 * and .cws file names from one given path. Each public import method creates an empty data object
 * and passes it by ref through private readers. Each reader opens one file, takes the plate ID
 * from line one and the wavelength range and instrument name from line two, and checks them
 * against the expected instrument text and the instrument's wavelength settings. It then parses
 * blocks of reflectance values keyed by wavelength. Readers run in sequence on the shared object,
 * so later files overwrite the plate ID and wavelength fields set by earlier ones. Every failure
 * surfaces as a plain Exception whose message is an error key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Control
{
    /// <summary>
    /// CM5:ファイルから校正プレートを読込む用のクラス
    /// </summary>
    public class CM5CalibrationPlateDataFileImport
    {
        /// <summary>
        /// Column of the tab-separated first line that holds the plate ID; with 0 GetPlateID
        /// returns the text before the first tab, or the whole line if it has no tab.
        /// </summary>
        private const int INDEX_PlATE_ID = 0;
        /// <summary>
        /// Used only on the first line of a plate file; the wavelength header on line two is parsed
        /// by fixed character positions instead.
        /// </summary>
        private const char Delimiter = '\t';
        /// <summary>
        /// Compared with everything from character 11 of the header line as an exact ordinal,
        /// case-sensitive match, so extra trailing spaces or different letter case make
        /// IsValidInstrumentName fail.
        /// </summary>
        private static readonly string CalibrationPlateFileInformation = "CM-5/CR-5";

        private readonly string _instrumentName;
        /// <summary>
        /// When true, the Petri dish import reads only the .cwl file and leaves
        /// RefPlateSavSceUserCalibrationPlateData null.
        /// </summary>
        private readonly bool _isFirmwareVersion;

        /// <summary>
        /// Makes the Shift-JIS encoding of the plate files available.
        /// </summary>
        static CM5CalibrationPlateDataFileImport()
        {
            // A static constructor runs once, before the first instance is created, so every
            // reader below can call Encoding.GetEncoding("shift_jis") without registering the
            // provider itself.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Keys that GetErrorMessage passes through unchanged; an exception whose message is not in
        /// this list is reported as ID_ERROR_READCALFILEDATA instead, so a new key thrown inside a
        /// reader must be added here to reach the caller.
        /// </summary>
        private IReadOnlyList<string> _errMessageList =
            new List<string>
            {
                "ID_ERROR_READCALFILE_USERCALIBRATION_DATA",
                "ID_ERROR_READCALFILE_USERCALIBRATION_DATA_PETRI",
                "ID_ERROR_READCALFILEDATA",
                "ID_ERROR_SELECTCALFILE"
            };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instrumentName">インスツルメント名称</param>
        /// <param name="isFirmwareVersion">trueの場合、ペトリディッシュ用の可視光なしデータを読込まない</param>
        public CM5CalibrationPlateDataFileImport(string instrumentName, bool isFirmwareVersion)
        {
            _instrumentName = instrumentName;
            _isFirmwareVersion = isFirmwareVersion;
        }

        /// <summary>
        /// 白色校正プレートデータのインポート
        /// </summary>
        /// <remarks>
        /// ファイルを変更しない
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから読み出された波長情報のみから構成された校正プレートデータ</param>
        /// <exception cref="Exception">検量線ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線ファイル読込処理で処理が失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        /// <returns>校正用プレートデータ</returns>
        public CM5CalibrationPlateData WhiteCalibrationPlateDataImportForReflectance(string filePath, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            // The parameterless constructor does not call Initialize, so WhitePlateID and all
            // eight dictionaries start null; after this method only the six reflectance
            // dictionaries are filled and both Petri dish dictionaries stay null.
            var calibData = new CM5CalibrationPlateData();

            // The three readers share calibData and each overwrites WhitePlateID and the
            // wavelength fields, so the returned plate ID is the one from the .cws file; the IDs
            // of the three files are never compared with each other.
            ReadWhiteCalibrationDataScieLav(filePath, ref calibData, calibDataFromInstrumentHandler);
            // Runs only if the .cwl file was read without error; an exception from any reader
            // leaves the method before the next file is opened, so no partial data is returned.
            ReadWhiteCalibrationDataScieMav(filePath, ref calibData, calibDataFromInstrumentHandler);
            ReadWhiteCalibrationDataScieSav(filePath, ref calibData, calibDataFromInstrumentHandler);

            return calibData;
        }

        /// <summary>
        /// ペトリディッシュ用の白色校正プレートデータのインポート
        /// </summary>
        /// <remarks>
        /// ファイルを変更しない
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから読み出された波長情報のみから構成された校正プレートデータ</param>
        /// <exception cref="Exception">検量線（ペトリディッシュ用）ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線（ペトリディッシュ用）ファイル読込処理で処理が失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        /// <returns>校正用プレートデータ</returns>
        public CM5CalibrationPlateData WhiteCalibrationPlateDataImportForReflectancePetriDish(string filePath, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            // Also starts with null dictionaries; only the Petri dish dictionaries are filled
            // here, and the SCI/SCE dictionaries filled by the reflectance import stay null.
            var calibData = new CM5CalibrationPlateData();
            ReadRefPlateWhiteCalibrationDataSceLav(filePath, ref calibData, calibDataFromInstrumentHandler);
            // With _isFirmwareVersion set, only the .cwl file is opened, so WhitePlateID comes
            // from .cwl; otherwise the .cws file is read next and its plate ID replaces the .cwl
            // one.
            if (!_isFirmwareVersion)
            {
                ReadRefPlateWhiteCalibrationDataSceSav(filePath, ref calibData, calibDataFromInstrumentHandler);
            }

            return calibData;
        }

        /// <summary>
        /// 可視光あり・周期方向を解除した場合の校正プレートデータを読込む
        /// </summary>
        /// <remarks>
        /// ・ファイルを変更しない
        /// ・本関数をコールする前にwhiteCalibrationPlateDataのWhitePlateIDには
        /// プレートファイル内に記載されているthe Plate Serial Number of the white calibration plateの値を格納すること<br />
        /// 　また、修正・方法は修正依頼参考資料を参照すること。<br />
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibData">校正プレートデータ</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから受信した、MeasurementManager.GetPlateWavelength ()の値より取得した
        /// 　CM5CalibrationPlateDataオブジェクト</param>
        /// <exception cref="Exception">検量線ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線ファイル読込処理で処理失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        private void ReadWhiteCalibrationDataScieLav(string filePath, ref CM5CalibrationPlateData calibData, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            try
            {
                // ChangeExtension replaces whatever extension the caller gave, so "plate.cwm" or
                // "plate" both open "plate.cwl"; only this local copy changes, and the public
                // method hands its unchanged path to the next reader.
                filePath = Path.ChangeExtension(filePath, ".cwl");
                // Plate files are decoded as Shift-JIS, registered by the static constructor.
                using (var reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    //Get plate ID
                    var readLine = reader.ReadLine();
                    // An empty file gives a null first line, which makes GetPlateID throw; the
                    // general catch reports that as ID_ERROR_READCALFILEDATA.
                    calibData.WhitePlateID = GetPlateID(readLine, INDEX_PlATE_ID);
                    //Get min max wavelength
                    calibData = GetWaveLength((reader.ReadLine()), calibData);
                    // The instrument check runs first, so a file for another instrument reports
                    // ID_ERROR_SELECTCALFILE even when its wavelengths also differ from the
                    // instrument's.
                    if (!IsValidInstrumentName(calibData))
                    {
                        // This throw lands in the general catch below, which rethrows a new
                        // Exception with the same key because the key is in _errMessageList.
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }
                    // Compares the file's minimum, maximum, pitch and count with the instrument's,
                    // so the dictionary keys built below lie on the instrument's wavelength grid;
                    // any difference ends the import with ID_ERROR_READCALFILEDATA.
                    if (!IsValidWaveLength(calibData, calibDataFromInstrumentHandler))
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }
                    //Skip data info like produce date
                    reader.ReadLine();

                    // Reads DataCount lines, keyed from MinWaveLength upward; with 360, 10 and 39
                    // the keys run 360, 370, up to 740.
                    calibData.RefLavSciUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);

                    //Skip file name
                    reader.ReadLine();

                    // The reader is now past the SCI block and the skipped line, so these
                    // DataCount lines form the SCE block.
                    calibData.RefLavSceUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);
                }
            }
            catch (FileNotFoundException)
            {
                // Only the error key is kept; the missing path and the original exception are not
                // passed on. A missing directory raises DirectoryNotFoundException, which is not a
                // FileNotFoundException and ends in the general catch as ID_ERROR_READCALFILEDATA.
                throw new Exception(GetFileNotFoundErrorMessage());
            }
            catch (Exception ex)
            {
                //その他の失敗時
                throw new Exception(GetErrorMessage(ex.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 可視光あり・周期方向を適用した場合の校正プレートデータを読込む
        /// </summary>
        /// <remarks>
        /// ・ファイルを変更しない
        /// ・本関数をコールする前にwhiteCalibrationPlateDataのWhitePlateIDには
        /// プレートファイル内に記載されているthe Plate Serial Number of the white calibration plateの値を格納すること<br />
        /// 　また、修正時には依頼修正資料を参照すること。<br />
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから取得したプレートデータの波長情報</param>
        /// <param name="calibData">校正プレートデータ</param>
        /// <exception cref="Exception">検量線ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線ファイル読込処理で処理失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        private void ReadWhiteCalibrationDataScieMav(string filePath, ref CM5CalibrationPlateData calibData, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            try
            {
                // Same layout and checks as the .cwl reader; this file fills the Mav SCI and SCE
                // dictionaries.
                filePath = Path.ChangeExtension(filePath, ".cwm");
                using (var reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    //Get plate ID
                    var readLine = reader.ReadLine();
                    // Replaces the ID read from the .cwl file.
                    calibData.WhitePlateID = GetPlateID(readLine, INDEX_PlATE_ID);
                    //Get min max wavelength
                    calibData = GetWaveLength((reader.ReadLine()), calibData);
                    if (!IsValidInstrumentName(calibData))
                    {
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }
                    if (!IsValidWaveLength(calibData, calibDataFromInstrumentHandler))
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }
                    //Skip data info like produce date
                    reader.ReadLine();

                    calibData.RefMavSciUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);

                    //Skip file name
                    reader.ReadLine();

                    calibData.RefMavSceUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);
                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception(GetFileNotFoundErrorMessage());
            }
            catch (Exception ex)
            {
                //その他の失敗時 
                throw new Exception(GetErrorMessage(ex.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 可視光なし・周波方向を適用した場合の校正プレートデータを読込む
        /// </summary>
        /// <remarks>
        /// ・ファイルを変更しない
        /// ・本関数をコールする前にwhiteCalibrationPlateDataのWhitePlateIDには
        /// プレートファイル内に記載されているthe Plate Serial Number of the white calibration plateの値を格納すること<br />
        /// 　また、修正時には依頼修正資料を参照すること。<br />
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから取得したプレートデータの波長情報</param>
        /// <param name="calibData">校正プレートデータ</param>
        /// <exception cref="Exception">検量線ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線ファイル読込処理で処理失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        private void ReadWhiteCalibrationDataScieSav(string filePath, ref CM5CalibrationPlateData calibData, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            try
            {
                // In the reflectance import this is the last file read, so its plate ID and header
                // fields are the ones the caller receives.
                filePath = Path.ChangeExtension(filePath, ".cws");
                using (var reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    //Get plate ID
                    var readLine = reader.ReadLine();
                    calibData.WhitePlateID = GetPlateID(readLine, INDEX_PlATE_ID);
                    //Get min max wavelength
                    calibData = GetWaveLength((reader.ReadLine()), calibData);
                    if (!IsValidInstrumentName(calibData))
                    {
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }

                    if (!IsValidWaveLength(calibData, calibDataFromInstrumentHandler))
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }
                    //Skip data info like produce date
                    reader.ReadLine();

                    // SCI and SCE keys come from the same MinWaveLength and pitch, so both
                    // dictionaries share one set of wavelengths.
                    calibData.RefSavSciUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);

                    //Skip file name
                    reader.ReadLine();

                    calibData.RefSavSceUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);
                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception(GetFileNotFoundErrorMessage());
            }
            catch (Exception ex)
            {
                //その他の失敗時 
                throw new Exception(GetErrorMessage(ex.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// ペトリ皿の使用に伴う可視光あり・周期方向を適用した場合の校正プレートデータを読込む 
        /// </summary>
        /// <remarks>
        /// ・ファイルを変更しない
        /// ・本関数をコールする前にwhiteCalibrationPlateDataのWhitePlateIDには
        /// プレートファイル内に記載されているthe Plate Serial Number of the white calibration plateの値を格納すること<br />
        /// 　また、修正時には依頼修正資料を参照すること。<br />
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから取得したプレートデータの波長情報</param>
        /// <param name="calibData">校正プレートデータ</param>
        /// <exception cref="Exception">検量線ファイル（ペトリディッシュ用）ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線ファイル（ペトリディッシュ用）ファイル読込処理で処理失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        private void ReadRefPlateWhiteCalibrationDataSceLav(string filePath, ref CM5CalibrationPlateData calibData, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            try
            {
                // Opens the same .cwl file as the reflectance reader but keeps only its second
                // block, storing it as the Petri dish SCE data.
                filePath = Path.ChangeExtension(filePath, ".cwl");
                using (var reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    //Get plate ID
                    var readLine = reader.ReadLine();
                    // The Petri dish readers also overwrite WhitePlateID, so the returned ID comes
                    // from the last file opened.
                    calibData.WhitePlateID = GetPlateID(readLine, INDEX_PlATE_ID);
                    //Get min max wavelength
                    calibData = GetWaveLength((reader.ReadLine()), calibData);
                    if (!IsValidInstrumentName(calibData))
                    {
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }

                    if (!IsValidWaveLength(calibData, calibDataFromInstrumentHandler))
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }
                    //Skip data info like produce date
                    reader.ReadLine();

                    //数値データはとりださず、こっちのfileを使わない
                    for (int i = 0; i < calibData.DataCount; i++)
                    {
                        // Advances past the SCI block without parsing it, so malformed values
                        // there raise no error; the count comes from the header just validated.
                        reader.ReadLine();
                    }

                    //Skip file name
                    reader.ReadLine();

                    // Keys use the same grid as the reflectance data, for example 360 to 740 in
                    // steps of 10.
                    calibData.RefPlateLavSceUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);
                }
            }
            catch (FileNotFoundException)
            {
                // A missing Petri dish file reports
                // ID_ERROR_READCALFILE_USERCALIBRATION_DATA_PETRI, a key distinct from the
                // reflectance import's.
                throw new Exception(GetFileNotFoundErrorMessageForPetri());
            }
            catch (Exception ex)
            {
                //その他の失敗時
                throw new Exception(GetErrorMessage(ex.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// ペトリ皿の使用に伴う可視光なし・周期方向を適用した場合の校正プレートデータを読込む
        /// </summary>
        /// <remarks>
        /// ・ファイルを変更しない
        /// ・本関数をコールする前にwhiteCalibrationPlateDataのWhitePlateIDには
        /// プレートファイル内に記載されているthe Plate Serial Number of the white calibration plateの値を格納すること<br />
        /// 　また、修正時には依頼修正資料を参照すること。<br />
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから取得したプレートデータの波長情報</param>
        /// <param name="calibData">校正プレートデータ</param>
        /// <exception cref="Exception">検量線ファイル（ペトリディッシュ用）ファイル読込処理で指定したファイルが存在しない場合に発行される</exception>
        /// <exception cref="Exception">検量線ファイル（ペトリディッシュ用）ファイル読込処理で処理失敗した場合に発行される</exception>
        /// <exception cref="Exception">選択したプレートファイルが対応機種のものと一致しなかった場合に発行される</exception>
        /// <exception cref="Exception">プレートファイルの波長設定が機器の設定と異なる場合に発行される</exception>
        private void ReadRefPlateWhiteCalibrationDataSceSav(string filePath, ref CM5CalibrationPlateData calibData, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            try
            {
                // Reached only when _isFirmwareVersion is false; like the .cwl Petri reader it
                // skips the first value block and keeps the second.
                filePath = Path.ChangeExtension(filePath, ".cws");
                using (var reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    //Get plate ID
                    var readLine = reader.ReadLine();
                    calibData.WhitePlateID = GetPlateID(readLine, INDEX_PlATE_ID);
                    //Get min max wavelength
                    calibData = GetWaveLength((reader.ReadLine()), calibData);
                    if (!IsValidInstrumentName(calibData))
                    {
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }

                    if (!IsValidWaveLength(calibData, calibDataFromInstrumentHandler))
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }
                    //Skip data info like produce date
                    reader.ReadLine();

                    //数値データはとりださず、こっちのfileを使わない
                    for (int i = 0; i < calibData.DataCount; i++)
                    {
                        reader.ReadLine();
                    }

                    //Skip file name
                    reader.ReadLine();

                    calibData.RefPlateSavSceUserCalibrationPlateData = GetWaveData(reader, calibData.MinWaveLength, calibData.WaveLengthPitch, calibData.DataCount);
                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception(GetFileNotFoundErrorMessageForPetri());
            }
            catch (Exception ex)
            {
                //その他の失敗時
                throw new Exception(GetErrorMessage(ex.Message, "ID_ERROR_READCALFILEDATA"));
            }
        }

        /// <summary>
        /// 読込中のファイルから反射率データを指定個数分読込む
        /// </summary>
        /// <param name="reader">ファイル読込用リーダー</param>
        /// <param name="minWaveLength">最小波長</param>
        /// <param name="waveLengthPitch">波長間隔</param>
        /// <param name="dataCount">データ個数</param>
        /// <returns>Keyに波長を格納した反射率データ</returns>
        private IDictionary<int, double> GetWaveData(StreamReader reader, int minWaveLength, int waveLengthPitch, int dataCount)
        {
            // Each parsed line is added under the current wavelength, which then grows by
            // waveLengthPitch. Add throws on a repeated key, but keys stay distinct for any
            // nonzero pitch, and a zero pitch already failed in GetWaveLength.
            var waveData = new Dictionary<int, double>();
            int waveLength = minWaveLength;
            // A dataCount of 0 or less returns an empty dictionary without reading any line.
            for (int i = 0; i < dataCount; i++)
            {
                // Any exception the parser raises on a bad line is turned into
                // ID_ERROR_READCALFILEDATA by the calling reader's catch.
                waveData.Add(waveLength, NumericUtil.DoubleParseInvariantCulture((reader.ReadLine())));
                waveLength += waveLengthPitch;
            }
            return waveData;
        }

        /// <summary>
        /// プレートファイルの行から波長情報、対象機種情報を取得する
        /// </summary>
        /// <param name="readLine">読込行情報</param>
        /// <param name="calibData">校正プレートデータ</param>
        /// <returns name="CM5CalibrationPlateData">校正プレートデータ</returns>
        private CM5CalibrationPlateData GetWaveLength(string readLine, CM5CalibrationPlateData calibData)
        {
            // Fixed columns: characters 0–2 hold the minimum, 4–6 the maximum, 8–9 the pitch and
            // 11 onward the instrument name; the characters between are not checked. For "360 740
            // 10 CM-5/CR-5" this gives 360, 740, 10 and "CM-5/CR-5".
            calibData.MinWaveLength = Int32.Parse(readLine.Substring(0, 3));
            calibData.MaxWaveLength = Int32.Parse(readLine.Substring(4, 3));
            // A line shorter than 11 characters, non-numeric text or a null line throws here, and
            // the reader reports it as ID_ERROR_READCALFILEDATA.
            calibData.WaveLengthPitch = Int32.Parse(readLine.Substring(8, 2));
            calibData.CalibrationPlateFileInstrumentName = readLine.Substring(11);
            // Integer division with both ends counted: (740 - 360) / 10 + 1 = 39. A range that is
            // not a multiple of the pitch is truncated, e.g. (745 - 360) / 10 + 1 = 39, and a
            // pitch of 0 throws DivideByZeroException.
            calibData.DataCount = (calibData.MaxWaveLength - calibData.MinWaveLength) / calibData.WaveLengthPitch + 1;
            // Returns the same object it was given after changing it, so the callers' reassignment
            // leaves calibData pointing at the same instance.
            return calibData;
        }

        /// <summary>
        /// プレートID（cwlファイル、cwmファイル、cwsファイルで必要）を取得する
        /// </summary>
        /// <param name="readLine">プレートファイルの行</param>
        /// <param name="index">取得する列インデックス</param>
        /// <returns name="string">プレートID</returns>
        private string GetPlateID(string readLine, int index)
        {
            // Split on a non-null line always yields at least one element, so index 0 always
            // exists.
            var split = readLine.Split(Delimiter);
            if (split.Length < index + 1)
            {
                // A missing column yields an empty ID rather than an exception.
                return string.Empty;
            }

            return split[index];
        }

        /// <summary>
        /// プレートファイル内の機種名称が対応機種と一致するか判定を行う
        /// </summary>
        /// <param name="calibrationPlateData">プレートファイルより取得した校正プレートデータ</param>
        /// <returns name="boolean">判定結果（true：正常、false：異常）</returns>
        private bool IsValidInstrumentName(CM5CalibrationPlateData calibrationPlateData)
        {
            // String inequality in C# is ordinal, so only a character-for-character match with
            // "CM-5/CR-5" passes.
            if (calibrationPlateData.CalibrationPlateFileInstrumentName != CalibrationPlateFileInformation)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// プレートファイル内の波長定義と機器設定の波長定義が一致するか判定を行う
        /// </summary>
        /// <param name="calibrationPlateData">プレートファイルより取得した校正プレートデータ</param>
        /// <param name="calibDataFromInstrumentHandler">SpectropExI.DLLから取得したプレートデータの波長情報</param>
        /// <returns name="boolean">判定結果（true：正常、false：異常）</returns>
        private bool IsValidWaveLength(CM5CalibrationPlateData calibrationPlateData, CM5CalibrationPlateData calibDataFromInstrumentHandler)
        {
            // Each field must match exactly and the first difference returns false. DataCount is
            // compared too: for the file it follows from the other three, but the instrument's
            // object has a public setter and may hold any count.
            if (calibrationPlateData.MinWaveLength != calibDataFromInstrumentHandler.MinWaveLength)
            {
                return false;
            }
            if (calibrationPlateData.MaxWaveLength != calibDataFromInstrumentHandler.MaxWaveLength)
            {
                return false;
            }
            if (calibrationPlateData.WaveLengthPitch != calibDataFromInstrumentHandler.WaveLengthPitch)
            {
                return false;
            }
            if (calibrationPlateData.DataCount != calibDataFromInstrumentHandler.DataCount)
            {
                return false;
            }
            // All four matched, so the file's values can be keyed on the instrument's wavelength
            // grid.
            return true;
        }

        /// <summary>
        /// 検量線作成、校正ファイルインポートにて、校正ファイルが存在しない場合のエラーメッセージを取得する
        /// </summary>
        /// <returns name="string">エラーメッセージ</returns>
        private string GetFileNotFoundErrorMessage()
        {
            // Returns an error key, not display text; the caller's Exception.Message is exactly
            // this string.
            return "ID_ERROR_READCALFILE_USERCALIBRATION_DATA";
        }

        /// <summary>
        /// ペトリディッシュ使用時に検量線作成、校正ファイルインポートにて、校正ファイルが存在しない場合のエラーメッセージを取得する
        /// </summary>
        /// <returns name="string">エラーメッセージ</returns>
        private string GetFileNotFoundErrorMessageForPetri()
        {
            // Petri dish counterpart of GetFileNotFoundErrorMessage; also listed in
            // _errMessageList.
            return "ID_ERROR_READCALFILE_USERCALIBRATION_DATA_PETRI";
        }

        /// <summary>
        /// 想定した例外のエラーメッセージを返却する（例外メッセージの置き換え）
        /// </summary>
        /// <param name="throwMessage">発生したExceptionのメッセージ</param>
        /// <param name="defaultMessage">指定したエラーキー</param>
        /// <returns name="string">エラーメッセージ（エラーキー）</returns>
        private string GetErrorMessage(string throwMessage, string defaultMessage)
        {
            //想定Exceptionメッセージの場合はそのまま返却を行う
            if (_errMessageList.Contains(throwMessage))
            {
                // Keeps keys thrown inside the readers, such as ID_ERROR_SELECTCALFILE, instead of
                // replacing them with the default.
                return throwMessage;
            }
            //他のExceptionメッセージはデフォルトで用意されたメッセージを返却する
            else
            {
                // Messages from library exceptions, such as parse errors, out-of-range substrings
                // or null references, end up here.
                return defaultMessage;
            }
        }
    }
}
