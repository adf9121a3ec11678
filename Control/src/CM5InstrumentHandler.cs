/*
 * Connects to a CM5 or CR5 colour instrument over a serial port and reads its standalone settings,
 * calibration plate data and user index definitions into a CM5InstSettingsData object and a set of
 * display-string tables. It then writes edited values back to the device. Connect must run first,
 * because it fills _sensor and _connectableInstInfo, and the Version held there gates many load
 * and write paths by firmware. LoadInstrumentInfoAndSettings rebuilds the tables and settings and
 * pairs each value with a change flag in Modifies. ApplyStandaloneConfigSettings sends only
 * flagged items, mapping display strings back to device enums through the IDResourceConverter ID
 * tables, which persist across reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using static DradeVio.Hathor.Sensors.CM5Sensor.CM5.CM5Const;

namespace Control
{
    /// <summary>
    /// CM5用の機器ハンドラー
    /// </summary>
    public class CM5InstrumentHandler : ILegacyInstrumentHandler
    {
        /// <summary>
        /// デフォルト許容値設定時に未設定扱いとする色空間一覧(Ver1.1以下)
        /// </summary>
        private static readonly CM5ColorValueEnum[] _defaultToleranceNotSetListColorSpaceVer1_2 =
            { CM5ColorValueEnum.E42_375 };

        /// <summary>
        /// デフォルト許容値設定時に未設定扱いとする色空間一覧(CR5)
        /// </summary>
        private static readonly CM5ColorValueEnum[] _defaultToleranceNotSetListCR5 = { CM5ColorValueEnum.D50 };

        /// <summary>
        /// デフォルト許容値設定時に未設定扱いとする色差式一覧(Ver1.1以下)
        /// </summary>
        private static readonly CM5EquationEnum[] _defaultToleranceNotSetListEquationVer1_1 = { CM5EquationEnum.RAB };

        /// <summary>
        /// 対応機種一覧
        /// </summary>
        public static IList<string> SupportedDevicesList { get; } = new List<string> { InstrumentHandlerFactory.CM5, InstrumentHandlerFactory.CR5 };

        /// <summary>
        /// 接続状況
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// COMポート番号
        /// </summary>
        private string _comPort;

        /// <summary>
        /// 機器固有の調整値等設定データ
        /// </summary>
        private CM5InstSettingsData _instSettingsData;

        /// <summary>
        /// LEDランプタイプ測定器
        /// </summary>
        private AbstractCM5Series _sensor;

        /// <summary>
        /// 測定器情報
        /// </summary>
        private ConnectableInstInfo _connectableInstInfo;

        /// <summary>
        /// 機器固有の調整値等設定データ取得
        /// </summary>
        public CM5InstSettingsData InstSettingsData => _instSettingsData;

        /// <summary>
        /// 機器名
        /// </summary>
        public string InstrumentName { get; }

        /// <summary>
        /// 機器固有の日本語ID文字列変換テーブルアダプタ
        /// </summary>
        public CM5IDResourceConverterAdapter IDResourceConverter { get; }

        /// <summary>
        /// 校正板情報
        /// </summary>
        public CM5CalibrationPlateData CalibPlateData { get; private set; }

        /// <summary>
        /// 機能未対応項目一覧
        /// </summary>
        public HashSet<string> NotSupportItemList { get; private set; }

        /// <summary>
        /// 日付フォーマット table
        /// </summary>
        public List<string> DateFormatTable { get; private set; }

        /// <summary>
        /// UI表示設定 table
        /// </summary>
        public List<string> LanguageTable { get; private set; }

        /// <summary>
        /// USBメモリ データフォーマット table
        /// </summary>
        public List<string> FileFormatTable { get; private set; }

        /// <summary>
        /// シリアルプリンタ ボーレート table
        /// </summary>
        public List<string> BaudrateTable { get; private set; }

        /// <summary>
        /// 測定光学条件/測色光学条件の測定タイプ/測定条件 table
        /// </summary>
        public List<string> MeasurementTypeTable { get; private set; }

        /// <summary>
        /// 測定光学条件/測色光学条件の測定面積 table
        /// </summary>
        public List<string> MeasurementAreaTable { get; private set; }

        /// <summary>
        /// 測定光学条件の鏡面成分除去 table
        /// </summary>
        public List<string> SpecularComponentTable { get; private set; }

        /// <summary>
        /// シャッター状態 table
        /// </summary>
        public List<string> ShutterStatusTable { get; private set; }

        /// <summary>
        /// 校正設定 校正モード table
        /// </summary>
        public List<string> CalibrationModeTable { get; private set; }

        /// <summary>
        /// 測定光学条件の観察者視野角 table
        /// </summary>
        public List<string> ObserverTable { get; private set; }

        /// <summary>
        /// 測色光学条件の光源1 table
        /// </summary>
        public List<string> Illuminant1Table { get; private set; }

        /// <summary>
        /// 測色光学条件の光源2 table
        /// </summary>
        public List<string> Illuminant2Table { get; private set; }

        /// <summary>
        /// 測色光学条件の色空間 table
        /// </summary>
        public List<string> ColorSpaceTable { get; private set; }

        /// <summary>
        /// 測色光学条件の色差式 table
        /// </summary>
        public List<string> EquationTable { get; private set; }

        /// <summary>
        /// 測色光学条件の色指標 table
        /// </summary>
        public List<string> ColorIndexTable { get; private set; }

        /// <summary>
        /// Hueの計算方法（欧局対応時）table
        /// </summary>
        public List<string> HueModeTable { get; private set; }

        /// <summary>
        /// カスタム表示対象設定 表示色空間 table
        /// </summary> 
        public List<string> DisplayColorSpaceTable { get; private set; }

        /// <summary>
        /// カスタム表示対象設定 設定値 table
        /// </summary>
        public List<string> DisplayDataSettingsTable { get; private set; }

        /// <summary>
        /// 分光分布表示対象設定 分光分布表示対象 table
        /// </summary>
        public List<string> SpectralDataDisplayTable { get; private set; }

        /// <summary>
        /// 分光分布表示設定 分光分布波形波長設定 table
        /// </summary>
        public List<string> WavelengthTable { get; private set; }

        /// <summary>
        /// 校正板設定の測定タイプ table
        /// </summary>
        public List<string> CalibPlateMeasTypeTable { get; private set; }

        /// <summary>
        /// 校正板設定の測定面積 table
        /// </summary>
        public List<string> CalibPlateMeasAreaTable { get; private set; }

        /// <summary>
        /// ユーザー色差の項目 table
        /// </summary> 
        public List<string> UserEquationItemTable { get; private set; }

        /// <summary>
        /// the FW Version of the instrument
        /// </summary>
        private FirmwareVersion FirmwareVersion => FirmwareVersion.Parse(_connectableInstInfo.Version);

        /// <summary>
        /// デフォルト許容値設定時に追加列を設定するFWバージョン
        /// </summary>
        private class DefaultToleranceAddColumnVersion
        {
            /// <summary>
            /// Ver1.10
            /// </summary>
            public const string Ver1_0 = "1.10.0000";

            /// <summary>
            /// Ver1.20
            /// </summary>
            public const string Ver1_2 = "1.20.0000";
        }

        /// <summary>
        /// LEDランプタイプ測定器用のデバイスかどうか
        /// </summary>
        /// <param name="instrumentName">機器名</param>
        /// <returns>LEDランプタイプ測定器用のデバイスかどうか true:LEDランプタイプ測定器用</returns>
        public static bool IsCM5Series(string instrumentName)
        {
            // Compares the name against the two factory model names using string equality, which
            // is ordinal and case-sensitive. Any other value gives false, including null and names
            // that differ only in letter case, such as a lower-case spelling. The set of names
            // accepted here is the same as the content of SupportedDevicesList, so the two checks
            // agree on which models this handler serves.
            if (InstrumentHandlerFactory.CM5 == instrumentName ||
                InstrumentHandlerFactory.CR5 == instrumentName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Create CM5InstrumentHandler
        /// </summary>
        public CM5InstrumentHandler()
        { }

        /// <summary>
        /// Create CM5InstrumentHandler
        /// </summary>
        /// <param name="instName">Instrument name</param>
        public CM5InstrumentHandler(String instName)
        {
            // InstrumentName is fixed at construction and never changes afterwards. It is read by
            // Connect to choose the connect routine, by the CR5 checks in the user index, specular
            // component and wavelength paths, and by SetWavelengthSpectralGraph. With the
            // parameterless constructor it stays null, so no model branch in Connect matches, and
            // IDResourceConverter also stays null.
            InstrumentName = instName;
            // One converter is created per handler and kept for its whole lifetime; it is never
            // replaced by a load. User index entries that loads add to its tables therefore remain
            // across reloads and reconnects until DeleteUserIndexResourceConverter removes them,
            // which is why the load path checks ContainsKey before adding.
            IDResourceConverter = new CM5IDResourceConverterAdapter();
        }

        /// <summary>
        /// 機器に接続
        /// </summary>
        /// <param name="arg">SensorArg</param>
        public ISensor Connect(ISensorArg arg)
        {
            // Only serial connections are handled. The cast uses as, so any other ISensorArg type,
            // or a null argument, yields null here and is then caught by the assertion on the next
            // line before any port is touched.
            SerialSensorArg serialSensorArg = arg as SerialSensorArg;
            HathorAssert.Assert(serialSensorArg != null);

            // The port string is kept as given, for example "COM3". It is passed unchanged to the
            // model-specific connect call, and only afterwards reduced to a number for
            // ConnectableInstInfo, so the text form is what opens the port.
            _comPort = serialSensorArg.ComPort;

            // The model name chosen at construction selects the connect routine. Both routines
            // receive the same port string and the same second argument, 5000, and the resulting
            // object is stored as the shared AbstractCM5Series used by every later read and write
            // in this handler.
            if (InstrumentHandlerFactory.CM5 == InstrumentName)
            {
                _sensor = CM5Core.SimpleConnect(_comPort, 5000);
            }
            else if (InstrumentHandlerFactory.CR5 == InstrumentName)
            {
                _sensor = CR5Core.SimpleConnect(_comPort, 5000);
            }
            else
            {
                // Only the two supported model names open a sensor. Any other name fails before a
                // port is opened.
                throw new NotSupportedException("Unsupported instrument." + nameof(InstrumentName) + ":" + InstrumentName);
            }

            // The flag and _sensor are both set before the port and serial numbers are parsed
            // below. Disconnect clears both of them whatever the outcome of Connect, so a caller
            // can always return the handler to the unconnected state by calling it.
            _isConnected = true;

            // ポート番号、シリアル番号はint型に変換して持たせる
            if (!int.TryParse(_comPort.Replace("COM", string.Empty), out int portNo))
            {
                // Every "COM" substring is removed and the remainder is parsed as an integer. For
                // example "COM3" gives 3 and "COM12" gives 12, while "com3" keeps its lower-case
                // prefix and "COM3:" keeps the colon, so both fail the parse and end up in the
                // FormatException thrown here.
                throw new FormatException("COMPort int parse error");
            }
            // The serial number must read as an integer. Otherwise the connection is rejected
            // after the sensor has already been opened.
            if (!int.TryParse(_sensor.Info.Serial.DispString, out int serialNo))
            {
                // int.TryParse with default settings accepts optional surrounding whitespace and a
                // leading sign. A display string such as "12345678" therefore gives 12345678,
                // while one containing letters, or a value above int.MaxValue, fails and throws
                // here.
                throw new FormatException("Serial int parse error");
            }

            // 測定機情報取得
            _connectableInstInfo = new ConnectableInstInfo(portNo, serialNo, _sensor.Info.Name, _sensor.Info.FirmwareVersion.DispString);

            // The same sensor object that the handler keeps is returned to the caller, so both
            // share one connection. The FirmwareVersion property parses
            // _connectableInstInfo.Version afresh on every access, and every firmware-gated branch
            // in this class reads it, so the record built just above must exist before any load or
            // apply.
            return _sensor;
        }

        /// <summary>
        /// 機器から切断
        /// </summary>
        public void Disconnect()
        {
            // Disconnect can be called when no sensor is connected. The reference is cleared so
            // the next Connect starts fresh.
            _sensor?.Dispose();
            _sensor = null;
            // Only the sensor reference and the flag are reset. _connectableInstInfo,
            // _instSettingsData, CalibPlateData and the combo tables keep the values of the last
            // load, so they remain readable after disconnecting, although any method that talks to
            // the device would now meet a null _sensor.
            _isConnected = false;
        }

        /// <summary>
        /// 機器に接続できるか
        /// </summary>
        /// <returns>機器に接続できるか。true:できる</returns>
        public bool IsConnected()
        {
            // Returns the flag that Connect sets and Disconnect clears; no device communication
            // takes place, so the result does not show whether the cable or the instrument is
            // still responding.
            return _isConnected;
        }

        /// <summary>
        /// 接続中の測定機情報取得
        /// </summary>
        /// <returns>接続中の測定機情報</returns>
        public ConnectableInstInfo ConnectedInstInfo()
        {
            // Returns the record built by the most recent Connect that got past both number
            // parses. It is null before that, and after Disconnect it still holds the previous
            // instrument's data; LoadCalibrationInfo writes PeriodicalCalDate into this same
            // object.
            return _connectableInstInfo;
        }

        /// <summary>
        /// 各種情報取得処理
        /// </summary>
        public void LoadInstrumentInfoAndSettings()
        {
            // All state is rebuilt on each load. The tables must be cleared before
            // CreateComboBoxItemTableData, or entries would pile up across loads.
            _instSettingsData = new CM5InstSettingsData();
            // Any InstSettingsData reference a caller took before this call keeps pointing at the
            // old object. ApplyStandaloneConfigSettings reads only the new one, so edits made
            // through an old reference after a reload are never sent to the device.
            NotSupportItemList = new HashSet<string>();

            // テーブルデータの初期化
            ClearTableData();

            // The calibration date is read into _connectableInstInfo, so Connect must have run
            // first.
            LoadCalibrationInfo();

            // Plate data needs the connected sensor: it reads the user white plate ID and eight
            // user calibration curves, each curve a separate device query, so this step can take
            // several round trips.
            LoadCalibrationPlateData();

            // Settings come last, after the plate data. If a device read in any step throws,
            // nothing here is rolled back, so the handler is left with whatever tables, settings
            // and plate data were filled before the failure.
            LoadStandaloneConfigSettings();
        }

        /// <summary>
        /// Set the standalone configuration setting value
        /// </summary>
        public void ApplyStandaloneConfigSettings()
        {
            // ユーザーインデックス・ユーザークラス設定
            SetUserIndexAndUserClass();

            // メイン設定 システム受渡し
            SetSystemSettings();

            // メイン設定 測定光学条件受渡し
            SetMeasurementSettings();

            // メイン設定 測色光学条件受渡し
            SetColorSettings();

            // 表示設定受渡し
            SetDisplaySettings();

            // 許容値設定受渡し
            SetDefaultToleranceSettings();
        }

        /// <summary>
        /// 保存しているサンプルデータを全て取得する
        /// </summary>
        /// <returns>取得したサンプル</returns> 
        public List<Sample> GetAllSampleData()
        {
            // ToList runs inside the try block, so errors raised while the samples are enumerated
            // are caught as well as those from the ReadSamples call itself. Calling this before
            // Connect also ends in the catch, through the null _sensor.
            try
            {
                // Device errors are logged in full, then replaced with a resource ID message for
                // display.
                return _sensor.ReadSamples().ToList();
            }
            catch (Exception e)
            {
                TheLogger.Error(e.ToString());
                // The new exception carries no inner exception, so the original cause, including
                // its stack trace, survives only in the log line written just above; callers see
                // only the resource ID as Message.
                throw new Exception("ID_ERROR_OUTPUT_MESSAGE");
            }
        }

        /// <summary>
        /// 保存しているターゲットデータを全て取得する
        /// </summary>
        /// <returns> 取得したターゲット</returns>
        public List<Target> GetAllTargetData()
        {
            // Targets follow the same rule: the list is materialised inside the try, and every
            // exception type, including one from a null _sensor, is logged and converted.
            try
            {
                // Same wrapping as for samples.
                return _sensor.ReadTargets().ToList();
            }
            catch (Exception e)
            {
                TheLogger.Error(e.ToString());
                throw new Exception("ID_ERROR_OUTPUT_MESSAGE");
            }
        }

        /// <summary>
        /// 測定器情報取得処理
        /// </summary>
        public void LoadCalibrationInfo()
        {
            // The device date is stored on the record created by Connect. If Connect never ran,
            // _connectableInstInfo is null, so this assignment fails before any device query
            // result can be kept.
            _connectableInstInfo.PeriodicalCalDate = GetPeriodicalCalibrationDate();
        }

        /// <summary>
        /// 校正板情報取得処理
        /// </summary>
        public void LoadCalibrationPlateData()
        {
            // Replacing the object drops the white plate ID and every curve from any earlier load
            // before the new ones are read. It also fixes the DataCount that each curve read by
            // GetUserCalibrationData is checked against.
            CalibPlateData = new CM5CalibrationPlateData(
                CM5CalibrationPlateData.MIN_WAVE_LENGTH,
                CM5CalibrationPlateData.MAX_WAVE_LENGTH,
                CM5CalibrationPlateData.WAVE_LENGTH_PITCH);

            // 機内登録校正板IDを取得する
            WhiteCalibrationPlateId whitePlateId = _sensor.GetWhiteCalibrationIdentificationId(CM5WhiteCalPlateTypeEnum.USER);
            // Only the user white plate ID is read and stored, as its display string.
            CalibPlateData.WhitePlateID = whitePlateId.DispString;

            /// ユーザー登録検量線を取得する
            LoadUserCalibrationPlateData();
        }

        /// <summary>
        /// 校正板情報設定処理
        /// </summary>
        /// <param name="data">校正板情報</param>
        public void SetCalibrationPlateData(CM5CalibrationPlateData data)
        {
            /// 校正板設定からの校正板情報受渡し（反射）
            SetUserCalibrationPlateDataForReflectance(data);

            /// 校正板設定からの校正板情報受渡し（反射シャーレ）
            SetCalibrationPlateDataForReflectancePetriDish(data);
        }

        /// <summary>
        /// 色指標データ取得とインデックスID文字列変換テーブルの作成
        /// </summary>
        /// <param name="userIndexList">色指標データ</param>
        public void SetImportUserIndexToComboBoxItemTableData(List<UserIndexTable> userIndexList)
        {
            // The old user index display names are removed before the imported ones are added.
            // Without this, the combo box lists would hold entries from both sets.
            DeleteUserIndexDataList();
            // SetUserIndexDataList appends display names only for entries with IsUserIndexData
            // set. It touches only the combo box lists, not IDResourceConverter; the converter
            // tables are updated separately by DeleteUserIndexResourceConverter and
            // SetUserIndexesourceConverter.
            SetUserIndexDataList(userIndexList);
        }

        /// <summary>
        /// 点検期限切れ年月日を取得する
        /// </summary>
        private DateTime GetPeriodicalCalibrationDate()
        {
            // Year, month and day come back as three separate out values and no time part is read,
            // so the DateTime built below always falls at midnight of that day.
            _sensor.GetPeriodicalCalibrationDate(out int year, out int month, out int day);
            // The device date parts build a local DateTime. Out-of-range parts throw here.
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// COMBOBOX ITEM TABLEデータを初期化する
        /// </summary>
        private void ClearTableData()
        {
            // Each table receives a new list rather than being cleared in place. A list reference
            // handed out before a reload therefore keeps its old items, while
            // CreateComboBoxItemTableData fills the fresh lists from empty, so no entry is ever
            // added twice to the same list.
            DateFormatTable = new List<string>();
            LanguageTable = new List<string>();
            FileFormatTable = new List<string>();
            BaudrateTable = new List<string>();
            MeasurementTypeTable = new List<string>();
            MeasurementAreaTable = new List<string>();
            SpecularComponentTable = new List<string>();
            ShutterStatusTable = new List<string>();
            CalibrationModeTable = new List<string>();
            ObserverTable = new List<string>();
            Illuminant1Table = new List<string>();
            Illuminant2Table = new List<string>();
            ColorSpaceTable = new List<string>();
            EquationTable = new List<string>();
            ColorIndexTable = new List<string>();
            HueModeTable = new List<string>();
            DisplayColorSpaceTable = new List<string>();
            DisplayDataSettingsTable = new List<string>();
            SpectralDataDisplayTable = new List<string>();
            WavelengthTable = new List<string>();
            CalibPlateMeasTypeTable = new List<string>();
            CalibPlateMeasAreaTable = new List<string>();
            UserEquationItemTable = new List<string>();
        }

        /// <summary>
        /// COMBOBOX ITEM TABLEデータを作成する
        /// </summary>
        private void CreateComboBoxItemTableData()
        {
            /// 日付フォーマット
            DateFormatTable.Add(IDResourceConverter.DateFormatTableCM5[CM5DateFormatEnum.YYYY_MM_DD_SEPARATORISHI]);
            // Each table is filled with display strings taken from the converter, keyed by device
            // enum. The Add order is the order shown in the list, and the Set methods later map
            // the chosen string back to the enum through the matching ID table, so every string
            // added here needs a counterpart there.
            DateFormatTable.Add(IDResourceConverter.DateFormatTableCM5[CM5DateFormatEnum.MM_DD_YYYY_SEPARATORISHI]);
            DateFormatTable.Add(IDResourceConverter.DateFormatTableCM5[CM5DateFormatEnum.DD_MM_YYYY_SEPARATORISHI]);

            /// UI表示設定
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.JAPANESE]);
            // Eight language entries are listed in a fixed order that does not depend on the
            // device. The device's current language is read separately in LoadSystemSettings and
            // stored as one of these same strings.
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.ENGLISH]);
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.CHINESE]);
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.TAIWANESE]);
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.GERMAN]);
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.FRENCH]);
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.SPANISH]);
            LanguageTable.Add(IDResourceConverter.LanguageTableCM5[CM5LanguageEnum.PORTUGUESE]);

            /// USBメモリ データフォーマット
            FileFormatTable.Add(IDResourceConverter.UsbDataFileFormatTableCM5[CM5InstSettingsData.UsbDataFileFormatEnum.CM_S100W_FORMAT]);
            // The three USB formats are handler-level enums defined in CM5InstSettingsData. Each
            // one stands for a file format plus CSV delimiter pair, mapped in one direction by
            // LoadUsbFileFormamt and in the other by SetUsbFileFormat.
            FileFormatTable.Add(IDResourceConverter.UsbDataFileFormatTableCM5[CM5InstSettingsData.UsbDataFileFormatEnum.CSV_FORMAT_1]);
            FileFormatTable.Add(IDResourceConverter.UsbDataFileFormatTableCM5[CM5InstSettingsData.UsbDataFileFormatEnum.CSV_FORMAT_2]);

            /// シリアルプリンタ ボーレート
            BaudrateTable.Add(IDResourceConverter.BaudrateTableCM5[CM5BaudrateEnum.BAUD9600]);
            // The three baud rates appear in ascending order, as their enum names show; the
            // selected string maps back through BaudrateIDTableCM5 when written.
            BaudrateTable.Add(IDResourceConverter.BaudrateTableCM5[CM5BaudrateEnum.BAUD57600]);
            BaudrateTable.Add(IDResourceConverter.BaudrateTableCM5[CM5BaudrateEnum.BAUD115200]);

            /// 測定光学条件/測色光学条件の測定タイプ/測定条件
            MeasurementTypeTable.Add(IDResourceConverter.MeasurementTypeTableCM5[CM5MeasCondModeEnum.SCI_INC_D65]);
            // Four measurement types are offered here for the measurement settings; the
            // calibration plate type list further down offers only two of these mode names.
            MeasurementTypeTable.Add(IDResourceConverter.MeasurementTypeTableCM5[CM5MeasCondModeEnum.SCI_INC_C_UV]);
            MeasurementTypeTable.Add(IDResourceConverter.MeasurementTypeTableCM5[CM5MeasCondModeEnum.SCI_INC_D65UV]);
            MeasurementTypeTable.Add(IDResourceConverter.MeasurementTypeTableCM5[CM5MeasCondModeEnum.SCI_INC_C]);

            /// 測定光学条件/測色光学条件の測定面積
            MeasurementAreaTable.Add(IDResourceConverter.MeasurementAreaTableCM5[CM5MeasurementAreaEnum.LAV]);
            // The three areas LAV, MAV and SAV are listed here; CalibPlateMeasAreaTable repeats
            // the same three, taken from a separate converter table.
            MeasurementAreaTable.Add(IDResourceConverter.MeasurementAreaTableCM5[CM5MeasurementAreaEnum.MAV]);
            MeasurementAreaTable.Add(IDResourceConverter.MeasurementAreaTableCM5[CM5MeasurementAreaEnum.SAV]);

            /// 測定光学条件の鏡面成分除去
            SpecularComponentTable.Add(IDResourceConverter.SpecularComponentTableCM5[CM5SpecularComponentEnum.SCI]);
            // Both SCI and SCE are offered for every model, although LoadMeasurementSettings
            // always stores SCE for CR5 whatever the device reports.
            SpecularComponentTable.Add(IDResourceConverter.SpecularComponentTableCM5[CM5SpecularComponentEnum.SCE]);

            /// シャッター状態
            ShutterStatusTable.Add(IDResourceConverter.ShutterStatusTableCM5[CM5ShutterStatusEnum.OPEN]);
            ShutterStatusTable.Add(IDResourceConverter.ShutterStatusTableCM5[CM5ShutterStatusEnum.SHIELD]);

            /// 校正設定 校正モード
            CalibrationModeTable.Add(IDResourceConverter.CalibrationModeTableCM5[CM5WhiteCalTypeEnum.INDEPENDENCE]);
            CalibrationModeTable.Add(IDResourceConverter.CalibrationModeTableCM5[CM5WhiteCalTypeEnum.CONTINUATION]);

            /// 測定光学条件の観察者視野角
            ObserverTable.Add(IDResourceConverter.ColorimetricConditionObserverTableCM5[ColorimetricConditionObserverEnum.DEGREE_2]);
            ObserverTable.Add(IDResourceConverter.ColorimetricConditionObserverTableCM5[ColorimetricConditionObserverEnum.DEGREE_10]);

            /// 測色光学条件の光源1
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.A]);
            // Illuminant 1 offers thirteen entries, from A through D50_2; none of them means an
            // unset light source.
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.C]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.D50]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.D55]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.D65]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.D75]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.F2]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.F6]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.F7]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.F8]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.F10]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.F11]);
            Illuminant1Table.Add(IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[ColorimetricConditionIlluminantEnum.D50_2]);

            /// 測色光学条件の光源2
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.A]);
            // Illuminant 2 repeats the thirteen entries from its own converter table and then adds
            // NONE as a fourteenth, so the second illuminant is the only one that can be left
            // unset.
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.C]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.D50]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.D55]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.D65]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.D75]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.F2]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.F6]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.F7]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.F8]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.F10]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.F11]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.D50_2]);
            Illuminant2Table.Add(IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.NONE]);

            /// 測色光学条件の色空間
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_B_ASTERISK_H_ASTERISK_2_DEGREE]);
            // Twelve colour space combinations are listed: six for the 2 degree observer, then the
            // same six in the same order for 10 degrees.
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.A_ASTERISK_B_ASTERISK_H_ASTERISK_2_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_2_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.A_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_2_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_U_ASTERISK_V_ASTERISK_2_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_U_ASTERISK_V_ASTERISK_C_ASTERISK_H_ASTERISK_2_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_B_ASTERISK_H_ASTERISK_10_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.A_ASTERISK_B_ASTERISK_H_ASTERISK_10_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_10_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.A_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_10_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_U_ASTERISK_V_ASTERISK_10_DEGREE]);
            ColorSpaceTable.Add(IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[ColorimetricConditionColorSpaceEnum.L_ASTERISK_U_ASTERISK_V_ASTERISK_C_ASTERISK_H_ASTERISK_10_DEGREE]);

            /// 測色光学条件の色差式
            /// なし
            EquationTable.Add(IDResourceConverter.ColorimetricConditionEquationTableCM5[ColorimetricConditionEquationEnum.INACTIVE]);
            // INACTIVE is first, so an unset equation is the first list item, followed by four
            // formulas; a sixth entry, RAB, is appended below only on newer firmware.
            EquationTable.Add(IDResourceConverter.ColorimetricConditionEquationTableCM5[ColorimetricConditionEquationEnum.CIE_2000]);
            EquationTable.Add(IDResourceConverter.ColorimetricConditionEquationTableCM5[ColorimetricConditionEquationEnum.CMC_2_1]);
            EquationTable.Add(IDResourceConverter.ColorimetricConditionEquationTableCM5[ColorimetricConditionEquationEnum.CIE_94]);
            EquationTable.Add(IDResourceConverter.ColorimetricConditionEquationTableCM5[ColorimetricConditionEquationEnum.CIE_76]);
            // RAB is offered only from firmware 1.10. This matches the skip list used when default
            // tolerances are read.
            if (IsFirmwareVersionVer1_10())
            {
                /// 局対応
                EquationTable.Add(IDResourceConverter.ColorimetricConditionEquationTableCM5[ColorimetricConditionEquationEnum.RAB]);
            }

            /// 測色光学条件の色指標
            /// なし
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.INACTIVE]);
            // Eight built-in entries are listed with INACTIVE first. Hunter d/8 may follow, and
            // AddUserIndexDataToComboBoxTable later appends one composed name per registered user
            // index, so positions after the built-ins depend on both the firmware and the device.
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.ASTM_D1544]);
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.ASTM_D1925]);
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.YI_313]);
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.YI_E313]);
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.ASTM_E313]);
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.ISO]);
            ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.JIS_Z8722_M_CONDITION]);
            // Hunter d/8 appears as a colour index choice only from firmware 1.20.
            if (IsFirmwareVersionVer1_20())
            {
                /// ハンターのd/8°
                ColorIndexTable.Add(IDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.HUNTER_D_8]);
            }

            /// Hueの計算方法（欧局対応時）
            HueModeTable.Add(IDResourceConverter.HueModeTableCM5[CM5HueModeEnum.NORMAL_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_0_AND_360_DEGREES]);
            // The six hue calculation modes appear in enum order; the stored HueMode is one of
            // these strings and maps back through HueModeIDTableCM5.
            HueModeTable.Add(IDResourceConverter.HueModeTableCM5[CM5HueModeEnum.ACTIVE_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_0_AND_360_DEGREES]);
            HueModeTable.Add(IDResourceConverter.HueModeTableCM5[CM5HueModeEnum.ACTIVE_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_PLUS_OR_MINUS_180_DEGREES]);
            HueModeTable.Add(IDResourceConverter.HueModeTableCM5[CM5HueModeEnum.NOT_AMPLIFIED_HUE_DIFFERENCE_IS_RETURNED_AS_ABSOLUTE_VALUE]);
            HueModeTable.Add(IDResourceConverter.HueModeTableCM5[CM5HueModeEnum.NOT_AMPLIFIED_HUE_DIFFERENCE_IS_RETURNED_BETWEEN_0_AND_180_DEGREES]);
            HueModeTable.Add(IDResourceConverter.HueModeTableCM5[CM5HueModeEnum.NOT_AMPLIFIED_HUE_DIFFERENCE_IS_RETURNED_BETWEEN_PLUS_OR_MINUS_180_DEGREES]);

            /// カスタム表示対象設定 設定値
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.INACTIVE]);
            // Seven display condition items are listed with INACTIVE first. The three
            // CustomDataSettingItem slots each pick from this list, and each maps back through
            // CustomDiplayDataSettingsItemIDTableCM5.
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.MEAS_DATA]);
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.BASIC_TOL]);
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.TOTAL_TOL]);
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.TOTAL_TOL_R]);
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.DELTA_DATA]);
            DisplayDataSettingsTable.Add(IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[CustomDiplayDispCondItemEnum.DELTA_DATA_R]);

            /// カスタム表示対象設定 表示色空間
            /// 測色値（色空間）
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.INACTIVE]);
            // The custom display list starts with INACTIVE and the 2 and 10 degree values, then
            // the colour index names, the Hunter values and the spectral entries. User index names
            // are appended at its end later in this method, after the fixed part.
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.X2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.Y2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.Z2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.W]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.X10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.Y10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.Z10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.L_STAR2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.A_STAR2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.B_STAR2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.C_STAR2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.H2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.U_STAR2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.V_STAR2]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.L_STAR10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.A_STAR10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.B_STAR10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.C_STAR10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.H10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.U_STAR10]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.V_STAR10]);
            /// 色指標
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.ASTM_D1544]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.ASTM_D1925]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.YI_313]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.YI_E313]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.ASTM_E313]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.ISO]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.JIS_Z8722_M_CONDITION]);
            /// その他
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.L_STARHUNTER]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.A_STARHUNTER]);
            // HUNTER_D_8 follows the Hunter values; unlike in ColorIndexTable, it is listed here
            // whatever the firmware version.
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.B_STARHUNTER]);
            /// ハンターのd/8°
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.HUNTER_D_8]);
            /// 分光
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.INF]);
            // INF and four wavelength entries close the fixed part of the list; anything appended
            // after this point is a composed user index name.
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.W400]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.W402]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.W404]);
            DisplayColorSpaceTable.Add(IDResourceConverter.CustomDisplayColorSpaceTableCM5[CustomDisplayColorValueEnum.W406]);

            /// 分光分布表示対象設定 分光分布表示対象
            CreateComboBoxItemTableForSpectralDataDisplayTable();

            /// 分光分布表示設定 分光分布波形波長設定
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE360]);
            // Wavelengths run from 360 to 750 in steps of 10, which gives forty entries in enum
            // order. Each of the three SpectralWavelength settings picks one string from this
            // list.
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE370]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE380]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE390]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE400]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE410]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE420]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE430]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE440]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE450]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE460]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE470]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE480]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE490]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE500]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE510]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE520]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE530]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE540]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE550]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE560]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE570]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE580]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE590]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE600]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE610]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE620]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE630]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE640]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE650]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE660]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE670]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE680]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE690]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE700]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE710]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE720]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE730]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE740]);
            WavelengthTable.Add(IDResourceConverter.WavelengthTableCM5[CM5WavelengthEnum.WAVE750]);

            /// 校正板設定の測定タイプ
            CalibPlateMeasTypeTable.Add(IDResourceConverter.CalibPlateMeasTypeTableCM5[CM5SameMeasCondModeEnum.SCI_INC_D65]);
            // Only two measurement types are offered for calibration plates. They carry the same
            // mode names as the two modes under which LoadUserCalibrationPlateData reads the user
            // curves.
            CalibPlateMeasTypeTable.Add(IDResourceConverter.CalibPlateMeasTypeTableCM5[CM5SameMeasCondModeEnum.SCI_INC_D65UV]);

            /// 校正板設定の測定面積
            CalibPlateMeasAreaTable.Add(IDResourceConverter.CalibPlateMeasAreaTableCM5[CM5MeasurementAreaEnum.LAV]);
            // The three areas come from CalibPlateMeasAreaTableCM5, a converter table separate
            // from the one used for MeasurementAreaTable.
            CalibPlateMeasAreaTable.Add(IDResourceConverter.CalibPlateMeasAreaTableCM5[CM5MeasurementAreaEnum.MAV]);
            CalibPlateMeasAreaTable.Add(IDResourceConverter.CalibPlateMeasAreaTableCM5[CM5MeasurementAreaEnum.SAV]);

            /// ユーザー色差の項目
            AddUserIndexDataToComboBoxTable(); // ユーザーインデックス取得
            // The user equation items come from a fixed list and do not depend on the device, the
            // model or the firmware, so this table is the same for every connection.
            foreach (var item in CM5UserEquationItemList.USER_EQU_ITEM_MEASUREMENT)
            {
                UserEquationItemTable.Add(item);
            }
        }

        /// <summary>
        /// 機内登録ユーザーインデックスデータ取得とインデックスID文字列変換テーブルの作成
        /// 注：色指標データには「(1)色指標名」が表示されるが、電文では(n)のnを指定する必要がある。よって「色指標名」と「n」のIDが一意である必要があり、
        ///     「(1)色指標名」のように表示名には文字列結合後の文字列を表示し、電文変換のためのIDと紐づける処理を行なっている。
        /// 　　またカスタム表示対象設定でも同様のため、UserIndexAreaGetはしない。
        /// </summary>
        private void AddUserIndexDataToComboBoxTable()
        {
            // Each slot from 1 to the firmware maximum adds exactly one UserIndexDataList entry,
            // by one of three paths: CR5 below 1.20 skips the device entirely, an unregistered
            // slot becomes an empty entry, and a registered slot also adds its display name to
            // both combo lists.
            int maxIndexNum = GetUserIndexMax();
            // The bounds are inclusive. If the maximum were 10, slots 1 through 10 would be read,
            // each costing up to two device queries, one for the index and one for its class.
            for (int userIndex = 1; userIndex <= maxIndexNum; userIndex++)
            {
                /// ユーザークラスデータの取得
                if (InstrumentHandlerFactory.CR5 == InstrumentName && !IsFirmwareVersionVer1_20())
                {
                    // For CR5 below 1.20 no device query is made. Every slot is recorded with
                    // neither index nor class, and the class method returns early on the same
                    // condition, so the whole loop stays offline.
                    AddUserIndexUserClassDataToUserIndexDataList(userIndex, string.Empty, string.Empty, false);
                    continue;
                }

                try
                {
                    // The index name and its definition formula come back in one query. A slot
                    // with nothing registered raises UserIndexNotRegisteredSensorException and is
                    // recorded as an empty entry rather than failing the load.
                    _sensor.GetUserIndex(userIndex, out string userIndexName, out string userIndexDifinitionFormula);
                    // Trailing padding is trimmed from the name before it is used in the composed
                    // display name and the lookup tables.
                    string rstripUserIndexName = userIndexName.TrimEnd();

                    // The same trimmed name feeds both combo tables and both converter tables, so
                    // a user index appears under one identical display string wherever it can be
                    // chosen.
                    AddUserIndexDataToColorIndexTable(userIndex, rstripUserIndexName);
                    AddUserIndexDataToDisplayColorSpaceTable(userIndex, rstripUserIndexName);

                    /// ユーザークラスデータの取得
                    AddUserIndexUserClassDataToUserIndexDataList(userIndex, rstripUserIndexName, userIndexDifinitionFormula, true);
                }
                catch (UserIndexNotRegisteredSensorException)
                {
                    // An unregistered index is still passed on to the class step, which queries
                    // the device for a class in that slot, so a class can be recorded even where
                    // no index exists.
                    AddUserIndexUserClassDataToUserIndexDataList(userIndex, string.Empty, string.Empty, false);
                }
                catch (Exception)
                {
                    // Any other failure ends the whole loop. This includes the ID_ERROR_CONNECT
                    // exception thrown by the class step, which is caught here and replaced by an
                    // equal message; the original exception is not kept.
                    throw new Exception("ID_ERROR_CONNECT");
                }
            }
        }

        /// <summary>
        /// 機内登録ユーザーインデックスデータ最大数の取得
        /// </summary>
        private int GetUserIndexMax()
        {
            // Firmware 1.20 and later allows more user indexes than earlier versions. The same
            // limit bounds both reading and writing.
            if (IsFirmwareVersionVer1_20())
            {
                // Both limits live in CM5InstSettingsData. SetUserIndexAndUserClass calls this
                // method again at apply time, so the limit used there follows the firmware of
                // whichever instrument is connected at that moment.
                return CM5InstSettingsData.UserIndexMax;
            }

            return CM5InstSettingsData.UserIndexMaxBeforV1_1;
        }

        /// <summary>
        /// ユーザー色指標データを色指標選択の表示内容へ登録
        /// </summary>
        /// <param name="userIndex">ユーザー色指標データ</param>
        private void AddUserIndexDataToColorIndexTable(int userIndex, string userIndexName)
        {
            /// 表示用文字列取得
            string viewName = CM5InstSettingsData.AddUserIndexNamePrefix(userIndex, userIndexName);

            /// 表示用色指標データ設定
            ColorIndexTable.Add(viewName);

            /// 電文変換用色指標の情報を追加する
            Enum.TryParse<ColorimetricConditionColorIndexEnum>(CM5InstSettingsData.UserIndexName + userIndex.ToString(), out ColorimetricConditionColorIndexEnum userEnum);
            // IDResourceConverter is created once in the constructor and lives across reloads. The
            // check stops the same user index from being registered twice when settings are loaded
            // again.
            if (!IDResourceConverter.ColorimetricConditionColorIndexTableCM5.ContainsKey(userEnum))
            {
                /// 色指標と電文設定値から表示文字列取得用
                IDResourceConverter.ColorimetricConditionColorIndexTableCM5.Add(userEnum, viewName);
                /// 電文変換用色指標から電文設定値取得用
                IDResourceConverter.ColorimetricConditionColorIndexIDTableCM5.Add(viewName, userEnum);
            }
        }

        /// <summary>
        ///  ユーザー色指標データをカスタム表示対象設定の色空間一覧表示内容へ登録
        /// </summary>
        /// <param name="userIndex">ユーザー色指標データ</param>
        private void AddUserIndexDataToDisplayColorSpaceTable(int userIndex, string userIndexName)
        {
            /// 表示用文字列取得
            string viewName = CM5InstSettingsData.AddUserIndexNamePrefix(userIndex, userIndexName);

            /// 表示用色指標データ設定
            DisplayColorSpaceTable.Add(viewName);

            /// 電文変換用色指標の情報を追加する
            Enum.TryParse<CustomDisplayColorValueEnum>(CM5InstSettingsData.UserIndexName + userIndex.ToString(), out CustomDisplayColorValueEnum userEnum);
            // Same duplicate guard, for the custom display colour space tables.
            if (!IDResourceConverter.CustomDisplayColorSpaceTableCM5.ContainsKey(userEnum))
            {
                /// 色指標と電文設定値から表示文字列取得用
                IDResourceConverter.CustomDisplayColorSpaceTableCM5.Add(userEnum, viewName);
                /// 電文変換用色指標から電文設定値取得用
                IDResourceConverter.CustomDisplayColorSpaceIDTableCM5.Add(viewName, userEnum);
            }
        }

        /// <summary>
        /// 機内登録ユーザークラスデータをユーザーインデックスリストに設定
        /// </summary>
        private void AddUserIndexUserClassDataToUserIndexDataList(int userIndexNo, string userIndexName, string userIndexDifinitionFormula, bool isUserIndexData)
        {
            // On CR5 before 1.20, user classes are never read, and the class is recorded as
            // absent.
            if (InstrumentHandlerFactory.CR5 == InstrumentName && !IsFirmwareVersionVer1_20())
            {
                // isUserClassData is false here. If this entry is later marked modified,
                // SetUserClassData treats the class as absent and sends a class delete for the
                // slot.
                AddUserIndexDataList(userIndexNo, userIndexName, userIndexDifinitionFormula, string.Empty, isUserIndexData, false);
                return;
            }

            try
            {
                // The class formula is read for every slot, whether or not an index was found
                // there.
                _sensor.GetUserClass(userIndexNo, out string userClassDifinitionFormula);

                AddUserIndexDataList(userIndexNo, userIndexName, userIndexDifinitionFormula, userClassDifinitionFormula, isUserIndexData, true);
            }
            catch (UserIndexNotRegisteredSensorException)
            {
                // A missing class is stored with an empty formula but keeps the index values
                // passed in, so an index without a class still round-trips intact.
                AddUserIndexDataList(userIndexNo, userIndexName, userIndexDifinitionFormula, string.Empty, isUserIndexData, false);
            }
            catch (Exception)
            {
                // Other errors become the connection resource ID. In the device path,
                // AddUserIndexDataToComboBoxTable catches this and throws its own message with the
                // same text.
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        /// <summary>
        /// ユーザーインデックスデータを既存のUserIndexDataListに設定
        /// </summary>
        /// <param name="userIndexNo">インデックス番号</param>
        /// <param name="userIndexName">インデックス名</param>
        /// <param name="userIndexDifinitionFormula">インデックス定義式</param>
        /// <param name="userClassDifinitionFormula">クラス定義式</param>
        private void AddUserIndexDataList(int userIndexNo, string userIndexName, string userIndexDifinitionFormula,
                                          string userClassDifinitionFormula, bool isUserIndexData, bool isUserClassData)
        {
            // One row is appended per slot. It is the editable copy that SetUserIndexAndUserClass
            // writes back to the device when the change entry at the same position reports a
            // modification.
            var inputTable = new UserIndexTable
            {
                UserIndexNo = userIndexNo,
                UserIndexName = userIndexName,
                UserIndexDifinitionFormula = userIndexDifinitionFormula,
                UserClassDifinitionFormula = userClassDifinitionFormula,
                IsUserIndexData = isUserIndexData,
                IsUserClassData = isUserClassData
            };
            _instSettingsData.UserIndexDataList.Add(inputTable);

            // 変更フラグの初期化
            var modifies = new CM5ModifiedUserIndexData();
            // One change flag is created per class, sized from the class formula. If the class
            // count cannot be read from the formula, the flag list stays as its default.
            if (CM5UserIndexValidator.TryGetUserClassNum(userClassDifinitionFormula, out int userClassNum))
            {
                // For example, a formula that yields a class count of 3 gives the flag list
                // [false, false, false], one entry per class.
                modifies.IsModifieUserClassTable = Enumerable.Repeat(false, userClassNum).ToList();
            }
            // A change entry is added for every user index entry. Both lists therefore stay
            // aligned by position, which SetUserIndexAndUserClass depends on.
            _instSettingsData.Modifies.IsModifiedUserIndexDataList.Add(modifies);
        }

        /// <summary>
        /// 分光分布表示対象設定 分光分布表示対象 Table
        /// </summary>
        private void CreateComboBoxItemTableForSpectralDataDisplayTable()
        {
            // Below 1.10 the spectral display target list is a plain pair with OFF first. From
            // 1.10 the four data attribute choices are listed instead. The load and set paths use
            // the same version split, so the string chosen from this list is always one the
            // matching Set call can translate.
            if (!IsFirmwareVersionVer1_10())
            {
                /// 分光分布表示対象設定 分光分布表示対象
                SpectralDataDisplayTable.Add(IDResourceConverter.SpectralDataDisplayOnOffTableCM5[CM5OnOffAttributeEnum.OFF]);
                SpectralDataDisplayTable.Add(IDResourceConverter.SpectralDataDisplayOnOffTableCM5[CM5OnOffAttributeEnum.ON]);
            }
            else
            {
                /// 分光分布表示対象設定 分光分布表示対象
                SpectralDataDisplayTable.Add(IDResourceConverter.SpectralDataDisplayTableCM5[CM5DataAttrEnum.REFLECTANCE_S_F_I_REFLECTANCE_S_F_E]);
                SpectralDataDisplayTable.Add(IDResourceConverter.SpectralDataDisplayTableCM5[CM5DataAttrEnum.REFLECTANCE_S_F_I_REFLECTANCE_E]);
                SpectralDataDisplayTable.Add(IDResourceConverter.SpectralDataDisplayTableCM5[CM5DataAttrEnum.REFLECTANCE_S_F_E_REFLECTANCE_I]);
                SpectralDataDisplayTable.Add(IDResourceConverter.SpectralDataDisplayTableCM5[CM5DataAttrEnum.REFLECTANCE_I_REFLECTANCE_E]);
            }
        }

        /// <summary>
        /// FirmwareVersion1.10以降かどうかの確認
        /// </summary>
        /// <returns>true:Varsion1.10以降</returns>
        private bool IsFirmwareVersionVer1_10()
        {
            // The firmware version is parsed from the connected instrument's info on every call,
            // so this requires a prior Connect. For example, "1.10.0000" or later counts as 1.10.
            return FirmwareVersion.CompareTo(FirmwareVersion.Parse(DefaultToleranceAddColumnVersion.Ver1_0)) >= 0;
        }

        /// <summary>
        /// FirmwareVersion1.20以降かどうかの確認
        /// </summary>
        /// <returns>true:Varsion1.20以降</returns>
        private bool IsFirmwareVersionVer1_20()
        {
            // Same comparison against "1.20.0000".
            return FirmwareVersion.CompareTo(FirmwareVersion.Parse(DefaultToleranceAddColumnVersion.Ver1_2)) >= 0;
        }

        /// <summary>
        /// スタンドアロン設定情報の取得
        /// </summary>
        private void LoadStandaloneConfigSettings()
        {
            // table作成
            CreateComboBoxItemTableData();

            // メイン設定 システム
            LoadSystemSettings();

            // メイン設定 測定光学条件
            LoadMeasurementSettings();

            // メイン設定 測色光学条件
            LoadColorSettings();

            // 表示設定
            LoadDisplaySettings();

            // 許容値設定
            LoadDefaultToleranceSettings();
        }

        /// <summary>
        /// メイン設定内容の取得
        /// </summary>
        private void LoadSystemSettings()
        {
            // UI表示設定/表示言語取得
            LoadLanguage(out CM5LanguageEnum language);
            // Each device enum is turned into its display string at once, so _instSettingsData
            // holds strings that also appear in the combo tables, and the editor compares like
            // with like.
            _instSettingsData.Language = IDResourceConverter.LanguageTableCM5[language];

            // UI表示設定/日付フォーマット取得
            LoadDateFormat(out CM5DateFormatEnum dateFormat);
            _instSettingsData.DateFormat = IDResourceConverter.DateFormatTableCM5[dateFormat];

            // UI表示設定/明るさ取得
            LoadBrightness(out int brightness);
            // Brightness is stored exactly as the device returns it, with no table translation and
            // no range adjustment applied between the device and the settings object.
            _instSettingsData.Brightness = brightness;

            // USBメモリ/データフォーマット取得
            LoadUsbFileFormamt(out CM5InstSettingsData.UsbDataFileFormatEnum usbFileFormatEnum);
            // The USB format arrives as one handler enum, already combined from the file format
            // and delimiter pair by LoadUsbFileFormamt.
            _instSettingsData.UsbMemoryFileFormat = IDResourceConverter.UsbDataFileFormatTableCM5[usbFileFormatEnum];

            // ポータブルプリンタ/自動印字取得
            LoadAutoPrint(out CM5OnOffAttributeEnum autoPrintOnOff);
            // On/off values go through OnOffAttributeTableCM5; their write paths map them back
            // through OnOffAttributeIDTableCM5, so each stored value must be one of that table's
            // values.
            _instSettingsData.IsAutoPrintOn = IDResourceConverter.OnOffAttributeTableCM5[autoPrintOnOff];

            // シリアルプリンタ/ボーレート取得
            LoadSerialPrinterBaudrate(out CM5BaudrateEnum serialPrinterBaudrate);
            _instSettingsData.Baudrate = IDResourceConverter.BaudrateTableCM5[serialPrinterBaudrate];

            // 簡単ウィザードの使用取得
            LoadSimpleWizardScreen(out CM5OnOffAttributeEnum simpleWizardScreenOnOff);
            _instSettingsData.IsSimpleWizardScreenOn = IDResourceConverter.OnOffAttributeTableCM5[simpleWizardScreenOnOff];

            // 自動校正の使用取得
            LoadAutoWhiteCalibration(out CM5ValidInvalidEnum autoWhiteCalValidInvalid);
            // Auto white calibration uses the valid/invalid table rather than the on/off table, so
            // its write path uses ValidInvalidIDTableCM5 to translate it back.
            _instSettingsData.IsAutoWhiteCalibrationOn = IDResourceConverter.ValidInvalidTableCM5[autoWhiteCalValidInvalid];

            // 定期点検期限切れ前のメッセージ通知取得
            LoadPeriodicMessage(out CM5OnOffAttributeEnum periodicMessageOnOff);
            _instSettingsData.IsPeriodicMessageOn = IDResourceConverter.OnOffAttributeTableCM5[periodicMessageOnOff];

            // キー設定/測定画面_測定・測定保存 キー取得
            LoadKeyState(CM5KeyTypeEnum.MEASUREMENT, out CM5ValidInvalidEnum meaturementKeyValidInvalid);
            // Nine function keys are read one at a time through LoadKeyState, one device query
            // each, and each result goes into its own field with its own change flag in Modifies.
            _instSettingsData.IsKeySettingMeasurement = IDResourceConverter.ValidInvalidTableCM5[meaturementKeyValidInvalid];

            // キー設定/測定画面_印字 キー取得
            LoadKeyState(CM5KeyTypeEnum.PRINT, out CM5ValidInvalidEnum printKeyValidInvalid);
            _instSettingsData.IsKeySettingPrint = IDResourceConverter.ValidInvalidTableCM5[printKeyValidInvalid];

            // キー設定/データリスト画面_校正 キー取得
            LoadKeyState(CM5KeyTypeEnum.CALIBRATION, out CM5ValidInvalidEnum calibrationKeyValidInvalid);
            _instSettingsData.IsKeySettingCalibration = IDResourceConverter.ValidInvalidTableCM5[calibrationKeyValidInvalid];

            // キー設定/データリスト画面_新ターゲット最新サンプル キー取得
            LoadKeyState(CM5KeyTypeEnum.TARGET_SAMPLE, out CM5ValidInvalidEnum targetSampleKeyValidInvalid);
            _instSettingsData.IsKeySettingTargetSample = IDResourceConverter.ValidInvalidTableCM5[targetSampleKeyValidInvalid];

            // キー設定/データリスト画面_詳細 キー取得
            LoadKeyState(CM5KeyTypeEnum.DETAILS, out CM5ValidInvalidEnum detailsKeyValidInvalid);
            _instSettingsData.IsKeySettingDetailList = IDResourceConverter.ValidInvalidTableCM5[detailsKeyValidInvalid];

            // キー設定/共通_メニュー キー取得
            LoadKeyState(CM5KeyTypeEnum.MENU, out CM5ValidInvalidEnum menuKeyValidInvalid);
            _instSettingsData.IsKeySettingMenu = IDResourceConverter.ValidInvalidTableCM5[menuKeyValidInvalid];

            // キー設定/共通_カーソル キー取得
            LoadKeyState(CM5KeyTypeEnum.CURSOR, out CM5ValidInvalidEnum cursorKeyValidInvalid);
            _instSettingsData.IsKeySettingCursor = IDResourceConverter.ValidInvalidTableCM5[cursorKeyValidInvalid];

            // キー設定/共通_入力・編集 キー取得
            LoadKeyState(CM5KeyTypeEnum.ENTER_EDIT, out CM5ValidInvalidEnum enterEditKeyValidInvalid);
            _instSettingsData.IsKeySettingEnterEdit = IDResourceConverter.ValidInvalidTableCM5[enterEditKeyValidInvalid];

            // キー設定/共通_戻る キー取得
            LoadKeyState(CM5KeyTypeEnum.BACK, out CM5ValidInvalidEnum backKeyValidInvalid);
            _instSettingsData.IsKeySettingBack = IDResourceConverter.ValidInvalidTableCM5[backKeyValidInvalid];

            //　オートターゲットの使用取得
            LoadAutoTarget(out CM5OnOffAttributeEnum autoTargetOnOff);
            _instSettingsData.IsAutoTargetOn = IDResourceConverter.OnOffAttributeTableCM5[autoTargetOnOff];

            //　ターゲットの保護取得
            LoadTargetProtect(out CM5OnOffAttributeEnum ontargetProtectOnOff);
            _instSettingsData.IsTargetProtectOn = IDResourceConverter.OnOffAttributeTableCM5[ontargetProtectOnOff];
        }

        /// <summary>
        /// UI表示設定の表示言語を取得
        /// </summary>
        /// <param name="language">表示言語</param>
        private void LoadLanguage(out CM5LanguageEnum language)
        {
            // These small readers each wrap one sensor getter and return its value through an out
            // parameter. They catch nothing, so any device error ends the whole load at that
            // point.
            language = _sensor.GetLanguage();
        }

        /// <summary>
        /// UI表示設定の日付フォーマットを取得
        /// </summary>
        /// <param name="dateFormat">日付フォーマット</param>
        private void LoadDateFormat(out CM5DateFormatEnum dateFormat)
        {
            dateFormat = _sensor.GetDateFormat();
        }

        /// <summary>
        /// UI表示設定の明るさを取得
        /// </summary>
        /// <param name="brightness">明るさ　1～10</param>
        private void LoadBrightness(out int brightness)
        {
            brightness = _sensor.GetDisplayBrightness();
        }

        /// <summary>
        /// USBメモリのデータフォーマットを取得
        /// </summary>
        /// <param name="usbDataFileFormat">USBメモリのデータフォーマット</param>
        private void LoadUsbFileFormamt(out CM5InstSettingsData.UsbDataFileFormatEnum usbDataFileFormat)
        {
            _sensor.GetFileFormat(out CM5FileFormatEnum fileformat, out CM5CsvDelimiterEnum csvDelimiter);
            // The device reports file format and CSV delimiter as two values; the pair, taken as a
            // tuple, is the key that selects the handler's single USB format value.
            usbDataFileFormat = CM5InstSettingsData.UsbDataFileFormatDatToUsbDataFileFormat[(fileformat, csvDelimiter)];
        }

        /// <summary>
        /// ポータブルプリンタの自動印刷を取得
        /// </summary>
        /// <param name="autoPrint">自動印刷</param>
        private void LoadAutoPrint(out CM5OnOffAttributeEnum autoPrint)
        {
            autoPrint = _sensor.GetAutoPrint();
        }

        /// <summary>
        /// シリアルプリンタのボーレートを取得
        /// </summary>
        /// <param name="baudrate">ボーレート</param>
        private void LoadSerialPrinterBaudrate(out CM5BaudrateEnum baudrate)
        {
            baudrate = _sensor.GetSerialPrinterBaudrate();
        }

        /// <summary>
        /// 簡単ウィザードの使用を取得
        /// </summary>
        /// <param name="simapleWizardScreen">簡単ウィザード</param>
        private void LoadSimpleWizardScreen(out CM5OnOffAttributeEnum simapleWizardScreen)
        {
            simapleWizardScreen = _sensor.GetWizardDisplay();
        }

        /// <summary>
        /// 自動校正の使用を取得
        /// </summary>
        /// <param name="autoWhiteCal">自動校正</param>
        private void LoadAutoWhiteCalibration(out CM5ValidInvalidEnum autoWhiteCal)
        {
            autoWhiteCal = _sensor.GetAutoWhiteCalibration();
        }

        /// <summary>
        /// 定期点検期限切れ前のメッセージ通知取得
        /// </summary>
        /// <param name="periodicMessage">定期点検期限切れ前のメッセージ通知</param>
        private void LoadPeriodicMessage(out CM5OnOffAttributeEnum periodicMessage)
        {
            // The periodic calibration information must be read before the active flag is queried,
            // because the flag comes from that read.
            _sensor.ReadPeriodicalCalibrationInfomation();
            // ON here means the device reports the annual calibration invocation as active after
            // the read above, and OFF otherwise. The matching write goes through
            // SetPeriodicalCalibrationInfomation in SetPeriodicMessage.
            periodicMessage = _sensor.IsActiveAnnualCalibrationInvoke() ? CM5OnOffAttributeEnum.ON : CM5OnOffAttributeEnum.OFF;
        }

        /// <summary>
        /// 機能キー設定を取得
        /// </summary>
        /// <param name="keyType">キー種別</param>
        /// <param name="validInvalid">キー設定</param>
        private void LoadKeyState(CM5KeyTypeEnum keyType, out CM5ValidInvalidEnum validInvalid)
        {
            validInvalid = _sensor.GetKeyState(keyType);
        }

        /// <summary>
        /// オートターゲットの使用を取得
        /// </summary>
        /// <param name="autoTarget">オートターゲット</param>
        private void LoadAutoTarget(out CM5OnOffAttributeEnum autoTarget)
        {
            autoTarget = _sensor.GetAutoTarget();
        }

        /// <summary>
        /// ターゲット直接削除/上書きの表示を取得
        /// </summary>
        /// <param name="targetProtect">ターゲット直接削除/上書きの表示</param>
        private void LoadTargetProtect(out CM5OnOffAttributeEnum targetProtect)
        {
            targetProtect = _sensor.GetTargetDataProtect();
        }

        /// <summary>
        /// メイン設定内容 測定光学条件の取得
        /// </summary>
        private void LoadMeasurementSettings()
        {
            // 測定光学条件/測定タイプ、測定面積、鏡面成分除去、自動平均設定取得
            LoadMeasurementCondition(out CM5MeasCondModeEnum measCondMode, out CM5MeasurementAreaEnum measurementArea,
                                     out CM5SpecularComponentEnum specularComponent, out int measCondAutoAverage);

            // The four condition values come from one device read. All of them are stored as
            // display strings except the auto-average count, which is kept as an int.
            _instSettingsData.MeasurementType = IDResourceConverter.MeasurementTypeTableCM5[measCondMode];
            _instSettingsData.MeasurementArea = IDResourceConverter.MeasurementAreaTableCM5[measurementArea];
            // CR5 は本体の現在値によらず SCE を表示する
            string specularComponent1 = InstrumentHandlerFactory.CR5 == InstrumentName ? IDResourceConverter.SpecularComponentTableCM5[CM5SpecularComponentEnum.SCE] : IDResourceConverter.SpecularComponentTableCM5[specularComponent];
            // Because the stored value is SCE for CR5, a later SetMeasurementCondition on CR5
            // sends SCE whatever the device held, unless the user picked another entry from the
            // list.
            _instSettingsData.SpecularComponent = specularComponent1;
            _instSettingsData.MeasurementAutoAverage = measCondAutoAverage;

            // シャッター状態取得
            LoadShutterStatus(out CM5ShutterStatusEnum shutterStatus);
            _instSettingsData.ShutterSetatus = IDResourceConverter.ShutterStatusTableCM5[shutterStatus];

            // 校正/除外モード取得
            LoadCalibrationMode(out CM5WhiteCalTypeEnum whiteCalType);
            _instSettingsData.CalibrationMode = IDResourceConverter.CalibrationModeTableCM5[whiteCalType];

            // 平均化する測定回数設定取得
            _instSettingsData.MeasurementManualAverage = GetMeasurementManualAverage();
        }

        /// <summary>
        /// 測定光学条件の取得
        /// </summary>
        /// <param name="measCondMode">測定タイプ・測定条件</param>
        /// <param name="measurementArea">測定面積</param>
        /// <param name="specularComponent">鏡面成分除去</param>
        /// <param name="measCondAutoAverage">自動平均</param>
        private void LoadMeasurementCondition(out CM5MeasCondModeEnum measCondMode, out CM5MeasurementAreaEnum measurementArea, out CM5SpecularComponentEnum specularComponent, out int measCondAutoAverage)
        {
            // The condition is read from the device first. The properties below hold the values
            // from that read.
            _sensor.ReadMeasurementConditionFromSensor();
            measCondMode = _sensor.MeasCondMode;
            measurementArea = _sensor.MeasurementArea;
            specularComponent = _sensor.MeasSpecularComponent;
            measCondAutoAverage = _sensor.MeasCondAutoAverageTimes;
        }

        /// <summary>
        /// シャッター状態取得
        /// </summary>
        /// <param name="shutterStatus">シャッター状態</param>
        private void LoadShutterStatus(out CM5ShutterStatusEnum shutterStatus)
        {
            shutterStatus = _sensor.GetShutterStatus();
        }

        /// <summary>
        /// 校正/除外モード取得
        /// </summary>
        /// <param name="whiteCalType">白色校正方法の設定値</param>
        private void LoadCalibrationMode(out CM5WhiteCalTypeEnum whiteCalType)
        {
            whiteCalType = _sensor.GetCalibrationMode();
        }

        /// <summary>
        /// 平均化する測定回数設定を取得
        /// </summary>
        /// <returns>平均化する測定回数設定</returns>
        private int GetMeasurementManualAverage()
        {
            return _sensor.GetManualAveragedMeasurementTimes();
        }

        /// <summary>
        /// メイン設定内容　測色光学条件の取得
        /// </summary>
        private void LoadColorSettings()
        {
            // 測色光学条件/測色光学条件取得
            LoadColorimetricCondition(out CM5ColorimetricConditionData colorimetricConditionData);
            // All six colorimetric values come from one device read and each is converted with its
            // own table. A ColorIndex that is a user index resolves only because the table build
            // earlier in this load registered its name in ColorimetricConditionColorIndexTableCM5,
            // so the build must run before this read.
            _instSettingsData.Observer = IDResourceConverter.ColorimetricConditionObserverTableCM5[colorimetricConditionData.Observer];
            _instSettingsData.Illuminant1 = IDResourceConverter.ColorimetricConditionIlluminant1TableCM5[colorimetricConditionData.Illuminant1];
            _instSettingsData.Illuminant2 = IDResourceConverter.ColorimetricConditionIlluminant2TableCM5[colorimetricConditionData.Illuminant2];
            _instSettingsData.ColorSpace = IDResourceConverter.ColorimetricConditionColorSpaceTableCM5[colorimetricConditionData.ColorSpace];
            _instSettingsData.Equation = IDResourceConverter.ColorimetricConditionEquationTableCM5[colorimetricConditionData.Equation];
            _instSettingsData.ColorIndex = IDResourceConverter.ColorimetricConditionColorIndexTableCM5[colorimetricConditionData.ColorIndex];

            /// Hueの計算方法（欧局対応時）取得
            LoadCalibratioCurVeModeForEuropeanPharmacopoeia(out CM5HueModeEnum hueMode);
            _instSettingsData.HueMode = IDResourceConverter.HueModeTableCM5[hueMode];

            // 色差係数取得
            LoadParametricCoefficientData(out CM5ParametricCoefficientData parametricCoefficientData);
            // The eight coefficients are copied as read with no conversion; the device record
            // names its fields with 1994 and 2000 where the settings object uses 94 and 00.
            _instSettingsData.ParametricCMCl = parametricCoefficientData.ParametricCMCl;
            _instSettingsData.ParametricCMCc = parametricCoefficientData.ParametricCMCc;
            _instSettingsData.ParametricE94l = parametricCoefficientData.ParametricE1994l;
            _instSettingsData.ParametricE94c = parametricCoefficientData.ParametricE1994c;
            _instSettingsData.ParametricE94h = parametricCoefficientData.ParametricE1994h;
            _instSettingsData.ParametricE00l = parametricCoefficientData.ParametricE2000l;
            _instSettingsData.ParametricE00c = parametricCoefficientData.ParametricE2000c;
            _instSettingsData.ParametricE00h = parametricCoefficientData.ParametricE2000h;
        }

        /// <summary>
        /// 測色光学条件/測色光学条件取得
        /// </summary>
        /// <param name="colorimetricConditionData">色空間と色指標</param>
        private void LoadColorimetricCondition(out CM5ColorimetricConditionData colorimetricConditionData)
        {
            _sensor.GetColorimetricCondition(out colorimetricConditionData);
        }

        /// <summary>
        /// Hueの計算方法（欧局対応時）を取得
        /// </summary>
        /// <param name="hueMode">Hueの計算方法</param>
        private void LoadCalibratioCurVeModeForEuropeanPharmacopoeia(out CM5HueModeEnum hueMode)
        {
            hueMode = _sensor.GetCalibratioCurVeModeForEuropeanPharmacopoeia();
        }

        /// <summary>
        /// 色差係数を取得
        /// </summary>
        /// <param name="parametricCoefficientData">色差係数</param>
        private void LoadParametricCoefficientData(out CM5ParametricCoefficientData parametricCoefficientData)
        {
            _sensor.GetParametricCoefficientData(out parametricCoefficientData);
        }

        /// <summary>
        /// スタンドアロン設定内容の取得 表示設定
        /// </summary>
        private void LoadDisplaySettings()
        {
            // カスタムデータ取得
            LoadCustomData(out CM5CustomDisplayData customDisplayData);
            // The nine colour value slots and three data setting slots are converted one by one. A
            // slot set to a user index relies on the converter entry added during the table build,
            // exactly as ColorIndex does.
            _instSettingsData.CustomColorSpaceItem1 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue1];
            _instSettingsData.CustomColorSpaceItem2 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue2];
            _instSettingsData.CustomColorSpaceItem3 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue3];
            _instSettingsData.CustomColorSpaceItem4 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue4];
            _instSettingsData.CustomColorSpaceItem5 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue5];
            _instSettingsData.CustomColorSpaceItem6 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue6];
            _instSettingsData.CustomColorSpaceItem7 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue7];
            _instSettingsData.CustomColorSpaceItem8 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue8];
            _instSettingsData.CustomColorSpaceItem9 = IDResourceConverter.CustomDisplayColorSpaceTableCM5[customDisplayData.ColorValue9];
            _instSettingsData.CustomDataSettingItem1 = IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[customDisplayData.DispCondItem1];
            _instSettingsData.CustomDataSettingItem2 = IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[customDisplayData.DispCondItem2];
            _instSettingsData.CustomDataSettingItem3 = IDResourceConverter.CustomDiplayDataSettingsItemTableCM5[customDisplayData.DispCondItem3];

            // カスタム表示の使用取得
            LoadCustomDisplayEnable(out CM5OnOffAttributeEnum customDisplayEnable);
            _instSettingsData.IsCustomDataDisplay = IDResourceConverter.OnOffAttributeTableCM5[customDisplayEnable];

            // 分光分布表示対象取得
            LoadSpectralWavelengthDataTargetDisplay();

            // 分光分布表示取得
            LoadSpectralWavelengthDataDisplay();

            // 分光分布表示設定/分光分布波形波長設定取得
            LoadWavelengthSpectralGraph(out CM5WavelengthEnum wavelength1, out CM5WavelengthEnum wavelength2, out CM5WavelengthEnum wavelength3);
            _instSettingsData.SpectralWavelength1 = IDResourceConverter.WavelengthTableCM5[wavelength1];
            _instSettingsData.SpectralWavelength2 = IDResourceConverter.WavelengthTableCM5[wavelength2];
            _instSettingsData.SpectralWavelength3 = IDResourceConverter.WavelengthTableCM5[wavelength3];

            // 衣服評価表示
            LoadColorAssesmentDisplay(out CM5OnOffAttributeEnum colorAssesmentDisplay);
            // The colour assessment value is read on both models and stored through the on/off
            // table.
            _instSettingsData.IsColorAssesment = IDResourceConverter.OnOffAttributeTableCM5[colorAssesmentDisplay];
        }

        /// <summary>
        /// カスタムデータを取得
        /// </summary>
        /// <param name="customDisplayData">カスタム表示対象のカスタムデータ</param>
        private void LoadCustomData(out CM5CustomDisplayData customDisplayData)
        {
            _sensor.GetCustomDisplayData(out customDisplayData);
        }

        /// <summary>
        /// カスタム表示の使用を取得
        /// </summary>
        /// <param name="customDisplayEnable">カスタム表示</param>
        private void LoadCustomDisplayEnable(out CM5OnOffAttributeEnum customDisplayEnable)
        {
            customDisplayEnable = _sensor.GetCustomDisplayEnable();
        }

        /// <summary>
        /// 分光分布表示対象を取得
        /// </summary>
        private void LoadSpectralWavelengthDataTargetDisplay()
        {
            // Before firmware 1.10, the device is not queried and the value is fixed at OFF.
            // SetSpectralWavelengthDataTargetDisplay also skips writing it on those versions.
            if (!IsFirmwareVersionVer1_10())
            {
                _instSettingsData.IsSpectralWavelengthDataTarget = IDResourceConverter.OnOffAttributeTableCM5[CM5OnOffAttributeEnum.OFF];
                return;
            }

            CM5OnOffAttributeEnum spectralWavelengthDataTargetDisplay = _sensor.GetSpectralWavelengthDataTargetDisplay();
            _instSettingsData.IsSpectralWavelengthDataTarget = IDResourceConverter.OnOffAttributeTableCM5[spectralWavelengthDataTargetDisplay];
        }

        /// <summary>
        /// 分光分布表示を取得
        /// </summary>
        private void LoadSpectralWavelengthDataDisplay()
        {
            // Before firmware 1.10, this setting is a plain on/off value read through a separate
            // command. From 1.10 it is a data attribute with four choices, matching the spectral
            // display table.
            if (!IsFirmwareVersionVer1_10())
            {
                CM5OnOffAttributeEnum spectralWavelengthDataDisplay = _sensor.GetSpectralWavelengthDataDisplayBeforeV1_10();
                _instSettingsData.SpectralDataDisplay = IDResourceConverter.SpectralDataDisplayOnOffTableCM5[spectralWavelengthDataDisplay];
                return;
            }

            CM5DataAttrEnum attrEnum = _sensor.GetSpectralWavelengthDataDisplay();
            _instSettingsData.SpectralDataDisplay = IDResourceConverter.SpectralDataDisplayTableCM5[attrEnum];
        }

        /// <summary>
        /// 分光分布表示設定/分光分布波形波長設定を取得
        /// </summary>
        /// <param name="wavelength1">分光分布表示設定/分光分布波形波長設定1</param>
        /// <param name="wavelength2">分光分布表示設定/分光分布波形波長設定2</param>
        /// <param name="wavelength3">分光分布表示設定/分光分布波形波長設定3</param>
        private void LoadWavelengthSpectralGraph(out CM5WavelengthEnum wavelength1, out CM5WavelengthEnum wavelength2, out CM5WavelengthEnum wavelength3)
        {
            // 分光分布表示設定/分光分布波形波長設定
            if (InstrumentHandlerFactory.CM5 == InstrumentName)
            {
                _sensor.GetWavelengthSpectralGraph(out wavelength1, out wavelength2, out wavelength3);
                return;
            }

            // Only CM5 is queried. CR5 gets WAVE360 in all three slots, and
            // SetWavelengthSpectralGraph never writes them for CR5.
            wavelength1 = CM5WavelengthEnum.WAVE360;
            wavelength2 = CM5WavelengthEnum.WAVE360;
            wavelength3 = CM5WavelengthEnum.WAVE360;
        }

        /// <summary>
        /// 衣服評価の使用を取得
        /// </summary>
        /// <param name="colorAssesmentDisplay">衣服評価</param>
        private void LoadColorAssesmentDisplay(out CM5OnOffAttributeEnum colorAssesmentDisplay)
        {
            colorAssesmentDisplay = _sensor.GetColorAssesmentDisplay();
        }

        /// <summary>
        /// デフォルト許容幅設定値を機器から取得
        /// </summary>
        private void LoadDefaultToleranceSettings()
        {
            /// デフォルト許容値設定を取得（色空間）
            LoadDefaultToleranceColorSpaceData();

            /// デフォルト許容値設定を取得（色差式）
            LoadDefaultToleranceEquationData();
        }

        /// <summary>
        /// デフォルト許容値設定を取得（色空間）
        /// </summary>
        private void LoadDefaultToleranceColorSpaceData()
        {
            var output = new CM5DefaultToleranceData();
            // Every colour value code is queried in enum order, so the tolerance rows follow that
            // order. Codes the model or firmware does not support are skipped, not sent to the
            // device.
            // The enum gives some values a second name, so each value is taken once.
            foreach (CM5ColorValueEnum itemCode in Enum.GetValues<CM5ColorValueEnum>().Distinct())
            {
                // E42_375 is read only from firmware 1.20.
                if (!IsFirmwareVersionVer1_20() && _defaultToleranceNotSetListColorSpaceVer1_2.Contains(itemCode))
                {
                    // A skipped code gets neither a tolerance row nor a change flag, so it is also
                    // left out of SetDefaultToleranceSettings and never written back.
                    continue;
                }

                // On CR5, D50 is never read as a default tolerance.
                if (InstrumentHandlerFactory.CR5 == InstrumentName && _defaultToleranceNotSetListCR5.Contains(itemCode))
                {
                    continue;
                }

                // COLOR_DATE is passed as the tolerance type for every colour value. The display
                // name comes from the returned record's ColorValue, not from itemCode, and each
                // limit keeps its own use flag. CreateDefaultToleranceList also registers the
                // row's change flag.
                _sensor.GetDefaultToleranceColorValueData(CM5ToleranceTypeEnum.COLOR_DATE, itemCode, out output);
                CreateDefaultToleranceList(IDResourceConverter.DefaultToleranceColorSpaceTableCM5[output.ColorValue], output.UpperLimitValue,
                                           output.LowerLimitValue, IDResourceConverter.DefaultToleranceUsePresenceTableCM5[output.UpperLimitUsePresence],
                                           IDResourceConverter.DefaultToleranceUsePresenceTableCM5[output.LowerLimitUsePresence], CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE);
            }
        }

        /// <summary>
        /// デフォルト許容値設定を取得（色差式）
        /// </summary>
        private void LoadDefaultToleranceEquationData()
        {
            var output = new CM5DefaultToleranceData();

            // The enum gives some values a second name, so each value is taken once.
            foreach (CM5EquationEnum itemCode in Enum.GetValues<CM5EquationEnum>().Distinct())
            {
                // RAB tolerances are read only from firmware 1.10, matching the equation table.
                if (!IsFirmwareVersionVer1_10() && _defaultToleranceNotSetListEquationVer1_1.Contains(itemCode))
                {
                    // As with colour values, a skipped equation gets no row and no flag.
                    continue;
                }
                _sensor.GetDefaultToleranceColorEquationData(CM5ToleranceTypeEnum.COLOR_EQUATION, itemCode, out output);
                // Colour difference equations have only an upper limit. The lower limit is stored
                // as 0 and marked not in use.
                CreateDefaultToleranceList(IDResourceConverter.DefaultToleranceEquationTableCM5[output.Equation], output.UpperLimitValue, 0,
                                           IDResourceConverter.DefaultToleranceUsePresenceTableCM5[output.UpperLimitUsePresence], false, CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION);
            }
        }

        /// <summary>
        /// リストの作成
        /// </summary>
        /// <param name="itemCode">項目コード</param>
        /// <param name="upperLimit">許容値（上限）</param>
        /// <param name="lowerLimit">許容値（下限）</param>
        /// <param name="isUpperActive">上限使用/不使用</param>
        /// <param name="isLowerActive">下限使用/不使用</param>
        /// <param name="toleranceType">許容値設定タイプ</param>
        private void CreateDefaultToleranceList(string itemCode, double upperLimit, double lowerLimit, 
                                                bool isUpperActive, bool isLowerActive, CM5InstSettingsData.ToleranceTypeEnum toleranceType)
        {
            // ItemCode holds the display string, not a device enum. The write path maps it back
            // through DefaultToleranceColorSpaceIDTableCM5 or DefaultToleranceEquationIDTableCM5,
            // chosen by ToleranceType.
            var toleranceTableCM5 = new ToleranceTableCM5
            {
                ItemCode = itemCode,
                UpperLimit = upperLimit,
                LowerLimit = lowerLimit,
                IsUpperActive = isUpperActive,
                IsLowerActive = isLowerActive,
                ToleranceType = toleranceType
            };
            // Rows are appended in read order, all colour values first and then all equations, and
            // SetDefaultToleranceSettings writes them back in that same order.
            _instSettingsData.DefaultTolerance.Add(toleranceTableCM5);
            // Change flags are keyed by the display item code, so each code must appear only once.
            // Every row added here gets a flag, which the indexer in IsDefaultTolerance relies on.
            _instSettingsData.Modifies.IsModifiedDefaultTolerance.Add(itemCode, false);
        }

        /// <summary>
        /// メイン設定 システムの設定を行う
        /// </summary>
        private void SetSystemSettings()
        {
            // The writes run in this fixed order. Each sends only when its own change flag is set,
            // except the date and time, which depends on IsApplyPCDate. An exception from one
            // write stops the rest, and writes already made stay on the device.
            SetLanguage();

            SetDateFormat();

            SetDateAndTime();

            SetBrightness();

            SetUsbFileFormat();

            SetAutoPrint();

            SetSerialPrinterBaudrate();

            SetSimpleWizardScreen();

            SetAutoWhiteCalibration();

            SetPeriodicMessage();

            SetKeyState();

            SetAutoTarget();

            SetTargetProtect();
        }

        /// <summary>
        /// メイン設定 システム UI表示設定/表示言語の設定を行う
        /// </summary>
        private void SetLanguage()
        {
            if (_instSettingsData.Modifies.IsModifiedLanguage)
            {
                // The chosen string is mapped back to the device enum through the ID table paired
                // with LanguageTableCM5. Nothing here resets the flag after sending, so calling
                // ApplyStandaloneConfigSettings twice sends the value twice.
                _sensor.SetLanguage(IDResourceConverter.LanguageIDTableCM5[_instSettingsData.Language]);
            }
        }

        /// <summary>
        /// メイン設定 システム UI表示設定/日付フォーマットの設定を行う
        /// </summary>
        private void SetDateFormat()
        {
            if (_instSettingsData.Modifies.IsModifiedDateFormat)
            {
                _sensor.SetDateFormat(IDResourceConverter.DateFormatIDTableCM5[_instSettingsData.DateFormat]);
            }
        }

        /// <summary>
        /// メイン設定 システム UI表示設定/日時設定の設定を行う
        /// </summary>
        private void SetDateAndTime()
        {
            // The date is not tracked by a change flag. When the option is set, the PC's current
            // local time is written on every apply.
            if (_instSettingsData.IsApplyPCDate)
            {
                // DateTimeOffset.Now gives the PC's local time together with its UTC offset, taken
                // at the moment of the write rather than at load.
                _sensor.SetDateAndTime(DateTimeOffset.Now);
            }
        }

        /// <summary>
        /// メイン設定 システム UI表示設定/明るさの設定を行う
        /// </summary>
        private void SetBrightness()
        {
            if (_instSettingsData.Modifies.IsModifiedBrightness)
            {
                // Brightness is sent as the stored number, with no table translation.
                _sensor.SetDisplayBrightness(_instSettingsData.Brightness);
            }
        }

        /// <summary>
        /// メイン設定 システム USBメモリ/データフォーマットの設定を行う
        /// </summary>
        private void SetUsbFileFormat()
        {
            if (_instSettingsData.Modifies.IsModifiedUsbMemoryFileFormat)
            {
                (CM5FileFormatEnum fileformat, CM5CsvDelimiterEnum csvDelimiter) = CM5InstSettingsData.UsbMemoryDataFileFormatToFileFormatCsvDelimiter[_instSettingsData.UsbMemoryFileFormat];
                // The single USB format value is split back into the file format and CSV delimiter
                // pair that LoadUsbFileFormamt combined, and both parts are written in one call.
                _sensor.SetFileFormat(fileformat, csvDelimiter);
            }
        }

        /// <summary>
        /// メイン設定 システム ポータブルプリンタ/自動印字の設定を行う
        /// </summary>
        private void SetAutoPrint()
        {
            if (_instSettingsData.Modifies.IsModifiedIsAutoPrintOn)
            {
                // The stored on/off string maps back through OnOffAttributeIDTableCM5; the same
                // pattern is used by every on/off setter below.
                _sensor.SetAutoPrint(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsAutoPrintOn]);
            }
        }

        /// <summary>
        /// メイン設定 システム シリアルプリンタ/ボーレートの設定を行う
        /// </summary>
        private void SetSerialPrinterBaudrate()
        {
            if (_instSettingsData.Modifies.IsModifiedBaudrate)
            {
                _sensor.SetSerialPrinterBaudrate(IDResourceConverter.BaudrateIDTableCM5[_instSettingsData.Baudrate]);
            }
        }

        /// <summary>
        /// メイン設定 システム 簡単ウィザードの使用の設定を行う
        /// </summary>
        private void SetSimpleWizardScreen()
        {
            if (_instSettingsData.Modifies.IsModifiedIsSimpleWizardScreenOn)
            {
                _sensor.SetWizardDisplay(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsSimpleWizardScreenOn]);
            }
        }

        /// <summary>
        /// メイン設定 システム 自動校正の使用の設定を行う
        /// </summary>
        private void SetAutoWhiteCalibration()
        {
            if (_instSettingsData.Modifies.IsModifiedIsAutoWhiteCalibrationOn)
            {
                _sensor.SetAutoWhiteCalibration(IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsAutoWhiteCalibrationOn]);
            }
        }

        /// <summary>
        /// メイン設定 システム 定期点検期限切れ前のメッセージ通知の設定を行う
        /// </summary>
        private void SetPeriodicMessage()
        {
            if (_instSettingsData.Modifies.IsModifiedIsPeriodicMessageOn)
            {
                // The notification setting is written through the periodic calibration command,
                // the counterpart of the read in LoadPeriodicMessage.
                _sensor.SetPeriodicalCalibrationInfomation(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsPeriodicMessageOn]);
            }
        }

        /// <summary>
        /// メイン設定 システム キー設定の設定を行う
        /// </summary>
        private void SetKeyState()
        {
            // キー設定/測定画面_測定・測定保存 キー設定
            SetKeyStateData(CM5KeyTypeEnum.MEASUREMENT, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingMeasurement],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingMeasurement);
            // キー設定/測定画面_印字 キー設定
            SetKeyStateData(CM5KeyTypeEnum.PRINT, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingPrint],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingPrint);
            // キー設定/データリスト画面_校正 キー設定
            SetKeyStateData(CM5KeyTypeEnum.CALIBRATION, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingCalibration],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingCalibration);
            // キー設定/データリスト画面_新ターゲット最新サンプル キー設定
            SetKeyStateData(CM5KeyTypeEnum.TARGET_SAMPLE, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingTargetSample],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingTargetSample);
            // キー設定/データリスト画面_詳細 キー設定
            SetKeyStateData(CM5KeyTypeEnum.DETAILS, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingDetailList],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingDetailList);
            // キー設定/共通_メニュー キー設定
            SetKeyStateData(CM5KeyTypeEnum.MENU, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingMenu],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingMenu);
            // キー設定/共通_カーソル キー設定
            SetKeyStateData(CM5KeyTypeEnum.CURSOR, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingCursor],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingCursor);
            // キー設定/共通_入力・編集 キー設定
            SetKeyStateData(CM5KeyTypeEnum.ENTER_EDIT, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingEnterEdit],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingEnterEdit);
            // キー設定/共通_戻る キー設定
            SetKeyStateData(CM5KeyTypeEnum.BACK, IDResourceConverter.ValidInvalidIDTableCM5[_instSettingsData.IsKeySettingBack],
                            _instSettingsData.Modifies.IsModifiedIsKeySettingBack);
        }

        /// <summary>
        /// 機能キー設定を設定
        /// </summary>
        /// <param name="keyType">キー種別</param>
        /// <param name="validInvalid">キー設定</param>
        /// <param name="isModified">データが変更されているか trueなら変更されている </param>
        private void SetKeyStateData(CM5KeyTypeEnum keyType, CM5ValidInvalidEnum validInvalid, bool isModified)
        {
            if (isModified)
            {
                // The ID lookup for every key already runs in SetKeyState before this call, even
                // for unchanged keys; only the device write depends on the flag.
                _sensor.SetKeyState(keyType, validInvalid);
            }
        }

        /// <summary>
        /// メイン設定 システム オートターゲットの使用の設定を行う
        /// </summary>
        private void SetAutoTarget()
        {
            if (_instSettingsData.Modifies.IsModifiedIsAutoTargetOn)
            {
                _sensor.SetAutoTarget(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsAutoTargetOn]);
            }
        }

        /// <summary>
        /// メイン設定 システム ターゲットの保護の設定を行う
        /// </summary>
        private void SetTargetProtect()
        {
            if (_instSettingsData.Modifies.IsModifiedIsTargetProtectOn)
            {
                _sensor.SetTargetDataProtect(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsTargetProtectOn]);
            }
        }

        /// <summary>
        /// メイン設定内容 測定光学条件の設定を行う
        /// </summary>
        private void SetMeasurementSettings()
        {
            // 測定光学条件/測定タイプ、測定面積、鏡面成分除去、自動平均の設定
            SetMeasurementCondition();

            // シャッター状態の設定
            SetShutterStatus();

            // 校正/除外モードの設定
            SetCalibrationMode();

            // 平均化する測定回数の設定
            SetMeasurementManualAverage();
        }

        /// <summary>
        /// 測定光学条件の設定
        /// </summary>
        private void SetMeasurementCondition()
        {
            // The device takes type, area, specular component and auto average in one command. A
            // change to any one of them resends all four.
            if (IsMeasurementCondition())
            {
                // All three strings are translated even when only the auto-average count changed.
                // Untouched fields send whatever _instSettingsData holds, normally the values
                // loaded from the device.
                CM5MeasCondModeEnum measCondMode = IDResourceConverter.MeasurementTypeIDTableCM5[_instSettingsData.MeasurementType];
                CM5MeasurementAreaEnum measurementArea = IDResourceConverter.MeasurementAreaIDTableCM5[_instSettingsData.MeasurementArea];
                CM5SpecularComponentEnum specularComponent = IDResourceConverter.SpecularComponentIDTableCM5[_instSettingsData.SpecularComponent];
                _sensor.SetMeasurementCondition(measCondMode, measurementArea, specularComponent, _instSettingsData.MeasurementAutoAverage);
            }
        }

        /// <summary>
        /// 光学条件が変更されているか
        /// </summary>
        /// <returns>IsModified光学条件測定条件 true:変更されている</returns>
        private bool IsMeasurementCondition()
        {
            // Returns true as soon as any of the four condition flags is set, checked in the order
            // type, area, specular component, auto average; it returns false only when all four
            // are clear.
            if (_instSettingsData.Modifies.IsModifiedMeasurementType)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedMeasurementArea)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedSpecularComponent)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedMeasurementAutoAverage)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// シャッター状態の設定
        /// </summary>
        private void SetShutterStatus()
        {
            if (_instSettingsData.Modifies.IsModifiedShutterSetatus)
            {
                _sensor.SetShutterStatus(IDResourceConverter.ShutterStatusIDTableCM5[_instSettingsData.ShutterSetatus]);
            }
        }

        /// <summary>
        /// 校正/除外モードの設定
        /// </summary>
        private void SetCalibrationMode()
        {
            if (_instSettingsData.Modifies.IsModifiedCalibrationMode)
            {
                _sensor.SetCalibrationMode(IDResourceConverter.CalibrationModeIDTableCM5[_instSettingsData.CalibrationMode]);
            }
        }

        /// <summary>
        /// 平均化する測定回数の設定
        /// </summary>
        private void SetMeasurementManualAverage()
        {
            if (_instSettingsData.Modifies.IsModifiedMeasurementManualAverage)
            {
                _sensor.SetManualAveragedMeasurementTimes(_instSettingsData.MeasurementManualAverage);
            }
        }

        /// <summary>
        /// メイン設定内容 測色光学条件の設定を行う
        /// </summary>
        private void SetColorSettings()
        {
            // 測色光学条件/測色光学項目の設定
            SetColorimetricCondition();

            // Hueの計算方法（欧局対応時）の設定を行う
            SetCalibratioCurVeModeForEuropeanPharmacopoeia();

            // 色差係数の設定を行う
            SetParametricCoefficientData();
        }

        /// <summary>
        /// 測色光学条件/測色光学項目の設定を行う
        /// </summary>
        private void SetColorimetricCondition()
        {
            // The six colorimetric fields are sent as one block whenever any of them changed.
            if (IsColorimetricCondition())
            {
                // The constructor takes observer, illuminant 1, illuminant 2, colour space,
                // equation and colour index in that order. A user index chosen as colour index
                // maps back through the ID entry added by AddUserIndexDataToColorIndexTable or
                // SetUserIndexesourceConverter.
                var colorimetricConditionData = new CM5ColorimetricConditionData(
                    IDResourceConverter.ColorimetricConditionObserverIDTableCM5[_instSettingsData.Observer],
                    IDResourceConverter.ColorimetricConditionIlluminant1IDTableCM5[_instSettingsData.Illuminant1],
                    IDResourceConverter.ColorimetricConditionIlluminant2IDTableCM5[_instSettingsData.Illuminant2],
                    IDResourceConverter.ColorimetricConditionColorSpaceIDTableCM5[_instSettingsData.ColorSpace],
                    IDResourceConverter.ColorimetricConditionEquationIDTableCM5[_instSettingsData.Equation],
                    IDResourceConverter.ColorimetricConditionColorIndexIDTableCM5[_instSettingsData.ColorIndex]);
                _sensor.SetColorimetricCondition(colorimetricConditionData);
            }
        }

        /// <summary>
        /// 色空間/色指標がすべて未の設定のときに変更されているかの判定を行う
        /// </summary>
        /// <returns>色空間/色指標がすべて未の設定のときに変更されているか true:変更されている</returns>
        private bool IsColorimetricCondition()
        {
            // Any one of the six colorimetric flags makes this true.
            if (_instSettingsData.Modifies.IsModifiedObserver)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedIlluminant1)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedIlluminant2)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedColorSpace)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedEquation)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedColorIndex)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hueの計算方法（欧局対応時）の設定を行う
        /// </summary>
        private void SetCalibratioCurVeModeForEuropeanPharmacopoeia()
        {
            if (_instSettingsData.Modifies.IsModifiedHueMode)
            {
                // Hue mode is written with its own command, separate from the colorimetric block,
                // and only when its own flag is set.
                _sensor.SetCalibratioCurVeModeForEuropeanPharmacopoeia(IDResourceConverter.HueModeIDTableCM5[_instSettingsData.HueMode]);
            }
        }

        /// <summary>
        /// 色差係数の設定を行う
        /// </summary>
        private void SetParametricCoefficientData()
        {
            // All eight coefficients are sent together when any one of them changed.
            if (IsParametricCoefficientData())
            {
                // The argument order is CMC l and c, then 94 l, c and h, then 2000 l, c and h.
                // Because all of them are numbers, exchanging two arguments would compile and send
                // a coefficient to the wrong term.
                var colorimetricConditionData = new CM5ParametricCoefficientData(
                    _instSettingsData.ParametricCMCl,
                    _instSettingsData.ParametricCMCc,
                    _instSettingsData.ParametricE94l,
                    _instSettingsData.ParametricE94c,
                    _instSettingsData.ParametricE94h,
                    _instSettingsData.ParametricE00l,
                    _instSettingsData.ParametricE00c,
                    _instSettingsData.ParametricE00h);
                _sensor.SetParametricCoefficientData(colorimetricConditionData);
            }
        }

        /// <summary>
        /// 色差係数がすべて未の設定のときに変更されているかの判定を行う
        /// </summary>
        /// <returns>色差係数がすべて未の設定のときに変更されているか true:変更されている</returns>
        private bool IsParametricCoefficientData()
        {
            // Any one of the eight coefficient flags makes this true.
            if (_instSettingsData.Modifies.IsModifiedParametricCMCl)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricCMCc)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricE94l)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricE94c)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricE94h)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricE00l)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricE00c)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedParametricE00h)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 表示設定内容の設定を行う
        /// </summary>
        private void SetDisplaySettings()
        {
            // カスタムデータの設定
            SetCustomData();

            // カスタム表示の使用の設定
            SetCustomDisplayEnable();

            // 分光分布表示対象の設定
            SetSpectralWavelengthDataTargetDisplay();

            // 分光分布表示の設定
            SetSpectralWavelengthDataDisplay();

            // 分光分布表示設定の設定
            SetWavelengthSpectralGraph();

            // 衣服評価の設定
            SetColorAssesmentDisplay();
        }

        /// <summary>
        /// カスタムデータの設定
        /// </summary>
        private void SetCustomData()
        {
            // All nine colour values and three display items are sent as one block if any of them
            // changed.
            if (IsCustomData())
            {
                // Each of the twelve fields is translated from its display string. A colour slot
                // holding a user index name needs that name to be present in
                // CustomDisplayColorSpaceIDTableCM5.
                var customDisplayData = new CM5CustomDisplayData
                {
                    ColorValue1 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem1],
                    ColorValue2 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem2],
                    ColorValue3 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem3],
                    ColorValue4 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem4],
                    ColorValue5 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem5],
                    ColorValue6 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem6],
                    ColorValue7 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem7],
                    ColorValue8 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem8],
                    ColorValue9 = IDResourceConverter.CustomDisplayColorSpaceIDTableCM5[_instSettingsData.CustomColorSpaceItem9],
                    DispCondItem1 = IDResourceConverter.CustomDiplayDataSettingsItemIDTableCM5[_instSettingsData.CustomDataSettingItem1],
                    DispCondItem2 = IDResourceConverter.CustomDiplayDataSettingsItemIDTableCM5[_instSettingsData.CustomDataSettingItem2],
                    DispCondItem3 = IDResourceConverter.CustomDiplayDataSettingsItemIDTableCM5[_instSettingsData.CustomDataSettingItem3]
                };
                _sensor.SetCustomDisplayData(customDisplayData);
            }
        }

        /// <summary>
        /// カスタムデータがすべて未の設定のときに変更されているかの判定を行う
        /// </summary>
        /// <returns>カスタムデータがすべて未の設定のときに変更されているか true:変更されている</returns>
        private bool IsCustomData()
        {
            // Any one of the twelve custom display flags makes this true.
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem1)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem2)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem3)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem4)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem5)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem6)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem7)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem8)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomColorSpaceItem9)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomDataSettingItem1)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomDataSettingItem2)
            {
                return true;
            }
            if (_instSettingsData.Modifies.IsModifiedCustomDataSettingItem3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// カスタム表示の使用の設定
        /// </summary>
        private void SetCustomDisplayEnable()
        {
            if (_instSettingsData.Modifies.IsModifiedIsCustomDataDisplay)
            {
                _sensor.SetCustomDisplayEnable(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsCustomDataDisplay]);
            }
        }

        /// <summary>
        /// 分光分布表示対象の設定
        /// </summary>
        private void SetSpectralWavelengthDataTargetDisplay()
        {
            if (!IsFirmwareVersionVer1_10())
            {
                return;
            }

            if (_instSettingsData.Modifies.IsModifiedIsSpectralWavelengthDataTarget)
            {
                _sensor.SetSpectralWavelengthDataTargetDisplay(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsSpectralWavelengthDataTarget]);
            }
        }

        /// <summary>
        /// 分光分布表示の設定
        /// </summary>
        private void SetSpectralWavelengthDataDisplay()
        {
            if (_instSettingsData.Modifies.IsModifiedSpectralDataDisplay)
            {
                SetSpectralWavelengthDataDisplayForEachVersion();
            }
        }

        /// <summary>
        /// メインFWの版毎に、分光分布の表示設定のコマンドを発行する
        /// </summary>
        private void SetSpectralWavelengthDataDisplayForEachVersion()
        {
            // The command depends on the firmware, and the display value must come from the
            // matching table. That is the on/off table before 1.10 and the attribute table from
            // 1.10.
            if (!IsFirmwareVersionVer1_10())
            {
                _sensor.SetSpectralWavelengthDataDisplayBeforeV1_10(IDResourceConverter.SpectralDataDisplayOnOffIDTableCM5[_instSettingsData.SpectralDataDisplay]);
            }
            else
            {
                _sensor.SetSpectralWavelengthDataDisplay(IDResourceConverter.SpectralDataDisplayIDTableCM5[_instSettingsData.SpectralDataDisplay]);
            }
        }

        /// <summary>
        /// 分光分布表示設定の設定
        /// </summary>
        private void SetWavelengthSpectralGraph()
        {
            // The three wavelengths are sent together when any one of them changed, and only for
            // CM5.
            if (IsWavelengthSpectralGraph() && (InstrumentHandlerFactory.CM5 == InstrumentName))
            {
                _sensor.SetWavelengthSpectralGraph(IDResourceConverter.WavelengthIDTableCM5[_instSettingsData.SpectralWavelength1],
                    IDResourceConverter.WavelengthIDTableCM5[_instSettingsData.SpectralWavelength2],
                    IDResourceConverter.WavelengthIDTableCM5[_instSettingsData.SpectralWavelength3]);
            }
        }

        /// <summary>
        /// 分光分布表示設定の項目で変更されているかの判定を行う
        /// </summary>
        /// <returns>分光分布表示設定の項目で変更されているか  true:変更されている</returns>
        private bool IsWavelengthSpectralGraph()
        {
            // Any one of the three wavelength flags makes this true.
            if (_instSettingsData.Modifies.IsModifiedSpectralWavelength1)
            {
                return true;
            }

            if (_instSettingsData.Modifies.IsModifiedSpectralWavelength2)
            {
                return true;
            }

            if (_instSettingsData.Modifies.IsModifiedSpectralWavelength3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 衣服評価の設定
        /// </summary>
        private void SetColorAssesmentDisplay()
        {
            if (_instSettingsData.Modifies.IsModifiedIsColorAssesment)
            {
                _sensor.SetColorAssesmentDisplay(IDResourceConverter.OnOffAttributeIDTableCM5[_instSettingsData.IsColorAssesment]);
            }
        }

        /// <summary>
        /// デフォルト許容値設定のセットを行う
        /// </summary>
        private void SetDefaultToleranceSettings()
        {
            // The tolerance rows are visited in load order. The change flag is looked up by
            // ItemCode, and the row's type decides which converter translates it back.
            foreach (var toleranceData in InstSettingsData.DefaultTolerance)
            {
                // This instance is replaced by the out argument of whichever branch runs, so the
                // record sent always comes from one of the two builders below.
                CM5DefaultToleranceData setDefaultToleranceData = new CM5DefaultToleranceData();

                // Unchanged rows are never sent, so device values the user did not touch stay as
                // they are.
                if (!IsDefaultTolerance(toleranceData.ItemCode))
                {
                    continue;  /// 変更されていない許容幅設定はセットしない。
                }

                if (toleranceData.ToleranceType == CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE)
                {
                    /// デフォルト許容値設定の色空間セット
                    SetDefaultToleranceColorSpaceData(toleranceData, out setDefaultToleranceData);
                }
                else if (toleranceData.ToleranceType == CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION)
                {
                    /// デフォルト許容値設定の色差式セット
                    SetDefaultToleranceEquationData(toleranceData, out setDefaultToleranceData);
                }
                else
                {
                    // Only colour value and colour equation rows can be written. Any other type
                    // stops the write at this row, and rows earlier in the list have already been
                    // sent.
                    throw new ArgumentException("ToleranceType Set error");
                }
                // The row's ToleranceType is translated to the device tolerance type through
                // DefaultToleranceTypeTable and sent together with the built record, making one
                // device write per changed row.
                _sensor.SetDefaultToleranceData(IDResourceConverter.DefaultToleranceTypeTable[toleranceData.ToleranceType], setDefaultToleranceData);
            }
        }

        /// <summary>
        /// デフォルト許容値設定の色空間セット
        /// </summary>
        /// <param name="toleranceData">デフォルト許容値データ</param>
        /// <param name="setDefaultToleranceData">引数の各値をCM5が使える形に変換して返す</param>
        private void SetDefaultToleranceColorSpaceData(ToleranceTableCM5 toleranceData, out CM5DefaultToleranceData setDefaultToleranceData)
        {
            // Colour value rows keep both limits and both use flags; the item code string maps
            // back to the device colour value enum.
            setDefaultToleranceData = new CM5DefaultToleranceData
            {
                ToleranceType = DefaultToleranceToleranceTypeEnum.COLOR_DATE,
                ColorValue = IDResourceConverter.DefaultToleranceColorSpaceIDTableCM5[toleranceData.ItemCode],
                UpperLimitValue = toleranceData.UpperLimit,
                LowerLimitValue = toleranceData.LowerLimit,
                UpperLimitUsePresence = IDResourceConverter.DefaultToleranceUsePresenceIDTableCM5[toleranceData.IsUpperActive],
                LowerLimitUsePresence = IDResourceConverter.DefaultToleranceUsePresenceIDTableCM5[toleranceData.IsLowerActive]
            };
        }

        /// <summary>
        /// デフォルト許容値設定の色差式セット
        /// </summary>
        /// <param name="toleranceData">デフォルト許容値データ</param>
        /// <param name="setDefaultToleranceData">引数の各値をCM5が使える形に変換して返す</param>
        private void SetDefaultToleranceEquationData(ToleranceTableCM5 toleranceData, out CM5DefaultToleranceData setDefaultToleranceData)
        {
            // Equation rows also send the stored lower limit and flag, which hold the 0 and false
            // set at load unless they were edited.
            setDefaultToleranceData = new CM5DefaultToleranceData
            {
                ToleranceType = DefaultToleranceToleranceTypeEnum.COLOR_EQUATION,
                Equation = IDResourceConverter.DefaultToleranceEquationIDTableCM5[toleranceData.ItemCode],
                UpperLimitValue = toleranceData.UpperLimit,
                LowerLimitValue = toleranceData.LowerLimit,
                UpperLimitUsePresence = IDResourceConverter.DefaultToleranceUsePresenceIDTableCM5[toleranceData.IsUpperActive],
                LowerLimitUsePresence = IDResourceConverter.DefaultToleranceUsePresenceIDTableCM5[toleranceData.IsLowerActive]
            };
        }

        /// <summary>
        /// 許容値設定 公差条件項目の 変更の有無を取得
        /// </summary>
        /// <param name="itemCode">項目コード</param>
        /// <returns>true:公差条件が変更されている</returns>
        private bool IsDefaultTolerance(string itemCode)
        {
            // Only item codes added through CreateDefaultToleranceList have an entry here.
            return _instSettingsData.Modifies.IsModifiedDefaultTolerance[itemCode];
        }

        /// <summary>
        /// ユーザー登録検量線取得処理
        /// </summary>
        private void LoadUserCalibrationPlateData()
        {
            /// 反射 標準光源 + LAV
            CalibPlateData.RefLavSciUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.LAV, CM5SpecularComponentEnum.SCI);
            // Eight curves are read in total: six reflectance curves covering LAV, MAV and SAV
            // with both SCI and SCE, and two petri dish curves with SCE under SCI_INC_D65UV. The
            // two set methods write the same eight combinations back.
            CalibPlateData.RefLavSceUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.LAV, CM5SpecularComponentEnum.SCE);
            /// 反射 標準光源 + MAV
            CalibPlateData.RefMavSciUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.MAV, CM5SpecularComponentEnum.SCI);
            CalibPlateData.RefMavSceUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.MAV, CM5SpecularComponentEnum.SCE);
            /// 反射 標準光源 + SAV
            CalibPlateData.RefSavSciUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCI);
            CalibPlateData.RefSavSceUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCE);
            /// 反射シャーレ 標準光源 + SCE
            CalibPlateData.RefPlateLavSceUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65UV, CM5MeasurementAreaEnum.LAV, CM5SpecularComponentEnum.SCE);
            /// 反射シャーレ 標準光源 + SAV + SCE
            CalibPlateData.RefPlateSavSceUserCalibrationPlateData = GetUserCalibrationData(
                    CM5MeasCondModeEnum.SCI_INC_D65UV, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCE);
        }

        /// <summary>
        /// ユーザー登録検量線取得
        /// </summary>
        /// <param name="measType">測定光学条件・測定タイプを示すデータ</param>
        /// <param name="measArea">測定光学条件・測定面積を示すデータ</param>
        /// <param name="specularComponent">測定光学条件・鏡面成分除去を示すデータ</param>
        /// <returns>ユーザー登録検量線データの検量線と波長</returns>
        private IDictionary<int, double> GetUserCalibrationData(CM5MeasCondModeEnum measType, CM5MeasurementAreaEnum measArea, CM5SpecularComponentEnum specularComponent)
        {
            try
            {
                CM5UserCalibrationData data = _sensor.GetUserCalibrationData(measType, measArea, specularComponent);
                // The number of points must match the plate's wavelength range and pitch. A
                // mismatch is reported as a connection error by the catch below.
                if (data.CalData.Length != CalibPlateData.DataCount)
                {
                    throw new ArgumentException("GetUserCalibrationData Data Count error");
                }
                // CalibPlateData builds the returned dictionary from the raw values; its keys are
                // ints, which the summary describes as wavelengths.
                return CalibPlateData.SetUserCalibrationPlateData(data.CalData);
            }
            catch (NoUserCalibrationDataSensorException)
            {
                // ユーザー検量線データが存在しない場合の取得処理
                return new Dictionary<int, double>();
            }
            catch (Exception)
            {
                // A missing curve gives an empty dictionary, not null, so the set path still sends
                // it, because only null is skipped there.
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        /// <summary>
        /// 校正板設定から校正板情報受渡し（反射）処理
        /// </summary>
        /// <param name="data">校正板情報</param>
        private void SetUserCalibrationPlateDataForReflectance(CM5CalibrationPlateData data)
        {
            // The plate ID is sent with its own length.
            _sensor.SetWhiteCalibrationIdentificationId(CM5WhiteCalPlateTypeEnum.USER,
                new WhiteCalibrationPlateId(data.WhitePlateID, data.WhitePlateID.Length));

            /// 反射 標準光源 + LAV
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.LAV, CM5SpecularComponentEnum.SCI,
                                        data.RefLavSciUserCalibrationPlateData);
            // The white plate ID is written before any curve, and the six reflectance curves
            // follow in the same order in which they were read.
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.LAV, CM5SpecularComponentEnum.SCE,
                                        data.RefLavSceUserCalibrationPlateData);
            /// 反射 標準光源 + MAV
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.MAV, CM5SpecularComponentEnum.SCI,
                                        data.RefMavSciUserCalibrationPlateData);
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.MAV, CM5SpecularComponentEnum.SCE,
                                        data.RefMavSceUserCalibrationPlateData);
            /// 反射 標準光源 + SAV
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCI,
                                        data.RefSavSciUserCalibrationPlateData);
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCE,
                                        data.RefSavSceUserCalibrationPlateData);
        }

        /// <summary>
        /// 校正板設定から校正板情報受渡し（反射シャーレ）処理
        /// </summary>
        /// <param name="data">校正板情報</param>
        private void SetCalibrationPlateDataForReflectancePetriDish(CM5CalibrationPlateData data)
        {
            /// 反射 標準光源 + SCE
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65UV, CM5MeasurementAreaEnum.LAV, CM5SpecularComponentEnum.SCE,
                                        data.RefPlateLavSceUserCalibrationPlateData);
            /// 反射 標準光源 + SAV + SCE
            SetUserCalibrationPlateData(CM5MeasCondModeEnum.SCI_INC_D65UV, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCE,
                                        data.RefPlateSavSceUserCalibrationPlateData);
        }

        /// <summary>
        /// ユーザー登録検量線データを受け取りSetCommandを発行する。
        /// </summary>
        /// <param name="measCondMode">測定光学条件・測定タイプを示すデータ</param>
        /// <param name="measurementArea">測定光学条件・測定面積を示すデータ</param>
        /// <param name="specularComponent">測定光学条件・鏡面成分除去を示すデータ</param>
        /// <param name="calData">設定するユーザー登録検量線データのデータ</param>
        private void SetUserCalibrationPlateData(CM5MeasCondModeEnum measCondMode, CM5MeasurementAreaEnum measurementArea, 
                                                 CM5SpecularComponentEnum specularComponent, IDictionary<int, double> calData)
        {
            // Only a null set of data is skipped. The values are sent in the dictionary's
            // enumeration order.
            if (calData != null)
            {
                // Only the values are sent; the int keys are dropped, so the device receives the
                // curve by position, not by key.
                _sensor.SetUserCalibrationData(
                    measCondMode, measurementArea, specularComponent,
                    new CM5UserCalibrationData(calData.Values.ToArray()));
            }
        }

        /// <summary>
        /// ユーザーインデックス・ユーザークラス設定
        /// </summary>
        private void SetUserIndexAndUserClass()
        {
            // GetUserIndexMax is evaluated at apply time, so entries loaded under one firmware but
            // applied after reconnecting to another are bounded by the new limit.
            int maxIndexNum = GetUserIndexMax();
            // Position i is zero-based, while user index numbers start at 1. Both lists were
            // filled in order from number 1, so entry i holds index number i + 1.
            for (int i = 0; i < maxIndexNum; i++)
            {
                // The modification list can be shorter than the firmware maximum. Positions beyond
                // its end, or entries with nothing changed, are never written to the device.
                if (i >= _instSettingsData.Modifies.IsModifiedUserIndexDataList.Count
                    || !_instSettingsData.Modifies.IsModifiedUserIndexDataList[i].IsModified())
                {
                    continue;
                }

                // When both the index and the class are cleared, the class is deleted first. The
                // device refuses to delete a user index that a user class still uses.
                if (!_instSettingsData.UserIndexDataList[i].IsUserIndexData && !_instSettingsData.UserIndexDataList[i].IsUserClassData)
                {
                    /// ユーザークラスを最初に消さないと This user index cannot be deleted because this user index is being used in a user class が発生する
                    SetUserClassData(_instSettingsData.UserIndexDataList[i]);
                    // When both are cleared, the class is deleted before the index. If the device
                    // reports a slot as not registered through
                    // UserIndexNotRegisteredSensorException, both setters ignore that error.
                    SetUserIndexData(_instSettingsData.UserIndexDataList[i]);
                    continue;
                }
                /// ユーザーインデックスを最初に作らないと user index name already exists. が発生する
                SetUserIndexData(_instSettingsData.UserIndexDataList[i]);
                // In every other case the index is written or deleted first and the class second.
                // For example, when an index is kept but its class removed, SetUserIndex rewrites
                // the index and then DeleteUserClass removes the class.
                SetUserClassData(_instSettingsData.UserIndexDataList[i]);
            }
        }

        /// <summary>
        /// ユーザーインデックスデータの設定
        /// </summary>
        /// <param name="userIndexData">ユーザーインデックスのデータ</param>
        private void SetUserIndexData(UserIndexTable userIndexData)
        {
            try
            {
                // IsUserIndexData false means delete and true means write the name and formula;
                // the slot number is sent as stored in the row.
                if (!userIndexData.IsUserIndexData)
                {
                    _sensor.DeleteUserIndex(userIndexData.UserIndexNo);
                }
                else
                {
                    _sensor.SetUserIndex(userIndexData.UserIndexNo, userIndexData.UserIndexName, userIndexData.UserIndexDifinitionFormula);
                }
            }
            catch (UserIndexNotRegisteredSensorException)
            {
                // 該当のユーザー色指標データが登録されていない場合は何もしない
            }
            catch (Exception)
            {
                // Other failures become the connection resource ID. Because
                // SetUserIndexAndUserClass runs first in ApplyStandaloneConfigSettings, such a
                // failure also stops every later setting write.
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        /// <summary>
        /// ユーザークラスデータの設定
        /// </summary>
        /// <param name="userIndexData">ユーザーインデックスのデータ</param>
        private void SetUserClassData(UserIndexTable userIndexData)
        {
            try
            {
                // Classes follow the same rule: false deletes the class and true writes the class
                // formula.
                if (!userIndexData.IsUserClassData)
                {
                    _sensor.DeleteUserClass(userIndexData.UserIndexNo);
                }
                else
                {
                    _sensor.SetUserClass(userIndexData.UserIndexNo, userIndexData.UserClassDifinitionFormula);
                }
            }
            catch (UserIndexNotRegisteredSensorException)
            {
                // 該当のユーザー色指標データが登録されていない場合は何もしない
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        /// <summary>
        /// 色指標データ取得とインデックスID文字列変換テーブルの作成
        /// </summary>
        /// <param name="userIndexDataList">色指標データ</param> 
        public void SetUserIndexDataList(List<UserIndexTable> userIndexDataList)
        {
            // Names are appended after whatever the lists already hold. With
            // DeleteUserIndexDataList run first, they follow the built-in entries in the order of
            // the given list, whatever their slot numbers.
            foreach (var item in userIndexDataList)
            {
                if (!item.IsUserIndexData)
                {
                    // Only registered user indexes get a display entry. Empty slots are left out
                    // of both combo box lists.
                    continue;
                }


                /// 表示用文字列取得
                string viewName = CM5InstSettingsData.AddUserIndexNamePrefix(item.UserIndexNo, item.UserIndexName);

                /// 表示用色指標データ設定
                ColorIndexTable.Add(viewName);
                // The same composed string goes into both lists, as it does during a device load.
                DisplayColorSpaceTable.Add(viewName);
            }
        }

        /// <summary>
        /// 機内登録ユーザーインデックスデータ変更前に初期化するテーブルの登録済みのデータ
        /// </summary>
        public void DeleteUserIndexDataList()
        {
            // This keeps only entries that carry a resource ID marker. The user index entries are
            // composed display names without that marker, so they are the ones removed.
            ColorIndexTable.RemoveAll(s => !s.Contains("ID_COLORINDEX"));
            // Same rule as above, using the custom display resource ID marker.
            DisplayColorSpaceTable.RemoveAll(s => !s.Contains("ID_CUSTOM"));
        }

        /// <summary>
        /// 機内登録ユーザーインデックスデータ変更前に初期化するテーブルの登録済みのデータ
        /// </summary>
        public void DeleteUserIndexResourceConverter()
        {
            // The display names are collected first, while the keys still exist, because the ID
            // tables are keyed by display name. ToList takes a snapshot, so the tables can change
            // while the loop runs.
            foreach (var colorIndexKey in IDResourceConverter.ColorimetricConditionColorIndexTableCM5.Where(
                s => ((int)s.Key >= 8 && (int)s.Key <= 10) ||
                     ((int)s.Key >= 12 && (int)s.Key <= 18)).Select(x => x.Value).ToList())
            {
                /// 色指標と電文設定値から表示文字列取得用
                /// 電文変換用色指標から電文設定値取得用
                IDResourceConverter.ColorimetricConditionColorIndexIDTableCM5.Remove(colorIndexKey);
                // The names are removed from both ID tables, because each slot registered the same
                // composed name in each. The custom display ID table is cleaned with names taken
                // from the colour index table, which works only while both received identical
                // names.
                IDResourceConverter.CustomDisplayColorSpaceIDTableCM5.Remove(colorIndexKey);
            }

            // The keys are copied into a new list before removal. A dictionary cannot be modified
            // while it is being enumerated.
            foreach (var colorIndexKey in new List<ColorimetricConditionColorIndexEnum>
                         (IDResourceConverter.ColorimetricConditionColorIndexTableCM5.Where(
                             s => ((int)s.Key >= 8 && (int)s.Key <= 10) ||
                                  ((int)s.Key >= 12 && (int)s.Key <= 18)).Select(x => x.Key)))
            {
                // This removes from the colour index table the keys in the same integer ranges
                // used by the first loop, so each display name and its key are removed together.
                IDResourceConverter.ColorimetricConditionColorIndexTableCM5.Remove(colorIndexKey);
            }

            // The display colour space table is cleared separately, using its own key ranges. Its
            // enum values differ from those of the colour index table.
            foreach (var colorIndexKey in new List<CustomDisplayColorValueEnum>
                         (IDResourceConverter.CustomDisplayColorSpaceTableCM5.Where(
                             s => ((int)s.Key >= 32 && (int)s.Key <= 34) ||
                                  ((int)s.Key >= 41 && (int)s.Key <= 47)).Select(x => x.Key)))
            {
                // After this, a user index still shown in either combo list has no converter entry
                // until SetUserIndexesourceConverter or a new load adds it again.
                IDResourceConverter.CustomDisplayColorSpaceTableCM5.Remove(colorIndexKey);
            }
        }

        /// <summary>
        /// 機内登録ユーザーインデックスデータ取得とインデックスID文字列変換テーブルの作成
        /// </summary>
        /// <param name="userIndexDataList">色指標データ</param> 
        public void SetUserIndexesourceConverter(List<UserIndexTable> userIndexDataList)
        {
            // Entries are added with no ContainsKey guard, unlike the load path.
            // DeleteUserIndexResourceConverter must run first, or a slot that is already
            // registered makes the Add call fail.
            foreach (var item in userIndexDataList)
            {
                // Empty user index slots get no converter entries, so they cannot be selected or
                // sent.
                if (!item.IsUserIndexData)
                {
                    continue;
                }


                /// 表示用文字列取得
                string viewName = CM5InstSettingsData.AddUserIndexNamePrefix(item.UserIndexNo, item.UserIndexName);

                /// 電文変換用色指標の情報を追加する
                Enum.TryParse<ColorimetricConditionColorIndexEnum>(CM5InstSettingsData.UserIndexName + item.UserIndexNo,
                                                                           out ColorimetricConditionColorIndexEnum userEnum);
                /// 色指標と電文設定値から表示文字列取得用
                IDResourceConverter.ColorimetricConditionColorIndexTableCM5.Add(userEnum, viewName);
                /// 電文変換用色指標から電文設定値取得用
                IDResourceConverter.ColorimetricConditionColorIndexIDTableCM5.Add(viewName, userEnum);

                // The same prefix plus slot number, for example the prefix followed by 3 for slot
                // 3, is parsed into the custom display enum. If the text is not a member, TryParse
                // leaves the enum's default value, and that value becomes the key.
                Enum.TryParse<CustomDisplayColorValueEnum>(CM5InstSettingsData.UserIndexName + item.UserIndexNo,
                                                                           out CustomDisplayColorValueEnum userEnum2);
                // Both directions are registered for the custom display table, mirroring the
                // colour index pair above, so the load and apply paths can translate either way.
                IDResourceConverter.CustomDisplayColorSpaceTableCM5.Add(userEnum2, viewName);
                IDResourceConverter.CustomDisplayColorSpaceIDTableCM5.Add(viewName, userEnum2);
            }
        }
    }
}
