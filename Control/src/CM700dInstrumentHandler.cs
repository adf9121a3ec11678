/*
 * Connects to one of three instrument models over a serial port, reads its calibration, system,
 * measurement-condition and default-tolerance settings into editable objects, and writes changed
 * settings back. Connect picks a model-specific core object by InstrumentName and keeps it in
 * _sensor, which every later read and write goes through. LoadInstrumentInfoAndSettings then fills
 * CalibPlateData, InstSettingsData and the choice tables, and creates a modification record beside
 * each loaded item. Callers edit those shared objects and set the flags, and
 * ApplyStandaloneConfigSettings sends only the flagged parts. The order is Connect, then load,
 * then apply or SetCalibrationPlateData, and Disconnect releases the core object.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using static DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial;
using DradeVio.Hathor.Sensors.CM700dSensor.CM700d;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// The handler for CM-700d series.
    /// </summary>
    /// <remarks>This class is also used for CM-600d.</remarks>
    public class CM700dInstrumentHandler : ILegacyInstrumentHandler
    {
        /// <summary>
        /// Cleared at the start of Connect and by Disconnect, and set once a core object has been
        /// obtained. IsConnected returns this flag as it stands and never queries the instrument,
        /// so it cannot tell whether the cable is still attached.
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// Holds the port name from the serial argument, for example "COM3". Connect uses it twice:
        /// it is passed to the model core to open the port, and its digits are parsed into the port
        /// number kept in ConnectableInstInfo.
        /// </summary>
        private string _comPort;

        /// <summary>
        /// Replaced with a new object on every LoadInstrumentInfoAndSettings and null until the
        /// first load. The Set methods read it through InstSettingsData, so
        /// ApplyStandaloneConfigSettings writes whatever values and modification flags callers have
        /// left in this same object since the load.
        /// </summary>
        private CM700dInstSettingsData _instSettingsData;

        /// <summary>
        /// The model-specific connection. Every Get and Set call in this class goes through it. It
        /// is null before Connect and after Disconnect, so a load, apply or calibration-plate call
        /// made at those times fails on the first instrument access.
        /// </summary>
        private AbstractCM700dSeries _sensor;

        /// <summary>
        /// Created by Connect from the port number, serial number, name and firmware version.
        /// LoadCalibrationInfo later adds the next calibration date to this same object, and
        /// ConnectedInstInfo returns it as it stands.
        /// </summary>
        private ConnectableInstInfo _connectableInstInfo;

        /// <summary>
        /// Holds the same three names that Is700dSeries accepts and that the Connect branches
        /// handle. It is one static list shared by all callers, so every handler sees the same
        /// instance.
        /// </summary>
        public static IList<string> SupportedDevicesList { get; } =
            new List<string>()
            {
                InstrumentHandlerFactory.CM700d,
                InstrumentHandlerFactory.CM700du,
                InstrumentHandlerFactory.CM600d
            };

        /// <summary>
        /// Constractor.
        /// </summary>
        /// <param name="instName">Instrument name.</param>
        public CM700dInstrumentHandler(string instName) : this()
        {
            // The name selects the branch in Connect, LoadCalibrationPlateData and
            // SetCalibrationPlateData, and it can be set only in a constructor. With the
            // parameterless constructor it stays null, so a later Connect ends in
            // NotSupportedException.
            InstrumentName = instName;
            // Every conversion between instrument enums and setting strings in both directions
            // goes through this adapter, so loads, applies and CreateComboBoxItemTableData all
            // depend on it. Only this constructor assigns it.
            IDResourceConverter = new CM700dIDResourceConverterAdapter();
        }

        /// <summary>
        /// Leaves InstrumentName and IDResourceConverter null, so a handler built this way has no
        /// valid model and no converter tables. Only static members and Disconnect are usable on
        /// it.
        /// </summary>
        public CM700dInstrumentHandler()
        {
            // do nothing.
        }

        /// <summary>
        /// Accepts the same three names as SupportedDevicesList.
        /// </summary>
        public static bool Is700dSeries(string instrumentName)
        {
            // Uses exact, case-sensitive string equality, so "cm700d" or a name with trailing
            // spaces returns false. A null name also returns false, because it equals none of the
            // three constants.
            if ((InstrumentHandlerFactory.CM700d == instrumentName)
            || (InstrumentHandlerFactory.CM700du == instrumentName)
            || (InstrumentHandlerFactory.CM600d == instrumentName))
            {
                // CM-700d, CM-700du or CM-600d
                return true;
            }

            // Any name other than the three listed falls through to this line, including one that
            // Connect would reject with NotSupportedException.
            return false;
        }

        /// <summary>
        /// Gets the data of instrument settings.
        /// </summary>
        public CM700dInstSettingsData InstSettingsData
        {
            get
            {
                // Returns the stored object itself, so a caller's edits go directly into what
                // SetSystemSettings, SetMeasureConditionSettings and SetDefaultToleranceSettings
                // will send. It is null before the first LoadInstrumentInfoAndSettings.
                return this._instSettingsData;
            }
        }

        /// <summary>
        /// Name of instrument.
        /// </summary>
        public string InstrumentName { get; }

        /// <summary>
        /// Gets the ID converter for CM700d.
        /// </summary>
        public CM700dIDResourceConverterAdapter IDResourceConverter { get; }

        /// <summary>
        /// Gets the data of CM700d calibration plate.
        /// </summary>
        public CM700dCalibrationPlateData CalibPlateData { get; private set; }

        /// <summary>
        /// Gets item data not supporting the firmware version.
        /// </summary>
        public HashSet<string> NotSupportItemList { get; private set; }

        /// <summary>
        /// The choice tables from here to CalibPlateMeasAreaTable are replaced by ClearTableData on
        /// every load and then filled by CreateComboBoxItemTableData. All of them are null before
        /// the first load.
        /// </summary>
        public List<string> DateFormatTable { get; private set; }
        public List<string> LanguageTable { get; private set; }
        public List<string> SCIETable { get; private set; }
        public List<string> ObserverTable { get; private set; }
        public List<string> Illuminant1Table { get; private set; }
        public List<string> Illuminant2Table { get; private set; }
        public List<string> ColorSpaceTable { get; private set; }
        public List<string> EquationTable { get; private set; }
        public List<string> ColorIndexTable { get; private set; }
        public List<string> CalibPlateMeasAreaTable { get; private set; }

        #region connection

        /// <summary>
        /// Connect to CM700d series.
        /// </summary>
        /// <param name="arg">Connection arguments.</param>
        /// <returns>the connection for CM700d series.</returns>
        public ISensor Connect(ISensorArg arg)
        {
            // Disconnect
            this._isConnected = false;

            // The 'as' cast returns null for any argument that is not a SerialSensorArg. It does
            // not throw InvalidCastException, so the assert on the next line is the check that
            // rejects other argument types.
            SerialSensorArg serialSensorArg = arg as SerialSensorArg;

            // Only serial connections are supported. Any other ISensorArg type fails this assert.
            HathorAssert.Assert(serialSensorArg != null);

            // The port name is stored before the model check. It therefore changes even when the
            // name is unsupported and Connect throws.
            this._comPort = serialSensorArg.ComPort;

            // The branches compare InstrumentName with the same three constants as Is700dSeries.
            // The CM700d branch passes explicit line settings (baud rate, parity, data bits, stop
            // bits, handshake), while the other two cores receive only the port, 5000 and true.
            if (InstrumentHandlerFactory.CM700d == this.InstrumentName)
            {
                // CM-700d
                this._sensor = CM700dCore.Connect(this._comPort, 9600, Parity.NOPARITY, 8, StopBits.ONESTOPBIT, Handshake.NONE, 5000, true);
            }
            else if (InstrumentHandlerFactory.CM700du == this.InstrumentName)
            {
                // CM-700du
                this._sensor = CM700dUCore.Connect(this._comPort, 5000, true);
            }
            else if (InstrumentHandlerFactory.CM600d == this.InstrumentName)
            {
                // CM-600d
                this._sensor = CM600dCore.Connect(this._comPort, 5000, true);
            }
            else
            {
                // This exception is thrown before any core Connect call. _isConnected stays false,
                // so IsConnected reports no connection.
                throw new NotSupportedException("Unsupported instrument." + "InstrumentName:" + InstrumentName);
            }

            // The flag is set before the port and serial parsing below. If either parse throws,
            // the sensor stays open and the handler reports connected, so Disconnect is still
            // needed to release it.
            this._isConnected = true;

            // Receives the numeric part of the port name. ConnectableInstInfo stores that number,
            // not the full name.
            int comPortInt;

            // The port name must be "COM" followed by digits. For example, "COM3" gives 3. Any
            // other form throws FormatException.
            if (!int.TryParse(this._comPort.Replace("COM", string.Empty), out comPortInt))
            {
                // Replace is case-sensitive and removes every "COM" in the string. "COM12" gives
                // 12, but "com3" keeps its letters and makes the parse fail.
                throw new FormatException("COMPort int parse error");
            }

            // Receives the parsed serial number. The display string is parsed, not stored as text.
            int serial;

            // The serial number shown by the instrument must parse as an int. A non-numeric serial
            // fails the connection with FormatException.
            if (!int.TryParse(this._sensor.Info.Serial.DispString, out serial))
            {
                // Leading zeros are lost in the parse. For example, a display string of "00123" is
                // stored as 123 in ConnectableInstInfo.
                throw new FormatException("Serial int parse error");
            }

            // ConnectedInstInfo returns this object, and LoadCalibrationInfo later writes into it.
            // Connect must therefore succeed before LoadInstrumentInfoAndSettings is called.
            this._connectableInstInfo = new ConnectableInstInfo(comPortInt, serial, (string)this._sensor.Info.Name, this._sensor.Info.FirmwareVersion.DispString);

            // Returns the same object kept in _sensor, so the caller and this handler share one
            // connection. Disconnect disposes it, after which the returned reference must not be
            // used.
            return this._sensor;
        }

        /// <summary>
        /// Disconnect from CM700d series.
        /// </summary>
        public void Disconnect()
        {
            // Safe to call repeatedly or before Connect, because a null sensor is skipped.
            this._sensor?.Dispose();

            // Clearing the field makes a second Disconnect skip the Dispose call, and any later
            // load or apply fails instead of reaching a disposed object.
            this._sensor = null;

            // The flag is cleared last, after the sensor has been released.
            this._isConnected = false;
        }

        /// <summary>
        /// Gets the connection at current.
        /// </summary>
        /// <returns>
        /// true:Connected.
        /// false:There is no connection.
        /// </returns>
        public bool IsConnected()
        {
            // Reflects only the last Connect or Disconnect, with no exchange with the instrument.
            return this._isConnected;
        }

        /// <summary>
        /// Get the device info of connection device.
        /// </summary>
        /// <returns>The device info of connection device.</returns>
        public ConnectableInstInfo ConnectedInstInfo()
        {
            // Returns null before the first Connect. After a load it carries PeriodicalCalDate,
            // which may be null when the stored calibration date was invalid.
            return this._connectableInstInfo;
        }

        #endregion connection

        #region operation

        /// <summary>
        /// Load instrument information and settings.
        /// </summary>
        /// <remarks>
        /// Load at connected only.
        /// </remarks>
        public void LoadInstrumentInfoAndSettings()
        {
            // Fresh containers are created on every load. The Add calls in the load methods would
            // throw on the duplicate keys left by a previous load.
            this._instSettingsData = new CM700dInstSettingsData();
            // The set starts empty on every load, and none of the load methods in this class add
            // to it.
            this.NotSupportItemList = new HashSet<string>();

            // Clear
            this.ClearTableData();

            // Calibration info goes into the ConnectableInstInfo built by Connect, so this throws
            // if Connect has not run.
            this.LoadCalibrationInfo();

            // A failure while reading the calibration plate stops the load before any system,
            // measurement or tolerance setting is read. The new, mostly empty settings object then
            // stays in _instSettingsData.
            this.LoadCalibrationPlateData();

            // The standalone settings are read last. The choice tables are filled only after the
            // instrument reads succeed, so a failed read leaves them empty.
            this.LoadStandaloneConfigSettings();
        }

        /// <summary>
        /// Assigns new lists instead of clearing the old ones. Lists handed out by an earlier load
        /// keep their contents, and CreateComboBoxItemTableData never adds onto a previous load's
        /// entries.
        /// </summary>
        private void ClearTableData()
        {
            this.DateFormatTable = new List<string>();
            this.LanguageTable = new List<string>();
            this.SCIETable = new List<string>();
            this.ObserverTable = new List<string>();
            this.Illuminant1Table = new List<string>();
            this.Illuminant2Table = new List<string>();
            this.ColorSpaceTable = new List<string>();
            this.EquationTable = new List<string>();
            this.ColorIndexTable = new List<string>();
            this.CalibPlateMeasAreaTable = new List<string>();
        }

        /// <summary>
        /// Load the calibration plate data.
        /// </summary>
        public void LoadCalibrationPlateData()
        {
            // A fresh plate object is sized from the wavelength range and pitch, and
            // GetWhiteCalibrationData checks counts against it.
            this.CalibPlateData = new CM700dCalibrationPlateData(CM700dCalibrationPlateData.MIN_WAVE_LENGTH, CM700dCalibrationPlateData.MAX_WAVE_LENGTH, CM700dCalibrationPlateData.WAVE_LENGTH_PITCH);

            // The plate ID is read before any spectral data. If the ID read fails, the plate
            // object already exists but has no data in it.
            WhiteCalibrationPlateId whiteCalibrationPlateId = this._sensor.GetWhiteCalibrationIdentificationId();
            // Stores the display string of the ID. SetCalibrationPlateData writes this string back
            // together with its length.
            this.CalibPlateData.WhitePlateID = whiteCalibrationPlateId.DispString;

            // Each model reads a different set of measurement areas.
            if (this.InstrumentName == InstrumentHandlerFactory.CM700d)
            {
                // CM700d reads four tables, LAV and SAV in both SCI spin and SCE mode.
                this.LoadCalibrationPlateDataFromCM700d();
            }
            else if (this.InstrumentName == InstrumentHandlerFactory.CM700du)
            {
                // CM700du reads only the MAV area.
                this.LoadCalibrationPlateDataFromCM700du();
            }
            else if (this.InstrumentName == InstrumentHandlerFactory.CM600d)
            {
                // CM600d reads only the LAV area.
                this.LoadCalibrationPlateDataFromCM600d();
            }
            else
            {
                // An unknown name reaches this assert after the plate ID has already been read, so
                // CalibPlateData holds an ID and no spectral tables.
                HathorAssert.Assert2(false, "Unexpected InstName [" + this.InstrumentName + "]");
            }
        }

        /// <summary>
        /// Apply the settings of calibration plate.
        /// </summary>
        /// <param name="data">calibration plate settings</param>
        public void SetCalibrationPlateData(CM700dCalibrationPlateData data)
        {
            // assumed data.Validate() has been done before.

            if (this.InstrumentName == InstrumentHandlerFactory.CM700d)
            {
                // Each model writes the same areas its load method reads, so a load followed by a
                // set returns the data to where it came from.
                this.SetCalibrationPlateDataForCM700d(data);
            }
            else if (this.InstrumentName == InstrumentHandlerFactory.CM700du)
            {
                this.SetCalibrationPlateDataForCM700du(data);
            }
            else if (this.InstrumentName == InstrumentHandlerFactory.CM600d)
            {
                this.SetCalibrationPlateDataForCM600d(data);
            }
            else
            {
                // An unknown name writes nothing to the instrument apart from what the assert
                // itself does.
                HathorAssert.Assert2(false, "Unexpected InstName [" + this.InstrumentName + "]");
            }
        }

        /// <summary>
        /// Stores the computed date, or null when the instrument's stored date cannot form a
        /// DateTime, into the object built by Connect.
        /// </summary>
        private void LoadCalibrationInfo()
        {
            // GetNextAnnualCalDate queries the instrument, so this line needs a live _sensor.
            this._connectableInstInfo.PeriodicalCalDate = this.GetNextAnnualCalDate();
        }

        /// <summary>
        /// Runs the system, measurement and tolerance reads in a fixed order and fills the choice
        /// lists last. The lists use only converter tables and no instrument data.
        /// </summary>
        private void LoadStandaloneConfigSettings()
        {
            // The system settings need _instSettingsData to exist, and
            // LoadInstrumentInfoAndSettings creates it before this point.
            this.LoadSystemSettings();

            this.LoadMeasurementSettings();

            // The tolerance read adds to DefaultToleranceDataDictionary in place. It relies on a
            // fresh CM700dInstSettingsData for that dictionary, since Add throws on keys left by
            // an earlier load.
            this.LoadDefaultToleranceSettings();

            this.CreateComboBoxItemTableData();
        }

        /// <summary>
        /// Each setting is read with one sensor call and then mapped through a converter table into
        /// the string or bool form the settings object keeps. LowPowerMin and DateAndTime are
        /// copied without conversion.
        /// </summary>
        private void LoadSystemSettings()
        {
            // Date Format
            CM700dConst.CM700dDateFormatEnum dateFormatEnum;
            this.LoadDateFormat(out dateFormatEnum);
            // A date format the converter does not know throws KeyNotFoundException and stops the
            // whole settings load.
            this._instSettingsData.DateFormat = this.IDResourceConverter.DateFormatTableCM700d[dateFormatEnum];

            // Date and Time
            DateTimeOffset dateTime;
            // The instrument's clock value is only stored. SetDateAndTime never writes it back; it
            // sends the PC time instead.
            this.LoadDateAndTime(out dateTime);
            this._instSettingsData.DateAndTime = dateTime;

            // Language
            CM700dConst.CM700dLanguageEnum languageEnum;
            this.LoadLanguage(out languageEnum);
            // A language missing from LanguageTableCM700d throws KeyNotFoundException, just as an
            // unknown date format does, and the rest of the load is skipped.
            this._instSettingsData.Language = this.IDResourceConverter.LanguageTableCM700d[languageEnum];

            // LowPower
            int standbyTransferTime;
            this.LoadLowPower(out standbyTransferTime);
            // The minute value is stored unchanged, and SetLowPower sends it back unchanged.
            this._instSettingsData.LowPowerMin = standbyTransferTime;

            // Overwrite Message
            CM700dConst.CM700dOnOffAttributeEnum onOffAttribute;
            this.LoadOverWriteMessage(out onOffAttribute);
            // The on/off enum becomes a bool here. SetOverWriteMessage maps it back through
            // OnOffAttributeIDTableCM700d.
            this._instSettingsData.IsTargetDataOptionOn = this.IDResourceConverter.OnOffAttributeTableCM700d[onOffAttribute];
        }

        /// <summary>
        /// These Load wrappers each forward to one sensor getter and return the value through an
        /// out parameter. Failures from the sensor pass straight through to the caller.
        /// </summary>
        private void LoadDateAndTime(out DateTimeOffset dateTime)
        {
            dateTime = this._sensor.GetDateAndTime();
        }

        private void LoadDateFormat(out CM700dConst.CM700dDateFormatEnum format)
        {
            format = this._sensor.GetDateFormat();
        }

        private void LoadLanguage(out CM700dConst.CM700dLanguageEnum language)
        {
            language = this._sensor.GetLanguage();
        }

        private void LoadLowPower(out int standbyTransferTime)
        {
            standbyTransferTime = this._sensor.GetLowPowerAttribute();
        }

        private void LoadOverWriteMessage(out CM700dConst.CM700dOnOffAttributeEnum onOffAttribute)
        {
            onOffAttribute = this._sensor.GetOverwriteMessageAttribute();
        }

        private void LoadMeasurementSettings()
        {
            // A new dictionary on every load, so condition keys from an earlier load cannot
            // collide with the Add calls below.
            this._instSettingsData.CM700dConditionDataDictionary = new Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>();

            List<CM700dEnvironmentConditionData> environmentConditionDatas;
            // The check below uses the count returned by this call, not
            // environmentConditionDatas.Count, so the loop processes whatever the list actually
            // holds.
            int count = this._sensor.GetEnvironmentConditionCondAll(out environmentConditionDatas);
            // The instrument must return exactly one condition per CM700dConditionDataKeyEnum
            // member. Any other count rejects the whole load.
            if (count != Enum.GetNames(typeof(CM700dInstSettingsData.CM700dConditionDataKeyEnum)).Length)
            {
                // The dictionary created above stays empty when this is thrown, and the tolerance
                // and choice-table loads never run.
                throw new ArgumentException("Environment Condition Data Count error");
            }

            // Every lookup below throws KeyNotFoundException if the instrument reports a value
            // missing from the converter tables.
            foreach (CM700dEnvironmentConditionData condition in environmentConditionDatas)
            {
                // Every field except the counts and wait time goes through a converter table.
                // MeasWaitTime and both averaging counts are copied unchanged.
                CM700dConditionData conditionData = new CM700dConditionData()
                {
                    Mode = this.IDResourceConverter.ScieTableCM700d[condition.MeasCondMode],
                    MeasWaitTime = condition.MeasWaitTime,
                    MeasAutoAveTimes = condition.MeasAutoAveTimes,
                    MeasManualAveTimes = condition.MeasManualAveTimes,
                    Observer = this.IDResourceConverter.ObserverTableCM700d[condition.Observer],
                    Illuminant1 = this.IDResourceConverter.Illuminant1TableCM700d[condition.Illuminant1],
                    Illuminant2 = this.IDResourceConverter.Illuminant2TableCM700d[condition.Illuminant2],
                    ColorSpace = this.IDResourceConverter.ColorSpaceTableCM700d[condition.ColorSpace],
                    Equation = this.IDResourceConverter.EquationTableCM700d[condition.Equation],
                    DispCondColorIndex = this.IDResourceConverter.ColorIndexTableCM700d[condition.DispCondColorIndex],
                };

                // Sets the eight IsDisplay booleans on conditionData from the digit encoding read
                // by IsDispCondTypeFlagOn.
                this.ConvertDisplayTypeIDForGet(condition.DispCondType, conditionData);

                // The condition number selects the key. Duplicate numbers from the instrument make
                // Add throw.
                this._instSettingsData.CM700dConditionDataDictionary.Add(this.IDResourceConverter.ConditionKeyTableCM700d[condition.Number], conditionData);

                // A modification record is created for every condition.
                // SetMeasureConditionSettings expects one for each key.
                this._instSettingsData.Modifies.IsModifiedCM700dConditionDataDictionary.Add(this.IDResourceConverter.ConditionKeyTableCM700d[condition.Number], new CM700dConditionDataModifies());
            }
        }

        /// <summary>
        /// Reads every default-tolerance area twice, once in SCI spin mode and once in SCE mode,
        /// and stores one combined record per area. An area with no data gets built-in defaults.
        /// </summary>
        private void LoadDefaultToleranceSettings()
        {
            // Both structs are passed by ref and reused on every iteration, so a read that fills
            // only some fields leaves the previous area's values in the rest.
            CM700dDefaultToleranceData defaultToleranceDataSCI = default(CM700dDefaultToleranceData);
            CM700dDefaultToleranceData defaultToleranceDataSCE = default(CM700dDefaultToleranceData);

            // Default areas are numbered from 1 to ToleranceDataMax inclusive, and each number is
            // cast straight to DefaultAreaKeyEnum. The enum values must therefore line up with
            // 1..ToleranceDataMax.
            for (int index = 1; index <= CM700dInstSettingsData.ToleranceDataMax; index++)
            {
                // Any failure other than NoDataSensorException aborts the whole loop, and areas
                // already added stay in the dictionaries.
                try
                {
                    // SCI is read before SCE. If the SCI read throws NoDataSensorException, the
                    // SCE read is skipped and the area gets defaults.
                    this._sensor.GetDefaultToleranceData(this.IDResourceConverter.DefaultAreaIDTableCM700d[(CM700dInstSettingsData.DefaultAreaKeyEnum)index], CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin, ref defaultToleranceDataSCI);

                    // The same area ID is used for both reads. Only the mode argument differs.
                    this._sensor.GetDefaultToleranceData(this.IDResourceConverter.DefaultAreaIDTableCM700d[(CM700dInstSettingsData.DefaultAreaKeyEnum)index], CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce, ref defaultToleranceDataSCE);

                    // Runs inside the try, so exceptions raised while building the record, such as
                    // a missing converter key or a duplicate Add, also end up in the generic catch
                    // below.
                    this.CreateDefaultToleranceList(defaultToleranceDataSCI, defaultToleranceDataSCE, index);
                }
                catch (NoDataSensorException)
                {
                    // Handles the no-data case from either read. An area whose SCI read succeeded
                    // but whose SCE read reported no data still gets all defaults, and the SCI
                    // values already read are dropped.
                    this.InitializeDefaultToleranceList(index);
                }
                catch (Exception)
                {
                    // Replaces every other exception with one that carries only the
                    // ID_ERROR_CONNECT key. The original exception is not logged here, unlike in
                    // GetAllSampleData.
                    throw new Exception("ID_ERROR_CONNECT");
                }
            }
        }

        /// <summary>
        /// Builds one area's tolerance record from its SCI and SCE reads. Area, measurement mode
        /// and limit kind come from the SCI read. Colour space, equation and colour index come from
        /// the SCE read.
        /// </summary>
        private void CreateDefaultToleranceList(CM700dDefaultToleranceData defaultToleranceDataSCI, CM700dDefaultToleranceData defaultToleranceDataSCE, int defaultArea)
        {
            // IsNoData false marks this area as read from the instrument.
            // InitializeDefaultToleranceList sets it to true for areas filled with defaults.
            DefaultToleranceData defaultToleranceData = new DefaultToleranceData()
            {
                DefaultArea = defaultArea,
                MeasCondMode = this.IDResourceConverter.DefaultToleranceMeasCondModeTableCM700d[defaultToleranceDataSCI.MeasCondMode],
                KindOfLimitValue = this.IDResourceConverter.KindofLimitValueTableCM700d[defaultToleranceDataSCI.KindofLimitValue],
                SCIParametricCMCl = defaultToleranceDataSCI.ParametricCMCl,
                SCIParametricCMCc = defaultToleranceDataSCI.ParametricCMCc,
                SCIParametricE94l = defaultToleranceDataSCI.ParametricE94l,
                SCIParametricE94c = defaultToleranceDataSCI.ParametricE94c,
                SCIParametricE94h = defaultToleranceDataSCI.ParametricE94h,
                SCIParametricE00l = defaultToleranceDataSCI.ParametricE00l,
                SCIParametricE00c = defaultToleranceDataSCI.ParametricE00c,
                SCIParametricE00h = defaultToleranceDataSCI.ParametricE00h,
                SCEParametricCMCl = defaultToleranceDataSCE.ParametricCMCl,
                SCEParametricCMCc = defaultToleranceDataSCE.ParametricCMCc,
                SCEParametricE94l = defaultToleranceDataSCE.ParametricE94l,
                SCEParametricE94c = defaultToleranceDataSCE.ParametricE94c,
                SCEParametricE94h = defaultToleranceDataSCE.ParametricE94h,
                SCEParametricE00l = defaultToleranceDataSCE.ParametricE00l,
                SCEParametricE00c = defaultToleranceDataSCE.ParametricE00c,
                SCEParametricE00h = defaultToleranceDataSCE.ParametricE00h,
                ColorSpace = this.IDResourceConverter.DefaultToleranceColorSpaceTableCM700d[defaultToleranceDataSCE.ColorSpace],
                Equation = this.IDResourceConverter.DefaultToleranceEquationTableCM700d[defaultToleranceDataSCE.Equation],
                ColorIndex = this.IDResourceConverter.DefaultToleranceTargetIndexTableCM700d[defaultToleranceDataSCE.TargetIndex],
                IsNoData = false
            };

            // Each area gets its own four flag maps. ConvertDefaultToleranceData fills one entry
            // per row label, all false, so nothing is marked changed right after a load.
            DefaultToleranceDataModifies toleranceModifies = new DefaultToleranceDataModifies();
            toleranceModifies.IsModifiedSCIDefaultToleranceData1 = new Dictionary<string, bool>();
            toleranceModifies.IsModifiedSCIDefaultToleranceData2 = new Dictionary<string, bool>();
            toleranceModifies.IsModifiedSCEDefaultToleranceData1 = new Dictionary<string, bool>();
            toleranceModifies.IsModifiedSCEDefaultToleranceData2 = new Dictionary<string, bool>();

            List<ToleranceTable700d> defaultToleranceDataSCIList1;
            List<ToleranceTable700d> defaultToleranceDataSCIList2;
            // The SCI record's own colour space, equation and index choose the row labels for its
            // tables, even though the record-level ColorSpace, Equation and ColorIndex above come
            // from the SCE read.
            this.ConvertDefaultToleranceData(defaultToleranceDataSCI, out defaultToleranceDataSCIList1, out defaultToleranceDataSCIList2, toleranceModifies.IsModifiedSCIDefaultToleranceData1, toleranceModifies.IsModifiedSCIDefaultToleranceData2);

            List<ToleranceTable700d> defaultToleranceDataSCEList1;
            List<ToleranceTable700d> defaultToleranceDataSCEList2;
            // The SCE tables are built the same way, using the labels chosen by the SCE record.
            this.ConvertDefaultToleranceData(defaultToleranceDataSCE, out defaultToleranceDataSCEList1, out defaultToleranceDataSCEList2, toleranceModifies.IsModifiedSCEDefaultToleranceData1, toleranceModifies.IsModifiedSCEDefaultToleranceData2);

            // The four tables are attached after construction. SetSCIDefaultTolerance and
            // SetSCEDefaultTolerance read them back by position.
            defaultToleranceData.SCIDefaultToleranceData1 = defaultToleranceDataSCIList1;
            defaultToleranceData.SCIDefaultToleranceData2 = defaultToleranceDataSCIList2;
            defaultToleranceData.SCEDefaultToleranceData1 = defaultToleranceDataSCEList1;
            defaultToleranceData.SCEDefaultToleranceData2 = defaultToleranceDataSCEList2;

            // The dictionary key comes from the area the instrument reported, not from the loop
            // index. A duplicate area from the instrument makes Add throw.
            this._instSettingsData.DefaultToleranceDataDictionary.Add(this.IDResourceConverter.DefaultAreaTableCM700d[defaultToleranceDataSCI.DefaultArea], defaultToleranceData);

            // Uses the same key as the data Add above, which keeps the pairing that
            // SetDefaultToleranceSettings looks up. A duplicate key throws here too, after the
            // data entry has already been added.
            this._instSettingsData.Modifies.IsModifiedDefaultToleranceDataDictionary.Add(this.IDResourceConverter.DefaultAreaTableCM700d[defaultToleranceDataSCI.DefaultArea], toleranceModifies);
        }

        /// <summary>
        /// Builds the two five-row tables, one per illuminant, in the fixed order A, B, C, ΔE,
        /// index. SetSCIDefaultTolerance and SetSCEDefaultTolerance read the rows back by these
        /// positions 0 to 4.
        /// </summary>
        private void ConvertDefaultToleranceData(CM700dDefaultToleranceData data, out List<ToleranceTable700d> defaultTolerance1, out List<ToleranceTable700d> defaultTolerance2, IDictionary<string, bool> isModified1, IDictionary<string, bool> isModified2)
        {
            // The colour-space label array must have at least three entries, one for each of the
            // A, B and C rows.
            string[] colorSpaceList = CM700dInstSettingsData.ToleranceColorSpaceLabel[this.IDResourceConverter.DefaultToleranceColorSpaceTableCM700d[data.ColorSpace]];
            // The equation label depends on both the colour space and the equation, because of the
            // LabH case handled in GetEquationItem.
            string equationItem = this.GetEquationItem(this.IDResourceConverter.DefaultToleranceColorSpaceTableCM700d[data.ColorSpace], this.IDResourceConverter.DefaultToleranceEquationTableCM700d[data.Equation]);
            // A target index missing from ToleranceColorIndexLabel throws KeyNotFoundException,
            // which LoadDefaultToleranceSettings turns into ID_ERROR_CONNECT.
            string colorIndexItem = CM700dInstSettingsData.ToleranceColorIndexLabel[this.IDResourceConverter.DefaultToleranceTargetIndexTableCM700d[data.TargetIndex]];

            // In the ΔE row (position 3) the instrument supplies only an upper value and flag. The
            // lower limit is fixed at minus DefaultToleranceValue and marked inactive.
            defaultTolerance1 = new List<ToleranceTable700d>()
            {
                this.CreateDefaultToleranceData(colorSpaceList[0], data.Illum1PosDeltaAValue, data.Illum1NegDeltaAValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1PosDeltaAUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1NegDeltaAUsePresence], ref isModified1),
                this.CreateDefaultToleranceData(colorSpaceList[1], data.Illum1PosDeltaBValue, data.Illum1NegDeltaBValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1PosDeltaBUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1NegDeltaBUsePresence], ref isModified1),
                this.CreateDefaultToleranceData(colorSpaceList[2], data.Illum1PosDeltaCValue, data.Illum1NegDeltaCValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1PosDeltaCUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1NegDeltaCUsePresence], ref isModified1),
                this.CreateDefaultToleranceData(equationItem, data.Illum1DeltaEValue, CM700dInstSettingsData.DefaultToleranceValue * -1, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1DeltaEUsePresence], false, ref isModified1),
                this.CreateDefaultToleranceData(colorIndexItem, data.Illum1PosDeltaIValue, data.Illum1NegDeltaIValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1PosDeltaIUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum1NegDeltaIUsePresence], ref isModified1)
            };

            // The second table uses the same five labels with the Illum2 fields. It has its own
            // flag map, so the same labels can appear in both tables without colliding.
            defaultTolerance2 = new List<ToleranceTable700d>()
            {
                this.CreateDefaultToleranceData(colorSpaceList[0], data.Illum2PosDeltaAValue, data.Illum2NegDeltaAValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2PosDeltaAUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2NegDeltaAUsePresence], ref isModified2),
                this.CreateDefaultToleranceData(colorSpaceList[1], data.Illum2PosDeltaBValue, data.Illum2NegDeltaBValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2PosDeltaBUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2NegDeltaBUsePresence], ref isModified2),
                this.CreateDefaultToleranceData(colorSpaceList[2], data.Illum2PosDeltaCValue, data.Illum2NegDeltaCValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2PosDeltaCUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2NegDeltaCUsePresence], ref isModified2),
                this.CreateDefaultToleranceData(equationItem, data.Illum2DeltaEValue, CM700dInstSettingsData.DefaultToleranceValue * -1, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2DeltaEUsePresence], false, ref isModified2),
                this.CreateDefaultToleranceData(colorIndexItem, data.Illum2PosDeltaIValue, data.Illum2NegDeltaIValue, this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2PosDeltaIUsePresence], this.IDResourceConverter.UsePresenceTableCM700d[data.Illum2NegDeltaIUsePresence], ref isModified2)
            };
        }

        /// <summary>
        /// Builds one row and records its label as unmodified. The ref on the map is not needed for
        /// Add, which changes the dictionary the caller already holds.
        /// </summary>
        private ToleranceTable700d CreateDefaultToleranceData(string itemCode, double upperLimit, double lowerLimit, bool isUpperActive, bool isLowerActive, ref IDictionary<string, bool> isModified)
        {
            ToleranceTable700d toleranceData = new ToleranceTable700d();
            toleranceData.ItemCode = itemCode;
            toleranceData.UpperLimit = upperLimit;
            toleranceData.LowerLimit = lowerLimit;
            toleranceData.IsUpperActive = isUpperActive;
            // The flags come from the UsePresence table. The ΔE row's lower flag is passed in as
            // false.
            toleranceData.IsLowerActive = isLowerActive;
            // Row labels are also the keys of the modification map. Two rows with the same label,
            // for example the same colour-space and equation label, make Add throw.
            isModified.Add(itemCode, false);

            // The row is returned for the caller's list initialiser. Its position in that list
            // decides which instrument fields it is written back to.
            return toleranceData;
        }

        /// <summary>
        /// Maps the pair to a row label through ToleranceEquationLabel. Only LabH with Eab is
        /// redirected, and every other pair uses the equation's own label.
        /// </summary>
        private string GetEquationItem(string colorSpace, string equation)
        {
            // In the LabH colour space the Eab equation is shown under the EHUN label, not the Eab
            // label.
            if (colorSpace == "ID_COLORSPACE_LABH" && equation == "ID_EQUATION_EAB")
            {
                // For example, colour space ID_COLORSPACE_LABH with equation ID_EQUATION_EAB
                // returns the label stored under ID_EQUATION_EHUN.
                return CM700dInstSettingsData.ToleranceEquationLabel["ID_EQUATION_EHUN"];
            }

            // An equation key missing from ToleranceEquationLabel throws KeyNotFoundException.
            return CM700dInstSettingsData.ToleranceEquationLabel[equation];
        }

        /// <summary>
        /// Fills one area with built-in defaults when the instrument has no data for it. The
        /// defaults are SCI spin mode, normal limit kind, HunterLab, DE, no colour index,
        /// Parametric for every factor, and ±DefaultToleranceValue active on every row.
        /// </summary>
        private void InitializeDefaultToleranceList(int defaultArea)
        {
            // Every converter lookup here uses a fixed enum value, so the record does not depend
            // on any instrument data.
            DefaultToleranceData defaultToleranceData = new DefaultToleranceData()
            {
                DefaultArea = defaultArea,
                MeasCondMode = this.IDResourceConverter.DefaultToleranceMeasCondModeTableCM700d[(DefaultToleranceMeasCondModeEnum.DefaultToleranceMeasCondModeEnumSciSpin)],
                KindOfLimitValue = this.IDResourceConverter.KindofLimitValueTableCM700d[DefaultToleranceKindofLimitValueEnum.DefaultToleranceKindofLimitValueEnumNormal],
                SCIParametricCMCl = CM700dInstSettingsData.Parametric,
                SCIParametricCMCc = CM700dInstSettingsData.Parametric,
                SCIParametricE94l = CM700dInstSettingsData.Parametric,
                SCIParametricE94c = CM700dInstSettingsData.Parametric,
                SCIParametricE94h = CM700dInstSettingsData.Parametric,
                SCIParametricE00l = CM700dInstSettingsData.Parametric,
                SCIParametricE00c = CM700dInstSettingsData.Parametric,
                SCIParametricE00h = CM700dInstSettingsData.Parametric,
                SCEParametricCMCl = CM700dInstSettingsData.Parametric,
                SCEParametricCMCc = CM700dInstSettingsData.Parametric,
                SCEParametricE94l = CM700dInstSettingsData.Parametric,
                SCEParametricE94c = CM700dInstSettingsData.Parametric,
                SCEParametricE94h = CM700dInstSettingsData.Parametric,
                SCEParametricE00l = CM700dInstSettingsData.Parametric,
                SCEParametricE00c = CM700dInstSettingsData.Parametric,
                SCEParametricE00h = CM700dInstSettingsData.Parametric,
                ColorSpace = this.IDResourceConverter.DefaultToleranceColorSpaceTableCM700d[DefaultToleranceColorSpaceEnum.DefaultToleranceColorSpaceEnumHunterLab],
                Equation = this.IDResourceConverter.DefaultToleranceEquationTableCM700d[DefaultToleranceEquationEnum.DefaultToleranceEquationEnumDE],
                ColorIndex = this.IDResourceConverter.DefaultToleranceTargetIndexTableCM700d[DefaultToleranceTargetIndexEnum.DefaultToleranceTargetIndexEnumNoneColorIndex],
                IsNoData = true
            };

            // Fresh flag maps for this area, each filled with false entries by
            // CreateDefaultToleranceDataForDefaultValue.
            DefaultToleranceDataModifies toleranceModifies = new DefaultToleranceDataModifies();
            toleranceModifies.IsModifiedSCIDefaultToleranceData1 = new Dictionary<string, bool>();
            toleranceModifies.IsModifiedSCIDefaultToleranceData2 = new Dictionary<string, bool>();
            toleranceModifies.IsModifiedSCEDefaultToleranceData1 = new Dictionary<string, bool>();
            toleranceModifies.IsModifiedSCEDefaultToleranceData2 = new Dictionary<string, bool>();

            List<ToleranceTable700d> defaultToleranceDataSCIList1;
            List<ToleranceTable700d> defaultToleranceDataSCIList2;
            // SCI and SCE get identical default tables, because InitializeDefaultToleranceData
            // takes no mode argument.
            this.InitializeDefaultToleranceData(out defaultToleranceDataSCIList1, out defaultToleranceDataSCIList2, toleranceModifies.IsModifiedSCIDefaultToleranceData1, toleranceModifies.IsModifiedSCIDefaultToleranceData2);

            List<ToleranceTable700d> defaultToleranceDataSCEList1;
            List<ToleranceTable700d> defaultToleranceDataSCEList2;
            this.InitializeDefaultToleranceData(out defaultToleranceDataSCEList1, out defaultToleranceDataSCEList2, toleranceModifies.IsModifiedSCEDefaultToleranceData1, toleranceModifies.IsModifiedSCEDefaultToleranceData2);

            defaultToleranceData.SCIDefaultToleranceData1 = defaultToleranceDataSCIList1;
            defaultToleranceData.SCIDefaultToleranceData2 = defaultToleranceDataSCIList2;
            defaultToleranceData.SCEDefaultToleranceData1 = defaultToleranceDataSCEList1;
            defaultToleranceData.SCEDefaultToleranceData2 = defaultToleranceDataSCEList2;

            // Here the key comes from the loop index, cast to DefaultToleranceDefaultAreaEnum,
            // because there is no instrument record to read it from.
            this._instSettingsData.DefaultToleranceDataDictionary.Add(this.IDResourceConverter.DefaultAreaTableCM700d[(DefaultToleranceDefaultAreaEnum)defaultArea], defaultToleranceData);

            // The modification record uses the same cast key as the data entry, so
            // SetDefaultToleranceSettings can find it.
            this._instSettingsData.Modifies.IsModifiedDefaultToleranceDataDictionary.Add(this.IDResourceConverter.DefaultAreaTableCM700d[(DefaultToleranceDefaultAreaEnum)defaultArea], toleranceModifies);
        }

        /// <summary>
        /// Builds the same five-row layout as ConvertDefaultToleranceData (A, B, C, ΔE, index),
        /// with labels taken from the fixed HunterLab, DE and no-index choices.
        /// </summary>
        private void InitializeDefaultToleranceData(out List<ToleranceTable700d> defaultTolerance1, out List<ToleranceTable700d> defaultTolerance2, IDictionary<string, bool> isModified1, IDictionary<string, bool> isModified2)
        {
            string[] colorSpaceList = CM700dInstSettingsData.ToleranceColorSpaceLabel[this.IDResourceConverter.DefaultToleranceColorSpaceTableCM700d[DefaultToleranceColorSpaceEnum.DefaultToleranceColorSpaceEnumHunterLab]];
            // The label is looked up directly rather than through GetEquationItem, so the LabH
            // redirection does not apply to defaults.
            string equationItem = CM700dInstSettingsData.ToleranceEquationLabel[this.IDResourceConverter.DefaultToleranceEquationTableCM700d[DefaultToleranceEquationEnum.DefaultToleranceEquationEnumDE]];
            string colorIndexItem = CM700dInstSettingsData.ToleranceColorIndexLabel[this.IDResourceConverter.DefaultToleranceTargetIndexTableCM700d[DefaultToleranceTargetIndexEnum.DefaultToleranceTargetIndexEnumNoneColorIndex]];

            // Unlike the loaded tables, the default ΔE row gets an active lower limit, because
            // every default row is built by the same helper.
            defaultTolerance1 = new List<ToleranceTable700d>()
            {
                this.CreateDefaultToleranceDataForDefaultValue(colorSpaceList[0], ref isModified1),
                this.CreateDefaultToleranceDataForDefaultValue(colorSpaceList[1], ref isModified1),
                this.CreateDefaultToleranceDataForDefaultValue(colorSpaceList[2], ref isModified1),
                this.CreateDefaultToleranceDataForDefaultValue(equationItem, ref isModified1),
                this.CreateDefaultToleranceDataForDefaultValue(colorIndexItem, ref isModified1)
            };

            // The second table repeats the five labels with its own flag map.
            defaultTolerance2 = new List<ToleranceTable700d>()
            {
                this.CreateDefaultToleranceDataForDefaultValue(colorSpaceList[0], ref isModified2),
                this.CreateDefaultToleranceDataForDefaultValue(colorSpaceList[1], ref isModified2),
                this.CreateDefaultToleranceDataForDefaultValue(colorSpaceList[2], ref isModified2),
                this.CreateDefaultToleranceDataForDefaultValue(equationItem, ref isModified2),
                this.CreateDefaultToleranceDataForDefaultValue(colorIndexItem, ref isModified2)
            };
        }

        /// <summary>
        /// Create Default tolerance List.
        /// </summary>
        /// <param name="itemCode">Item code.</param>
        /// <param name="isModified">Input whether or not modified</param>
        private ToleranceTable700d CreateDefaultToleranceDataForDefaultValue(string itemCode, ref IDictionary<string, bool> isModified)
        {
            // Every default row is symmetric, with upper limit DefaultToleranceValue and lower
            // limit its negation, and both limits active.
            ToleranceTable700d toleranceData = new ToleranceTable700d();
            toleranceData.ItemCode = itemCode;
            toleranceData.UpperLimit = CM700dInstSettingsData.DefaultToleranceValue;
            toleranceData.LowerLimit = CM700dInstSettingsData.DefaultToleranceValue * -1;
            toleranceData.IsUpperActive = true;
            toleranceData.IsLowerActive = true;
            // As in CreateDefaultToleranceData, a repeated label in one table makes Add throw.
            isModified.Add(itemCode, false);

            return toleranceData;
        }

        /// <summary>
        /// Fills the choice lists shown for each setting. Entries appear in the order added here.
        /// </summary>
        private void CreateComboBoxItemTableData()
        {
            // Each choice list holds the converter's strings for a fixed set of enum values. A
            // value missing from a converter table throws KeyNotFoundException and leaves the
            // later lists partly filled.
            this.DateFormatTable.Add(this.IDResourceConverter.DateFormatTableCM700d[CM700dConst.CM700dDateFormatEnum.CM700dDateFormatEnumMDY]);
            this.DateFormatTable.Add(this.IDResourceConverter.DateFormatTableCM700d[CM700dConst.CM700dDateFormatEnum.CM700dDateFormatEnumMonYD]);

            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumEnglish]);
            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumJapanese]);
            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumGerman]);
            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumFrench]);
            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumSpanish]);
            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumItalian]);
            this.LanguageTable.Add(this.IDResourceConverter.LanguageTableCM700d[CM700dConst.CM700dLanguageEnum.CM700dLanguageEnumChinese]);

            // Three measurement modes are offered: SCI spin, SCI spex and SCE.
            this.SCIETable.Add(this.IDResourceConverter.ScieTableCM700d[EnvironmentCondition_MeasCondModeEnum.EnvironmentCondition_MeasCondModeEnumSciSpin]);
            this.SCIETable.Add(this.IDResourceConverter.ScieTableCM700d[EnvironmentCondition_MeasCondModeEnum.EnvironmentCondition_MeasCondModeEnumSciSpex]);
            this.SCIETable.Add(this.IDResourceConverter.ScieTableCM700d[EnvironmentCondition_MeasCondModeEnum.EnvironmentCondition_MeasCondModeEnumSce]);

            this.ObserverTable.Add(this.IDResourceConverter.ObserverTableCM700d[EnvironmentCondition_ObserverEnum.EnvironmentCondition_ObserverEnum2Deg]);
            this.ObserverTable.Add(this.IDResourceConverter.ObserverTableCM700d[EnvironmentCondition_ObserverEnum.EnvironmentCondition_ObserverEnum10Deg]);

            // The first illuminant offers eleven choices, from A through ClearC.
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumA]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumC]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD50]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD55]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD65]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD75]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumF2]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumF7]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumF11]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumClearA]);
            this.Illuminant1Table.Add(this.IDResourceConverter.Illuminant1TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumClearC]);

            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumA]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumC]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD50]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD55]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD65]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumD75]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumF2]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumF7]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumF11]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumClearA]);
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumClearC]);
            // Only the second illuminant offers None.
            this.Illuminant2Table.Add(this.IDResourceConverter.Illuminant2TableCM700d[EnvironmentCondition_IlluminantEnum.EnvironmentCondition_IlluminantEnumNone]);

            // Six colour spaces are offered, in enum order from XYZ to XyY.
            this.ColorSpaceTable.Add(this.IDResourceConverter.ColorSpaceTableCM700d[EnvironmentCondition_ColorSpaceEnum.EnvironmentCondition_ColorSpaceEnumXYZ]);
            this.ColorSpaceTable.Add(this.IDResourceConverter.ColorSpaceTableCM700d[EnvironmentCondition_ColorSpaceEnum.EnvironmentCondition_ColorSpaceEnumLab]);
            this.ColorSpaceTable.Add(this.IDResourceConverter.ColorSpaceTableCM700d[EnvironmentCondition_ColorSpaceEnum.EnvironmentCondition_ColorSpaceEnumLabH]);
            this.ColorSpaceTable.Add(this.IDResourceConverter.ColorSpaceTableCM700d[EnvironmentCondition_ColorSpaceEnum.EnvironmentCondition_ColorSpaceEnumLuv]);
            this.ColorSpaceTable.Add(this.IDResourceConverter.ColorSpaceTableCM700d[EnvironmentCondition_ColorSpaceEnum.EnvironmentCondition_ColorSpaceEnumLCh]);
            this.ColorSpaceTable.Add(this.IDResourceConverter.ColorSpaceTableCM700d[EnvironmentCondition_ColorSpaceEnum.EnvironmentCondition_ColorSpaceEnumXyY]);

            // Four equations are offered. The LabH-with-Eab relabelling affects only tolerance row
            // labels and not this list.
            this.EquationTable.Add(this.IDResourceConverter.EquationTableCM700d[EnvironmentCondition_DispCondEquationEnum.EnvironmentCondition_DispCondEquationEnumDE]);
            this.EquationTable.Add(this.IDResourceConverter.EquationTableCM700d[EnvironmentCondition_DispCondEquationEnum.EnvironmentCondition_DispCondEquationEnumDEcmc]);
            this.EquationTable.Add(this.IDResourceConverter.EquationTableCM700d[EnvironmentCondition_DispCondEquationEnum.EnvironmentCondition_DispCondEquationEnumDE94]);
            this.EquationTable.Add(this.IDResourceConverter.EquationTableCM700d[EnvironmentCondition_DispCondEquationEnum.EnvironmentCondition_DispCondEquationEnumDE00]);

            // Seven colour-index choices are offered, with no colour index first.
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumNoColorIndex]);
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumWhiteness]);
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumYellowness]);
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumTintIsD]);
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumTintIsE]);
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumTintAis]);
            this.ColorIndexTable.Add(this.IDResourceConverter.ColorIndexTableCM700d[EnvironmentCondition_DispCondColorIndexEnum.EnvironmentCondition_DispCondColorIndexEnumTintTis]);

            // Only LAV and SAV are listed. The MAV area used by CM700du has no entry here.
            this.CalibPlateMeasAreaTable.Add(this.IDResourceConverter.CalibPlateMeasAreaTableCM700d[CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV]);
            this.CalibPlateMeasAreaTable.Add(this.IDResourceConverter.CalibPlateMeasAreaTableCM700d[CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumSAV]);
        }

        /// <summary>
        /// Splits the instrument's display-type number into the eight display booleans on the
        /// condition data.
        /// </summary>
        private void ConvertDisplayTypeIDForGet(int dispCondType, CM700dConditionData conditionData)
        {
            // Each boolean is tested on its own, so any combination of the eight flags can be set
            // together.
            conditionData.IsDisplayAbs = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAbs);
            conditionData.IsDisplayDif = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeDif);
            conditionData.IsDisplayAbsDif = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAbsDif);
            conditionData.IsDisplayPassFail = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypePF);
            conditionData.IsDisplaySpecGraph = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeSpecGraph);
            conditionData.IsDisplayDifGraph = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeDifGraph);
            conditionData.IsDisplayPseudoColor = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypePseudoColor);
            conditionData.IsDisplayAssessments = this.IsDispCondTypeFlagOn(dispCondType, EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAssessments);
        }

        /// <summary>
        /// Builds the instrument's display-type number from the eight display booleans. It is the
        /// inverse of ConvertDisplayTypeIDForGet.
        /// </summary>
        private int ConvertDisplayTypeIDForSet(CM700dConditionData conditionData)
        {
            // Flags are summed, not OR-ed. Each flag adds its value once, so each decimal digit
            // stays 0 or 1, which IsDispCondTypeFlagOn then reads back.
            int dispCondType = 0;
            // Each flag adds its value at most once. For a flag worth 10 and another worth 1000,
            // setting both gives 1010, and the reverse read finds a 1 in each of those digits.
            if (conditionData.IsDisplayAbs)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAbs;
            }

            if (conditionData.IsDisplayDif)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeDif;
            }

            if (conditionData.IsDisplayAbsDif)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAbsDif;
            }

            if (conditionData.IsDisplayPassFail)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypePF;
            }

            if (conditionData.IsDisplaySpecGraph)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeSpecGraph;
            }

            if (conditionData.IsDisplayDifGraph)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeDifGraph;
            }

            if (conditionData.IsDisplayPseudoColor)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypePseudoColor;
            }

            if (conditionData.IsDisplayAssessments)
            {
                dispCondType += (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAssessments;
            }

            // Zero means no display flag is set. IsDispCondTypeFlagOn then returns false for every
            // flag.
            return dispCondType;
        }

        private bool IsDispCondTypeFlagOn(int dispCondType, EnvironmentCondition_DispCondType enumDispCondType)
        {
            // Each display flag is read as one decimal digit: (value / flag) % 10 must equal 1.
            // For example, with a flag value of 100 and dispCondType 10110, 10110 / 100 = 101 and
            // 101 % 10 = 1, so the flag is on. This only round-trips with
            // ConvertDisplayTypeIDForSet while every flag value is a distinct power of ten.
            if (((dispCondType / (int)enumDispCondType) % 10) != 1)
            {
                // Any digit other than 1, including a 0 or a 2 left by a combined sum, counts as
                // off.
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Apply the settings of standalone configuration.
        /// </summary>
        public void ApplyStandaloneConfigSettings()
        {
            // Writes happen in this order. If one throws, the settings written before it stay on
            // the instrument and the later ones are not sent.
            this.SetSystemSettings();

            this.SetMeasureConditionSettings();

            this.SetDefaultToleranceSettings();
        }

        /// <summary>
        /// ToList enumerates the whole result inside the try, so errors raised while the samples
        /// are read, not only when the call starts, are caught and logged.
        /// </summary>
        public List<Sample> GetAllSampleData()
        {
            try
            {
                // Failures are logged in full and surfaced only as the ID_ERROR_OUTPUT_MESSAGE
                // key.
                return this._sensor.ReadSamples().ToList();
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to the log. The caller
                // sees only the key below.
                TheLogger.Error(ex.ToString());
                throw new Exception("ID_ERROR_OUTPUT_MESSAGE");
            }
        }

        /// <summary>
        /// Works like GetAllSampleData, but reads the target records.
        /// </summary>
        public List<Target> GetAllTargetData()
        {
            try
            {
                // ToList again forces the full read inside the try, so a failure partway through
                // is reported as ID_ERROR_OUTPUT_MESSAGE.
                return this._sensor.ReadTargets().ToList();
            }
            catch(Exception ex)
            {
                TheLogger.Error(ex.ToString());
                throw new Exception("ID_ERROR_OUTPUT_MESSAGE");
            }
        }

        /// <summary>
        /// Each of these five steps checks its own flag, so any subset of the system settings may
        /// be sent.
        /// </summary>
        private void SetSystemSettings()
        {
            this.SetDateFormat();
            this.SetDateAndTime();
            this.SetLanguage();
            this.SetLowPower();
            this.SetOverWriteMessage();
        }

        private void SetDateFormat()
        {
            // Each system setting is written only when its modification flag is set, so unchanged
            // values cause no device traffic.
            if (this.InstSettingsData.Modifies.IsModifiedDateFormat)
            {
                // The string stored in DateFormat is mapped back through DateFormatIDTableCM700d.
                // A string not in that table throws KeyNotFoundException before anything is sent.
                this._sensor.SetDateFormat(this.IDResourceConverter.DateFormatIDTableCM700d[this.InstSettingsData.DateFormat]);
            }
        }

        private void SetDateAndTime()
        {
            // The time is not read from the edited settings. When IsApplyPCDate is set, the PC's
            // current local time is sent at apply time.
            if (this.InstSettingsData.IsApplyPCDate)
            {
                // DateTimeOffset.Now carries the PC's local UTC offset, so the instrument receives
                // local time along with that offset.
                this._sensor.SetDateAndTime(DateTimeOffset.Now);
            }
        }

        private void SetLanguage()
        {
            if (this.InstSettingsData.Modifies.IsModifiedLanguage)
            {
                // The language string is mapped back to the instrument enum through
                // LanguageIDTableCM700d, the reverse of the table used on load.
                this._sensor.SetLanguage(this.IDResourceConverter.LanguageIDTableCM700d[this.InstSettingsData.Language]);
            }
        }

        private void SetLowPower()
        {
            if (this.InstSettingsData.Modifies.IsModifiedLowPowerMin)
            {
                // The minute value is sent unchanged, just as it was read.
                this._sensor.SetLowPowerAttribute(this.InstSettingsData.LowPowerMin);
            }
        }

        /// <summary>
        /// Reads the last calibration date and period length from the instrument. Returns the last
        /// date plus the period in months, or null when the stored date is invalid.
        /// </summary>
        private DateTime? GetNextAnnualCalDate()
        {
            // The call fills all five out values. Only the period length and the three date parts
            // are used here.
            bool isManualCalEnabled;
            int periodLength;
            int lastYear, lastMonth, lastDay;
            // The values come from the instrument. A year, month or day of zero is possible, and
            // the try below handles it.
            this._sensor.GetPeriodicCalibrationInfo(out isManualCalEnabled, out periodLength, out lastYear, out lastMonth, out lastDay);

            DateTime lastCalibrationDate;
            try
            {
                // An impossible stored date, such as month 0 or day 31 in a 30-day month, makes
                // the constructor throw. The next calibration date is then reported as null, not
                // as an error.
                lastCalibrationDate = new DateTime(lastYear, lastMonth, lastDay);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Returning null here makes LoadCalibrationInfo store a null PeriodicalCalDate,
                // and the load continues.
                return null;
            }

            // AddMonths clamps to the last valid day. For example, a last calibration on Jan 31
            // with a 1-month period gives Feb 28, or Feb 29 in a leap year.
            return lastCalibrationDate.AddMonths(periodLength);
        }

        private void SetOverWriteMessage()
        {
            if (this.InstSettingsData.Modifies.IsModifiedIsTargetDataOptionOn)
            {
                // The bool is mapped back to the instrument's on/off enum through
                // OnOffAttributeIDTableCM700d.
                this._sensor.SetOverwriteMessageAttribute(this.IDResourceConverter.OnOffAttributeIDTableCM700d[this.InstSettingsData.IsTargetDataOptionOn]);
            }
        }

        private void SetMeasureConditionSettings()
        {
            // Walks every loaded condition. Conditions without changes are skipped by the check
            // below and cost no device traffic.
            foreach (KeyValuePair<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData> key in this.InstSettingsData.CM700dConditionDataDictionary)
            {
                CM700dConditionDataModifies conditoinDataModifies;

                // Every condition key is expected to have a modification record, which
                // LoadMeasurementSettings creates alongside it.
                if (!this.InstSettingsData.Modifies.IsModifiedCM700dConditionDataDictionary.TryGetValue(key.Key, out conditoinDataModifies))
                {
                    // If the assert lets execution continue, conditoinDataModifies is null and
                    // IsConditionDataModifies then fails when it reads the first flag.
                    HathorAssert.Assert2(false, "Modified Data Get Error");
                }

                // The whole condition is written when any one field changed. Unchanged fields are
                // sent with their loaded values.
                if (this.IsConditionDataModifies(conditoinDataModifies))
                {
                    // Rebuilds the display-type number from all eight booleans, using the sum
                    // encoding described in ConvertDisplayTypeIDForSet.
                    int dispCondType = this.ConvertDisplayTypeIDForSet(key.Value);
                    // Every string field is mapped back through the ID tables that mirror the
                    // tables used in LoadMeasurementSettings. The condition number comes from the
                    // dictionary key.
                    CM700dEnvironmentConditionData condition = new CM700dEnvironmentConditionData(
                        this.IDResourceConverter.ConditionKeyIDTableCM700d[key.Key],
                        this.IDResourceConverter.ScieIDTableCM700d[key.Value.Mode],
                        key.Value.MeasWaitTime,
                        key.Value.MeasAutoAveTimes,
                        key.Value.MeasManualAveTimes,
                        this.IDResourceConverter.ObserverIDTableCM700d[key.Value.Observer],
                        this.IDResourceConverter.Illuminant1IDTableCM700d[key.Value.Illuminant1],
                        this.IDResourceConverter.Illuminant2IDTableCM700d[key.Value.Illuminant2],
                        dispCondType,
                        this.IDResourceConverter.ColorSpaceIDTableCM700d[key.Value.ColorSpace],
                        this.IDResourceConverter.EquationIDTableCM700d[key.Value.Equation],
                        this.IDResourceConverter.ColorIndexIDTableCM700d[key.Value.DispCondColorIndex]);

                    // One write per changed condition. A failure here leaves earlier conditions
                    // written and skips the default-tolerance step.
                    this._sensor.SetEnvironmentCondition(condition);
                }
            }
        }

        /// <summary>
        /// Returns true on the first set flag among the eighteen condition fields, and false only
        /// when none is set.
        /// </summary>
        private bool IsConditionDataModifies(CM700dConditionDataModifies modifies)
        {
            if (modifies.IsModifiedMode)
            {
                return true;
            }

            if (modifies.IsModifiedMeasWaitTime)
            {
                return true;
            }

            if (modifies.IsModifiedMeasAutoAveTimes)
            {
                return true;
            }

            if (modifies.IsModifiedMeasManualAveTimes)
            {
                return true;
            }

            if (modifies.IsModifiedObserver)
            {
                return true;
            }

            if (modifies.IsModifiedIlluminant1)
            {
                return true;
            }

            if (modifies.IsModifiedIlluminant2)
            {
                return true;
            }

            if (modifies.IsModifiedColorSpace)
            {
                return true;
            }

            if (modifies.IsModifiedEquation)
            {
                return true;
            }

            if (modifies.IsModifiedDispCondColorIndex)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayAbs)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayDif)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayAbsDif)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayPassFail)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplaySpecGraph)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayDifGraph)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayPseudoColor)
            {
                return true;
            }

            if (modifies.IsModifiedIsDisplayAssessments)
            {
                return true;
            }

            return false;
        }

        private void SetDefaultToleranceSettings()
        {
            // The SCI and SCE writes are decided separately for each area. Areas filled with
            // defaults are handled like the others and are written only if flagged.
            foreach (KeyValuePair<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData> defaultToleranceData in this.InstSettingsData.DefaultToleranceDataDictionary)
            {
                DefaultToleranceDataModifies defaultToleranceModifies;

                if (!this.InstSettingsData.Modifies.IsModifiedDefaultToleranceDataDictionary.TryGetValue(defaultToleranceData.Key, out defaultToleranceModifies))
                {
                    // As in SetMeasureConditionSettings, a missing record leaves
                    // defaultToleranceModifies null for the checks that follow.
                    HathorAssert.Assert2(false, "Modified Data Get Error");
                }

                // Maps the settings key back to the instrument's area ID for the write.
                DefaultToleranceDefaultAreaEnum defaultArea = this.IDResourceConverter.DefaultAreaIDTableCM700d[defaultToleranceData.Key];

                // SCI and SCE are written as separate records, each only when its own part
                // changed.
                this.SetSCIDefaultTolerance(defaultArea, defaultToleranceData.Value, defaultToleranceModifies);

                this.SetSCEDefaultTolerance(defaultArea, defaultToleranceData.Value, defaultToleranceModifies);
            }
        }

        /// <summary>
        /// The record is sent only when the shared fields, the SCI parametric factors or any SCI
        /// row flag changed.
        /// </summary>
        private void SetSCIDefaultTolerance(DefaultToleranceDefaultAreaEnum defaultArea, DefaultToleranceData toleranceData, DefaultToleranceDataModifies modified)
        {
            // Rebuilds the full SCI record from the row positions A, B, C, ΔE, index in both
            // illuminant tables and writes it in one call.
            if (this.IsModifiedSCIDefaultTolerance(modified))
            {
                CM700dDefaultToleranceData data;

                double illum1PosDeltaAValue;
                double illum1NegDeltaAValue;
                bool illum1PosDeltaAUsePresence;
                bool illum1NegDeltaAUsePresence;
                // Row 0 of each table is the A row. Its upper value becomes the Pos field and its
                // lower value the Neg field.
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData1[0], out illum1PosDeltaAValue, out illum1NegDeltaAValue, out illum1PosDeltaAUsePresence, out illum1NegDeltaAUsePresence);

                double illum1PosDeltaBValue;
                double illum1NegDeltaBValue;
                bool illum1PosDeltaBUsePresence;
                bool illum1NegDeltaBUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData1[1], out illum1PosDeltaBValue, out illum1NegDeltaBValue, out illum1PosDeltaBUsePresence, out illum1NegDeltaBUsePresence);

                double illum1PosDeltaCValue;
                double illum1NegDeltaCValue;
                bool illum1PosDeltaCUsePresence;
                bool illum1NegDeltaCUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData1[2], out illum1PosDeltaCValue, out illum1NegDeltaCValue, out illum1PosDeltaCUsePresence, out illum1NegDeltaCUsePresence);

                double illum1DeltaEValue;
                double dummy;
                bool illum1DeltaEUsePresence;
                bool dummy1;
                // ΔE has no lower limit on the instrument, so the lower value and its flag are
                // discarded.
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData1[3], out illum1DeltaEValue, out dummy, out illum1DeltaEUsePresence, out dummy1);

                double illum1PosDeltaIValue;
                double illum1NegDeltaIValue;
                bool illum1PosDeltaIUsePresence;
                bool illum1NegDeltaIUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData1[4], out illum1PosDeltaIValue, out illum1NegDeltaIValue, out illum1PosDeltaIUsePresence, out illum1NegDeltaIUsePresence);

                double illum2PosDeltaAValue;
                double illum2NegDeltaAValue;
                bool illum2PosDeltaAUsePresence;
                bool illum2NegDeltaAUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData2[0], out illum2PosDeltaAValue, out illum2NegDeltaAValue, out illum2PosDeltaAUsePresence, out illum2NegDeltaAUsePresence);

                double illum2PosDeltaBValue;
                double illum2NegDeltaBValue;
                bool illum2PosDeltaBUsePresence;
                bool illum2NegDeltaBUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData2[1], out illum2PosDeltaBValue, out illum2NegDeltaBValue, out illum2PosDeltaBUsePresence, out illum2NegDeltaBUsePresence);

                double illum2PosDeltaCValue;
                double illum2NegDeltaCValue;
                bool illum2PosDeltaCUsePresence;
                bool illum2NegDeltaCUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData2[2], out illum2PosDeltaCValue, out illum2NegDeltaCValue, out illum2PosDeltaCUsePresence, out illum2NegDeltaCUsePresence);

                double illum2DeltaEValue;
                bool illum2DeltaEUsePresence;
                // The same discard variables are reused for the second table's ΔE row, since its
                // lower limit is never sent either.
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData2[3], out illum2DeltaEValue, out dummy, out illum2DeltaEUsePresence, out dummy1);

                double illum2PosDeltaIValue;
                double illum2NegDeltaIValue;
                bool illum2PosDeltaIUsePresence;
                bool illum2NegDeltaIUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCIDefaultToleranceData2[4], out illum2PosDeltaIValue, out illum2NegDeltaIValue, out illum2PosDeltaIUsePresence, out illum2NegDeltaIUsePresence);

                // MeasCondMode is fixed to SCI spin whatever value the stored record holds. The
                // limit kind, colour space, equation and index come from the shared record fields.
                data = new CM700dDefaultToleranceData()
                {
                    DefaultArea = defaultArea,
                    MeasCondMode = DefaultToleranceMeasCondModeEnum.DefaultToleranceMeasCondModeEnumSciSpin,
                    KindofLimitValue = this.IDResourceConverter.KindofLimitValueIDTableCM700d[toleranceData.KindOfLimitValue],
                    ParametricCMCl = toleranceData.SCIParametricCMCl,
                    ParametricCMCc = toleranceData.SCIParametricCMCc,
                    ParametricE94l = toleranceData.SCIParametricE94l,
                    ParametricE94c = toleranceData.SCIParametricE94c,
                    ParametricE94h = toleranceData.SCIParametricE94h,
                    ParametricE00l = toleranceData.SCIParametricE00l,
                    ParametricE00c = toleranceData.SCIParametricE00c,
                    ParametricE00h = toleranceData.SCIParametricE00h,
                    ColorSpace = this.IDResourceConverter.DefaultToleranceColorSpaceIDTableCM700d[toleranceData.ColorSpace],
                    Equation = this.IDResourceConverter.DefaultToleranceEquationIDTableCM700d[toleranceData.Equation],
                    TargetIndex = this.IDResourceConverter.DefaultToleranceTargetIndexIDTableCM700d[toleranceData.ColorIndex],
                    Illum1PosDeltaAValue = illum1PosDeltaAValue,
                    Illum1PosDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaAUsePresence],
                    Illum1NegDeltaAValue = illum1NegDeltaAValue,
                    Illum1NegDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaAUsePresence],
                    Illum1PosDeltaBValue = illum1PosDeltaBValue,
                    Illum1PosDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaBUsePresence],
                    Illum1NegDeltaBValue = illum1NegDeltaBValue,
                    Illum1NegDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaBUsePresence],
                    Illum1PosDeltaCValue = illum1PosDeltaCValue,
                    Illum1PosDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaCUsePresence],
                    Illum1NegDeltaCValue = illum1NegDeltaCValue,
                    Illum1NegDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaCUsePresence],
                    Illum1DeltaEValue = illum1DeltaEValue,
                    Illum1DeltaEUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1DeltaEUsePresence],
                    Illum1PosDeltaIValue = illum1PosDeltaIValue,
                    Illum1PosDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaIUsePresence],
                    Illum1NegDeltaIValue = illum1NegDeltaIValue,
                    Illum1NegDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaIUsePresence],
                    Illum2PosDeltaAValue = illum2PosDeltaAValue,
                    Illum2PosDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaAUsePresence],
                    Illum2NegDeltaAValue = illum2NegDeltaAValue,
                    Illum2NegDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaAUsePresence],
                    Illum2PosDeltaBValue = illum2PosDeltaBValue,
                    Illum2PosDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaBUsePresence],
                    Illum2NegDeltaBValue = illum2NegDeltaBValue,
                    Illum2NegDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaBUsePresence],
                    Illum2PosDeltaCValue = illum2PosDeltaCValue,
                    Illum2PosDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaCUsePresence],
                    Illum2NegDeltaCValue = illum2NegDeltaCValue,
                    Illum2NegDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaCUsePresence],
                    Illum2DeltaEValue = illum2DeltaEValue,
                    Illum2DeltaEUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2DeltaEUsePresence],
                    Illum2PosDeltaIValue = illum2PosDeltaIValue,
                    Illum2PosDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaIUsePresence],
                    Illum2NegDeltaIValue = illum2NegDeltaIValue,
                    Illum2NegDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaIUsePresence]
                };

                // One call writes both illuminant tables for this area in SCI mode.
                this._sensor.SetDefaultToleranceData(data);
            }
        }

        private void SetSCEDefaultTolerance(DefaultToleranceDefaultAreaEnum defaultArea, DefaultToleranceData toleranceData, DefaultToleranceDataModifies modified)
        {
            // Same as the SCI write, but taking the SCE tables and SCE parametric factors.
            if (this.IsModifiedSCEDefaultTolerance(modified))
            {
                // The steps match SetSCIDefaultTolerance, so changes to the row layout must be
                // made in both methods.
                CM700dDefaultToleranceData data;

                double illum1PosDeltaAValue;
                double illum1NegDeltaAValue;
                bool illum1PosDeltaAUsePresence;
                bool illum1NegDeltaAUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData1[0], out illum1PosDeltaAValue, out illum1NegDeltaAValue, out illum1PosDeltaAUsePresence, out illum1NegDeltaAUsePresence);

                double illum1PosDeltaBValue;
                double illum1NegDeltaBValue;
                bool illum1PosDeltaBUsePresence;
                bool illum1NegDeltaBUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData1[1], out illum1PosDeltaBValue, out illum1NegDeltaBValue, out illum1PosDeltaBUsePresence, out illum1NegDeltaBUsePresence);

                double illum1PosDeltaCValue;
                double illum1NegDeltaCValue;
                bool illum1PosDeltaCUsePresence;
                bool illum1NegDeltaCUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData1[2], out illum1PosDeltaCValue, out illum1NegDeltaCValue, out illum1PosDeltaCUsePresence, out illum1NegDeltaCUsePresence);

                double illum1DeltaEValue;
                double dummy;
                bool illum1DeltaEUsePresence;
                bool dummy1;
                // The ΔE lower value and flag are again discarded.
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData1[3], out illum1DeltaEValue, out dummy, out illum1DeltaEUsePresence, out dummy1);

                double illum1PosDeltaIValue;
                double illum1NegDeltaIValue;
                bool illum1PosDeltaIUsePresence;
                bool illum1NegDeltaIUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData1[4], out illum1PosDeltaIValue, out illum1NegDeltaIValue, out illum1PosDeltaIUsePresence, out illum1NegDeltaIUsePresence);

                double illum2PosDeltaAValue;
                double illum2NegDeltaAValue;
                bool illum2PosDeltaAUsePresence;
                bool illum2NegDeltaAUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData2[0], out illum2PosDeltaAValue, out illum2NegDeltaAValue, out illum2PosDeltaAUsePresence, out illum2NegDeltaAUsePresence);

                double illum2PosDeltaBValue;
                double illum2NegDeltaBValue;
                bool illum2PosDeltaBUsePresence;
                bool illum2NegDeltaBUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData2[1], out illum2PosDeltaBValue, out illum2NegDeltaBValue, out illum2PosDeltaBUsePresence, out illum2NegDeltaBUsePresence);

                double illum2PosDeltaCValue;
                double illum2NegDeltaCValue;
                bool illum2PosDeltaCUsePresence;
                bool illum2NegDeltaCUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData2[2], out illum2PosDeltaCValue, out illum2NegDeltaCValue, out illum2PosDeltaCUsePresence, out illum2NegDeltaCUsePresence);

                double illum2DeltaEValue;
                bool illum2DeltaEUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData2[3], out illum2DeltaEValue, out dummy, out illum2DeltaEUsePresence, out dummy1);

                double illum2PosDeltaIValue;
                double illum2NegDeltaIValue;
                bool illum2PosDeltaIUsePresence;
                bool illum2NegDeltaIUsePresence;
                this.DecomposeToleranceValue(toleranceData.SCEDefaultToleranceData2[4], out illum2PosDeltaIValue, out illum2NegDeltaIValue, out illum2PosDeltaIUsePresence, out illum2NegDeltaIUsePresence);

                // MeasCondMode is fixed to SCE here. The shared record fields are the same ones
                // the SCI write uses.
                data = new CM700dDefaultToleranceData()
                {
                    DefaultArea = defaultArea,
                    MeasCondMode = DefaultToleranceMeasCondModeEnum.DefaultToleranceMeasCondModeEnumSce,
                    KindofLimitValue = this.IDResourceConverter.KindofLimitValueIDTableCM700d[toleranceData.KindOfLimitValue],
                    ParametricCMCl = toleranceData.SCEParametricCMCl,
                    ParametricCMCc = toleranceData.SCEParametricCMCc,
                    ParametricE94l = toleranceData.SCEParametricE94l,
                    ParametricE94c = toleranceData.SCEParametricE94c,
                    ParametricE94h = toleranceData.SCEParametricE94h,
                    ParametricE00l = toleranceData.SCEParametricE00l,
                    ParametricE00c = toleranceData.SCEParametricE00c,
                    ParametricE00h = toleranceData.SCEParametricE00h,
                    ColorSpace = this.IDResourceConverter.DefaultToleranceColorSpaceIDTableCM700d[toleranceData.ColorSpace],
                    Equation = this.IDResourceConverter.DefaultToleranceEquationIDTableCM700d[toleranceData.Equation],
                    TargetIndex = this.IDResourceConverter.DefaultToleranceTargetIndexIDTableCM700d[toleranceData.ColorIndex],
                    Illum1PosDeltaAValue = illum1PosDeltaAValue,
                    Illum1PosDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaAUsePresence],
                    Illum1NegDeltaAValue = illum1NegDeltaAValue,
                    Illum1NegDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaAUsePresence],
                    Illum1PosDeltaBValue = illum1PosDeltaBValue,
                    Illum1PosDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaBUsePresence],
                    Illum1NegDeltaBValue = illum1NegDeltaBValue,
                    Illum1NegDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaBUsePresence],
                    Illum1PosDeltaCValue = illum1PosDeltaCValue,
                    Illum1PosDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaCUsePresence],
                    Illum1NegDeltaCValue = illum1NegDeltaCValue,
                    Illum1NegDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaCUsePresence],
                    Illum1DeltaEValue = illum1DeltaEValue,
                    Illum1DeltaEUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1DeltaEUsePresence],
                    Illum1PosDeltaIValue = illum1PosDeltaIValue,
                    Illum1PosDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1PosDeltaIUsePresence],
                    Illum1NegDeltaIValue = illum1NegDeltaIValue,
                    Illum1NegDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum1NegDeltaIUsePresence],
                    Illum2PosDeltaAValue = illum2PosDeltaAValue,
                    Illum2PosDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaAUsePresence],
                    Illum2NegDeltaAValue = illum2NegDeltaAValue,
                    Illum2NegDeltaAUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaAUsePresence],
                    Illum2PosDeltaBValue = illum2PosDeltaBValue,
                    Illum2PosDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaBUsePresence],
                    Illum2NegDeltaBValue = illum2NegDeltaBValue,
                    Illum2NegDeltaBUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaBUsePresence],
                    Illum2PosDeltaCValue = illum2PosDeltaCValue,
                    Illum2PosDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaCUsePresence],
                    Illum2NegDeltaCValue = illum2NegDeltaCValue,
                    Illum2NegDeltaCUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaCUsePresence],
                    Illum2DeltaEValue = illum2DeltaEValue,
                    Illum2DeltaEUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2DeltaEUsePresence],
                    Illum2PosDeltaIValue = illum2PosDeltaIValue,
                    Illum2PosDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2PosDeltaIUsePresence],
                    Illum2NegDeltaIValue = illum2NegDeltaIValue,
                    Illum2NegDeltaIUsePresence = this.IDResourceConverter.UsePresenceIDTableCM700d[illum2NegDeltaIUsePresence]
                };

                // The SCE record is a separate write, and it may fail after the SCI write has
                // already succeeded.
                this._sensor.SetDefaultToleranceData(data);
            }
        }

        /// <summary>
        /// Copies the four row fields into out variables. The caller decides which instrument
        /// fields they fill.
        /// </summary>
        private void DecomposeToleranceValue(ToleranceTable700d toleranceData, out double upperLimit, out double lowerLimit, out bool isUpperActive, out bool isLowerActice)
        {
            upperLimit = toleranceData.UpperLimit;
            lowerLimit = toleranceData.LowerLimit;
            isUpperActive = toleranceData.IsUpperActive;
            isLowerActice = toleranceData.IsLowerActive;
        }

        private bool IsModifiedSCIDefaultTolerance(DefaultToleranceDataModifies modifies)
        {
            // Colour space, equation and colour index are shared by SCI and SCE, so a change to
            // any of them triggers both writes.
            if (modifies.IsModifiedColorSpace)
            {
                return true;
            }

            if (modifies.IsModifiedEquation)
            {
                return true;
            }

            if (modifies.IsModifiedColorIndex)
            {
                return true;
            }

            // Only the SCI factors are checked here. A change to an SCE factor alone does not
            // trigger the SCI write.
            if (this.IsModifiedSCIParametric(modifies))
            {
                return true;
            }

            // Passes the area's SCI flag maps for both illuminant tables.
            if (this.IsModifiedTolerance(modifies.IsModifiedSCIDefaultToleranceData1, modifies.IsModifiedSCIDefaultToleranceData2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors IsModifiedSCIDefaultTolerance, but checks the SCE factors and SCE flag maps.
        /// </summary>
        private bool IsModifiedSCEDefaultTolerance(DefaultToleranceDataModifies modifies)
        {
            if (modifies.IsModifiedColorSpace)
            {
                return true;
            }

            if (modifies.IsModifiedEquation)
            {
                return true;
            }

            if (modifies.IsModifiedColorIndex)
            {
                return true;
            }

            if (this.IsModifiedSCEParametric(modifies))
            {
                return true;
            }

            if (this.IsModifiedTolerance(modifies.IsModifiedSCEDefaultToleranceData1, modifies.IsModifiedSCEDefaultToleranceData2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true on the first changed SCI factor among the eight CMC, E94 and E00
        /// components.
        /// </summary>
        private bool IsModifiedSCIParametric(DefaultToleranceDataModifies modifies)
        {
            if (modifies.IsModifiedSCIParametricCMCl)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricCMCc)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricE94l)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricE94c)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricE94h)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricE00l)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricE00c)
            {
                return true;
            }

            if (modifies.IsModifiedSCIParametricE00h)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the same eight components for SCE.
        /// </summary>
        private bool IsModifiedSCEParametric(DefaultToleranceDataModifies modifies)
        {
            if (modifies.IsModifiedSCEParametricCMCl)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricCMCc)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricE94l)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricE94c)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricE94h)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricE00l)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricE00c)
            {
                return true;
            }

            if (modifies.IsModifiedSCEParametricE00h)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when either table has a true row flag. Both maps must be non-null, since
        /// Any is called on them directly.
        /// </summary>
        private bool IsModifiedTolerance(IDictionary<string, bool> isModifiedTolerance1, IDictionary<string, bool> isModifiedTolerance2)
        {
            // A table counts as changed when any row's flag is true. Empty maps count as
            // unchanged.
            if (isModifiedTolerance1.Any(x => x.Value) || isModifiedTolerance2.Any(x => x.Value))
            {
                return true;
            }

            return false;
        }

        #endregion operation

        #region calibration plate

        /// <summary>
        /// The CM-700d has two areas. LAV data goes into the Mav properties and SAV data into the
        /// Sav properties.
        /// </summary>
        private void LoadCalibrationPlateDataFromCM700d()
        {
            // Each call checks the length against DataCount before storing, so a short read for
            // any one table aborts the remaining reads.
            this.CalibPlateData.MavSciWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin);

            this.CalibPlateData.MavSceWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce);

            this.CalibPlateData.SavSciWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumSAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin);

            this.CalibPlateData.SavSceWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumSAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce);
        }

        /// <summary>
        /// The CM-700du has only the MAV area, so the Sav properties stay unset.
        /// </summary>
        private void LoadCalibrationPlateDataFromCM700du()
        {
            // MAV data goes into the Mav properties, so all three models share the same Mav fields
            // for their primary area.
            this.CalibPlateData.MavSciWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumMAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin);
            this.CalibPlateData.MavSceWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumMAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce);
        }

        /// <summary>
        /// The CM-600d has only LAV, and its data is stored in the Mav properties.
        /// </summary>
        private void LoadCalibrationPlateDataFromCM600d()
        {
            // Only the Mav properties are filled, so SetCalibrationPlateDataForCM600d writes those
            // same two tables.
            this.CalibPlateData.MavSciWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin);
            this.CalibPlateData.MavSceWhiteCalibrationPlateData = this.GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce);
        }

        /// <summary>
        /// Reads one area in one mode, checks its length against DataCount and returns the values
        /// in the dictionary form built by CalibPlateData.
        /// </summary>
        private IDictionary<int, double> GetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasCondModeEnum measCondMode)
        {
            // The area and mode pair is passed through unchanged. Each model method chooses which
            // pairs it asks for.
            CM700dWhiteCalibrationData data = this._sensor.GetWhiteCalibrationData(measurementArea, measCondMode);

            // The instrument must return exactly DataCount values, one per wavelength step between
            // MIN_WAVE_LENGTH and MAX_WAVE_LENGTH at WAVE_LENGTH_PITCH. Any other length rejects
            // the load.
            if (data.CalData.Length != this.CalibPlateData.DataCount)
            {
                throw new ArgumentException("GetWhiteCalibrationData Data Count error");
            }

            // SetWhiteCalibrationPlateData turns the array into a dictionary keyed by int. The Set
            // methods later send its Values in enumeration order.
            return this.CalibPlateData.SetWhiteCalibrationPlateData(data.CalData);
        }

        /// <summary>
        /// Writes the plate ID, then four spectral tables: LAV and SAV, each in SCI spin and SCE
        /// mode. A failure partway leaves the earlier writes on the instrument.
        /// </summary>
        private void SetCalibrationPlateDataForCM700d(CM700dCalibrationPlateData data)
        {
            // The plate ID is written before the spectral data. Its length is taken from the
            // string, so a null ID throws here before anything is written.
            this._sensor.SetWhiteCalibrationIdentificationId(new WhiteCalibrationPlateId(data.WhitePlateID, data.WhitePlateID.Length));

            // The values are sent in the dictionaries' enumeration order. The write pairs with the
            // load above: Mav properties go to LAV and Sav properties go to SAV.
            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin, new CM700dWhiteCalibrationData(data.MavSciWhiteCalibrationPlateData.Values.ToArray()));

            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce, new CM700dWhiteCalibrationData(data.MavSceWhiteCalibrationPlateData.Values.ToArray()));

            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumSAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin, new CM700dWhiteCalibrationData(data.SavSciWhiteCalibrationPlateData.Values.ToArray()));

            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumSAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce, new CM700dWhiteCalibrationData(data.SavSceWhiteCalibrationPlateData.Values.ToArray()));
        }

        private void SetCalibrationPlateDataForCM700du(CM700dCalibrationPlateData data)
        {
            // The ID is written first here as well, before the two MAV tables.
            this._sensor.SetWhiteCalibrationIdentificationId(new WhiteCalibrationPlateId(data.WhitePlateID, data.WhitePlateID.Length));

            // Only MAV is written, which matches what LoadCalibrationPlateDataFromCM700du reads.
            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumMAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin, new CM700dWhiteCalibrationData(data.MavSciWhiteCalibrationPlateData.Values.ToArray()));

            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumMAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce, new CM700dWhiteCalibrationData(data.MavSceWhiteCalibrationPlateData.Values.ToArray()));
        }

        private void SetCalibrationPlateDataForCM600d(CM700dCalibrationPlateData data)
        {
            // The ID write comes first, as in the other two models, and is followed by the two LAV
            // tables.
            this._sensor.SetWhiteCalibrationIdentificationId(new WhiteCalibrationPlateId(data.WhitePlateID, data.WhitePlateID.Length));

            // The Mav properties are written to the LAV area, which matches
            // LoadCalibrationPlateDataFromCM600d.
            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSciSpin, new CM700dWhiteCalibrationData(data.MavSciWhiteCalibrationPlateData.Values.ToArray()));

            this._sensor.SetWhiteCalibrationData(CM700dConst.CM700dMeasurementAreaEnum.CM700dMeasurementAreaEnumLAV, CM700dConst.CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce, new CM700dWhiteCalibrationData(data.MavSceWhiteCalibrationPlateData.Values.ToArray()));
        }

        #endregion calibration plate
    }
}
