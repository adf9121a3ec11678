/*
 * Holds the fixed lookup tables the CM5 sensor class uses to convert between the enum types tied
 * to individual commands and the shared CM5Const enums, and between several of those and the
 * sensor library's MeasuredType, MeasurementArea, ObserverEnum and IlluminantEnum. Most settings
 * come as a pair of tables: one leads from an R-suffixed type into CM5Const, and one leads from
 * CM5Const out to the matching S-suffixed type, so chaining the two carries a value across. Every
 * table is a static field built once by its initializer when the type's statics are initialised,
 * and it is then shared by every instance of every subclass. Each row names its pair explicitly,
 * so a conversion never relies on two enums sharing integer values. A value with no row makes the
 * Dictionary indexer throw KeyNotFoundException, and TryGetValue returns false for it.
 */
using System;
using System.Collections.Generic;
using Prism.Mvvm;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.Exceptions;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
	/// <summary>
	/// CM5用Class実装クラス
	/// </summary>
	public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable {

		/// <summary>
		/// This field is public and static, so callers can reach it without an instance. readonly
		/// fixes only the reference, so the List behind the IList can still be changed, and every
		/// reader would see the change. It holds exactly one code string. Contains compares with
		/// the default ordinal string equality, so it is true only for that exact string. A
		/// different letter case or a null argument gives false.
		/// </summary>
		public static readonly IList<string> MeasurementOutOfRangeCodes = new List<string> { "OK09" };

		/// <summary>
		/// Holds whatever CM5ErrorCode.ErrorCodeTable yields when this type's statics are
		/// initialised. That member is read only once, so later lookups all go through the object
		/// captured at that moment. Values are HathorSensorException instances, so a lookup for a
		/// given key string returns the same stored exception object each time rather than a fresh
		/// one.
		/// </summary>
		private static readonly Dictionary<string, HathorSensorException> _errorCodeTable = CM5ErrorCode.ErrorCodeTable;

        #region Table for CM5 command - Property

        /// <summary>
        /// Takes VMR_HueModeEnum into CM5Const.CM5HueModeEnum by pairing members of the same name:
        /// AUTO plus five fixed-hue modes, six rows in all. If either enum gains a member, that
        /// member needs its own row here; otherwise converting it throws KeyNotFoundException at
        /// the indexer.
        /// </summary>
        private static readonly Dictionary<VMR_HueModeEnum, CM5Const.CM5HueModeEnum> _vmrHueModeToHueMode = new Dictionary<VMR_HueModeEnum, CM5Const.CM5HueModeEnum>()
		{
			{ VMR_HueModeEnum.AUTO, CM5Const.CM5HueModeEnum.AUTO },
			{ VMR_HueModeEnum.B_FIXED, CM5Const.CM5HueModeEnum.B_FIXED },
			{ VMR_HueModeEnum.BY_FIXED, CM5Const.CM5HueModeEnum.BY_FIXED },
			{ VMR_HueModeEnum.Y_FIXED, CM5Const.CM5HueModeEnum.Y_FIXED },
			{ VMR_HueModeEnum.GY_FIXED, CM5Const.CM5HueModeEnum.GY_FIXED },
			{ VMR_HueModeEnum.R_FIXED, CM5Const.CM5HueModeEnum.R_FIXED },
		};

		/// <summary>
		/// Carries CM5Const.CM5HueModeEnum on to VMS_HueModeEnum under the same six names. Its key
		/// set equals the value set of the VMR table above, so any hue mode produced there converts
		/// here too, for example VMR GY_FIXED → CM5 GY_FIXED → VMS GY_FIXED.
		/// </summary>
		private static readonly Dictionary<CM5Const.CM5HueModeEnum, VMS_HueModeEnum> _hueModeToVmsHueMode = new Dictionary<CM5Const.CM5HueModeEnum, VMS_HueModeEnum>()
		{
			{ CM5Const.CM5HueModeEnum.AUTO, VMS_HueModeEnum.AUTO },
			{ CM5Const.CM5HueModeEnum.B_FIXED, VMS_HueModeEnum.B_FIXED },
			{ CM5Const.CM5HueModeEnum.BY_FIXED, VMS_HueModeEnum.BY_FIXED },
			{ CM5Const.CM5HueModeEnum.Y_FIXED, VMS_HueModeEnum.Y_FIXED },
			{ CM5Const.CM5HueModeEnum.GY_FIXED, VMS_HueModeEnum.GY_FIXED },
			{ CM5Const.CM5HueModeEnum.R_FIXED, VMS_HueModeEnum.R_FIXED },
		};

        /// <summary>
        /// Two rows, WHITE_CALIBRATION and USER_CALIBRATION, take CMR_WhiteCalTypeEnum into
        /// CM5Const.CM5WhiteCalTypeEnum. A CMR value outside these two has no row.
        /// </summary>
        private static readonly Dictionary<CMR_WhiteCalTypeEnum, CM5Const.CM5WhiteCalTypeEnum> _cmrWhiteCalTypeToWhiteCalType = new Dictionary<CMR_WhiteCalTypeEnum, CM5Const.CM5WhiteCalTypeEnum>()
        {
            { CMR_WhiteCalTypeEnum.WHITE_CALIBRATION, CM5Const.CM5WhiteCalTypeEnum.WHITE_CALIBRATION },
            { CMR_WhiteCalTypeEnum.USER_CALIBRATION, CM5Const.CM5WhiteCalTypeEnum.USER_CALIBRATION },
        };
        /// <summary>
        /// Outbound leg for the same setting, from CM5Const.CM5WhiteCalTypeEnum to
        /// CMS_WhiteCalTypeEnum. Both tables list the same two names, so CMR USER_CALIBRATION → CM5
        /// USER_CALIBRATION → CMS USER_CALIBRATION keeps the value unchanged.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5WhiteCalTypeEnum, CMS_WhiteCalTypeEnum> _whiteCalTypeToCmsWhiteCalType = new Dictionary<CM5Const.CM5WhiteCalTypeEnum, CMS_WhiteCalTypeEnum>()
        {
            { CM5Const.CM5WhiteCalTypeEnum.WHITE_CALIBRATION, CMS_WhiteCalTypeEnum.WHITE_CALIBRATION },
            { CM5Const.CM5WhiteCalTypeEnum.USER_CALIBRATION, CMS_WhiteCalTypeEnum.USER_CALIBRATION },
        };

        /// <summary>
        /// Converts SHR_ShutterStatusEnum CLOSE and OPEN into the matching
        /// CM5Const.CM5ShutterStatusEnum members. With only two rows, the table's key set is
        /// exactly the set of shutter states it accepts.
        /// </summary>
        private static readonly Dictionary<SHR_ShutterStatusEnum, CM5Const.CM5ShutterStatusEnum> _shrShutterStatusToShutterStatus = new Dictionary<SHR_ShutterStatusEnum, CM5Const.CM5ShutterStatusEnum>()
        {
            { SHR_ShutterStatusEnum.CLOSE, CM5Const.CM5ShutterStatusEnum.CLOSE },
            { SHR_ShutterStatusEnum.OPEN, CM5Const.CM5ShutterStatusEnum.OPEN },
        };
        /// <summary>
        /// Outbound shutter table from CM5Const.CM5ShutterStatusEnum to SHS_ShutterStatusEnum. It
        /// has the same two rows as the SHR table, so CLOSE stays CLOSE across both legs.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5ShutterStatusEnum, SHS_ShutterStatusEnum> _shutterStatusToShsShutterStatus = new Dictionary<CM5Const.CM5ShutterStatusEnum, SHS_ShutterStatusEnum>()
        {
            { CM5Const.CM5ShutterStatusEnum.CLOSE, SHS_ShutterStatusEnum.CLOSE },
            { CM5Const.CM5ShutterStatusEnum.OPEN, SHS_ShutterStatusEnum.OPEN },
        };

        /// <summary>
        /// The source type carries OnOffAttribute in its name, but its two members are INVALID and
        /// VALID. By the code, they land in CM5Const.CM5ValidInvalidEnum, not in the CM5 on/off
        /// enum the neighbouring tables use.
        /// </summary>
        private static readonly Dictionary<AWR_OnOffAttributeEnum, CM5Const.CM5ValidInvalidEnum> _awrOnOffAttributeToValidInvalid = new Dictionary<AWR_OnOffAttributeEnum, CM5Const.CM5ValidInvalidEnum>()
        {
            { AWR_OnOffAttributeEnum.INVALID, CM5Const.CM5ValidInvalidEnum.INVALID },
            { AWR_OnOffAttributeEnum.VALID, CM5Const.CM5ValidInvalidEnum.VALID },
        };
        /// <summary>
        /// Outbound counterpart of the AWR table: CM5Const.CM5ValidInvalidEnum INVALID and VALID
        /// become AWS_OnOffAttributeEnum INVALID and VALID. Chaining the two gives AWR VALID → CM5
        /// VALID → AWS VALID.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5ValidInvalidEnum, AWS_OnOffAttributeEnum> _vallidInvalidToAwsValidInvalid = new Dictionary<CM5Const.CM5ValidInvalidEnum, AWS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5ValidInvalidEnum.INVALID, AWS_OnOffAttributeEnum.INVALID},
            { CM5Const.CM5ValidInvalidEnum.VALID, AWS_OnOffAttributeEnum.VALID},
        };

        /// <summary>
        /// Takes APR_OnOffAttributeEnum OFF and ON into CM5Const.CM5OnOffAttributeEnum. That target
        /// enum is shared by many settings in this file, so a CM5 ON does not by itself record that
        /// it came from APR.
        /// </summary>
        private static readonly Dictionary<APR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _aprOnOffAttributeToOnOffAttribute = new Dictionary<APR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { APR_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { APR_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg for the APR setting: CM5Const.CM5OnOffAttributeEnum OFF and ON become
        /// APS_OnOffAttributeEnum OFF and ON. The CM5 value is shared across settings, so which
        /// S-side type it ends up as depends only on the table chosen.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, APS_OnOffAttributeEnum> _onOffAttributeToApsOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, APS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, APS_OnOffAttributeEnum.OFF},
            { CM5Const.CM5OnOffAttributeEnum.ON, APS_OnOffAttributeEnum.ON},
        };

        /// <summary>
        /// Three date orders, YYYYMMDD, MMDDYYYY and DDMMYYYY, map from DFR_DateFormatEnum to the
        /// CM5Const.CM5DateFormatEnum member with the same name. Rows pair names rather than
        /// values, so no order is implied by the enums' integer values.
        /// </summary>
        private static readonly Dictionary<DFR_DateFormatEnum, CM5Const.CM5DateFormatEnum> _dfrDateFormatToDateFormat = new Dictionary<DFR_DateFormatEnum, CM5Const.CM5DateFormatEnum>()
        {
            { DFR_DateFormatEnum.YYYYMMDD, CM5Const.CM5DateFormatEnum.YYYYMMDD },
            { DFR_DateFormatEnum.MMDDYYYY, CM5Const.CM5DateFormatEnum.MMDDYYYY },
            { DFR_DateFormatEnum.DDMMYYYY, CM5Const.CM5DateFormatEnum.DDMMYYYY },
        };
        /// <summary>
        /// Outbound date-format table from CM5Const.CM5DateFormatEnum to DFS_DateFormatEnum, with
        /// the same three rows. For example, DFR DDMMYYYY → CM5 DDMMYYYY → DFS DDMMYYYY.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5DateFormatEnum, DFS_DateFormatEnum> _dateFormatToDfsDateFormat = new Dictionary<CM5Const.CM5DateFormatEnum, DFS_DateFormatEnum>()
        {
            { CM5Const.CM5DateFormatEnum.YYYYMMDD, DFS_DateFormatEnum.YYYYMMDD },
            { CM5Const.CM5DateFormatEnum.MMDDYYYY, DFS_DateFormatEnum.MMDDYYYY },
            { CM5Const.CM5DateFormatEnum.DDMMYYYY, DFS_DateFormatEnum.DDMMYYYY },
        };

        /// <summary>
        /// PRR_ProtectStatusEnum has its own members OFF and ON, but it converts into the shared
        /// CM5Const.CM5OnOffAttributeEnum rather than a status-specific CM5 enum, so after this
        /// step a protect status is indistinguishable from any other on/off setting.
        /// </summary>
        private static readonly Dictionary<PRR_ProtectStatusEnum, CM5Const.CM5OnOffAttributeEnum> _prrProtectStatusToOnOffAttribute = new Dictionary<PRR_ProtectStatusEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { PRR_ProtectStatusEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { PRR_ProtectStatusEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Turns a CM5Const.CM5OnOffAttributeEnum back into PRS_ProtectStatusEnum. Because the key
        /// type is shared, this table will accept an OFF or ON from any setting, not only one
        /// produced by the PRR table.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, PRS_ProtectStatusEnum> _onOffAttributeToPrsProtectStatus = new Dictionary<CM5Const.CM5OnOffAttributeEnum, PRS_ProtectStatusEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, PRS_ProtectStatusEnum.OFF},
            { CM5Const.CM5OnOffAttributeEnum.ON, PRS_ProtectStatusEnum.ON},
        };

        /// <summary>
        /// Eight languages pair by name from LAR_LanguageEnum into CM5Const.CM5LanguageEnum.
        /// Supporting a further language means adding a row here and one in the outbound table
        /// below, so that both legs keep the same key set.
        /// </summary>
        private static readonly Dictionary<LAR_LanguageEnum, CM5Const.CM5LanguageEnum> _larLanguageToLanguage = new Dictionary<LAR_LanguageEnum, CM5Const.CM5LanguageEnum>
        {
            { LAR_LanguageEnum.ENGLISH, CM5Const.CM5LanguageEnum.ENGLISH },
            { LAR_LanguageEnum.JAPANESE, CM5Const.CM5LanguageEnum.JAPANESE },
            { LAR_LanguageEnum.GERMAN, CM5Const.CM5LanguageEnum.GERMAN },
            { LAR_LanguageEnum.FRENCH, CM5Const.CM5LanguageEnum.FRENCH },
            { LAR_LanguageEnum.SPANISH, CM5Const.CM5LanguageEnum.SPANISH },
            { LAR_LanguageEnum.ITALIAN, CM5Const.CM5LanguageEnum.ITALIAN },
            { LAR_LanguageEnum.CHINESE, CM5Const.CM5LanguageEnum.CHINESE },
            { LAR_LanguageEnum.PORTUGUESE, CM5Const.CM5LanguageEnum.PORTUGUESE },
        };
        /// <summary>
        /// Outbound language table from CM5Const.CM5LanguageEnum to LAS_LanguageEnum, with the same
        /// eight rows as the LAR table. For example, LAR PORTUGUESE → CM5 PORTUGUESE → LAS
        /// PORTUGUESE.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5LanguageEnum, LAS_LanguageEnum> _languageToLasLanguage = new Dictionary<CM5Const.CM5LanguageEnum, LAS_LanguageEnum>()
        {
            { CM5Const.CM5LanguageEnum.ENGLISH, LAS_LanguageEnum.ENGLISH },
            { CM5Const.CM5LanguageEnum.JAPANESE, LAS_LanguageEnum.JAPANESE },
            { CM5Const.CM5LanguageEnum.GERMAN, LAS_LanguageEnum.GERMAN },
            { CM5Const.CM5LanguageEnum.FRENCH, LAS_LanguageEnum.FRENCH },
            { CM5Const.CM5LanguageEnum.SPANISH, LAS_LanguageEnum.SPANISH },
            { CM5Const.CM5LanguageEnum.ITALIAN, LAS_LanguageEnum.ITALIAN },
            { CM5Const.CM5LanguageEnum.CHINESE, LAS_LanguageEnum.CHINESE },
            { CM5Const.CM5LanguageEnum.PORTUGUESE, LAS_LanguageEnum.PORTUGUESE },
        };

        /// <summary>
        /// Converts ATR_OnOffAttributeEnum OFF and ON into the shared
        /// CM5Const.CM5OnOffAttributeEnum. It has the same two-row shape as the APR, CAR, WZR, PAR,
        /// CER and WTR inbound tables.
        /// </summary>
        private static readonly Dictionary<ATR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _atrOnOffAttributeToOnOffAttribute = new Dictionary<ATR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { ATR_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { ATR_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg of the ATR pair, from CM5Const.CM5OnOffAttributeEnum to
        /// ATS_OnOffAttributeEnum, two rows.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, ATS_OnOffAttributeEnum> _onOffAttributeToAtsOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, ATS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, ATS_OnOffAttributeEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, ATS_OnOffAttributeEnum.ON },
        };

        /// <summary>
        /// Unlike most R-prefixed tables here, this one is keyed by the CM5Const type and yields
        /// KSR_KeyTypeEnum, so it converts outward rather than inward. It has nine key types, from
        /// MEASUREMENT through RETURN, each paired with the member of the same name.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5KeyTypeEnum, KSR_KeyTypeEnum> _keyTypeToKsrKeyType = new Dictionary<CM5Const.CM5KeyTypeEnum, KSR_KeyTypeEnum>()
        {
            { CM5Const.CM5KeyTypeEnum.MEASUREMENT, KSR_KeyTypeEnum.MEASUREMENT},
            { CM5Const.CM5KeyTypeEnum.PRINT, KSR_KeyTypeEnum.PRINT},
            { CM5Const.CM5KeyTypeEnum.CALIBRATION, KSR_KeyTypeEnum.CALIBRATION},
            { CM5Const.CM5KeyTypeEnum.STANDARD_COLOR_MEASURED_VALUE, KSR_KeyTypeEnum.STANDARD_COLOR_MEASURED_VALUE},
            { CM5Const.CM5KeyTypeEnum.DETAIL_DISPLAY_LIST, KSR_KeyTypeEnum.DETAIL_DISPLAY_LIST},
            { CM5Const.CM5KeyTypeEnum.MENU, KSR_KeyTypeEnum.MENU},
            { CM5Const.CM5KeyTypeEnum.MOVE, KSR_KeyTypeEnum.MOVE},
            { CM5Const.CM5KeyTypeEnum.DECISION_EDIT, KSR_KeyTypeEnum.DECISION_EDIT},
            { CM5Const.CM5KeyTypeEnum.RETURN, KSR_KeyTypeEnum.RETURN},
        };
        /// <summary>
        /// Keyed by CM5Const.CM5KeyTypeEnum like the KSR table, with the same nine rows, so one CM5
        /// key such as MENU yields KSR MENU from that table and KSS MENU from this one.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5KeyTypeEnum, KSS_KeyTypeEnum> _keyTypeToKssKeyType = new Dictionary<CM5Const.CM5KeyTypeEnum, KSS_KeyTypeEnum>()
        {
            { CM5Const.CM5KeyTypeEnum.MEASUREMENT, KSS_KeyTypeEnum.MEASUREMENT},
            { CM5Const.CM5KeyTypeEnum.PRINT, KSS_KeyTypeEnum.PRINT},
            { CM5Const.CM5KeyTypeEnum.CALIBRATION, KSS_KeyTypeEnum.CALIBRATION},
            { CM5Const.CM5KeyTypeEnum.STANDARD_COLOR_MEASURED_VALUE, KSS_KeyTypeEnum.STANDARD_COLOR_MEASURED_VALUE},
            { CM5Const.CM5KeyTypeEnum.DETAIL_DISPLAY_LIST, KSS_KeyTypeEnum.DETAIL_DISPLAY_LIST},
            { CM5Const.CM5KeyTypeEnum.MENU, KSS_KeyTypeEnum.MENU},
            { CM5Const.CM5KeyTypeEnum.MOVE, KSS_KeyTypeEnum.MOVE},
            { CM5Const.CM5KeyTypeEnum.DECISION_EDIT, KSS_KeyTypeEnum.DECISION_EDIT},
            { CM5Const.CM5KeyTypeEnum.RETURN, KSS_KeyTypeEnum.RETURN},
        };
        /// <summary>
        /// Despite the field name, the target here is CM5Const.CM5ValidInvalidEnum:
        /// KSR_OnOffAttributeEnum INVALID and VALID map to CM5 INVALID and VALID. It pairs with the
        /// KSS table below, not with the CM5 on/off enum.
        /// </summary>
        private static readonly Dictionary<KSR_OnOffAttributeEnum, CM5Const.CM5ValidInvalidEnum> _ksrOnOffAttributeToOnOffAttribute = new Dictionary<KSR_OnOffAttributeEnum, CM5Const.CM5ValidInvalidEnum>()
        {
            { KSR_OnOffAttributeEnum.INVALID, CM5Const.CM5ValidInvalidEnum.INVALID},
            { KSR_OnOffAttributeEnum.VALID, CM5Const.CM5ValidInvalidEnum.VALID},
        };
        /// <summary>
        /// Takes CM5Const.CM5ValidInvalidEnum to KSS_OnOffAttributeEnum. Together with the KSR
        /// table, KSR VALID → CM5 VALID → KSS VALID.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5ValidInvalidEnum, KSS_OnOffAttributeEnum> _validInvalidToKssOnOffAttibute = new Dictionary<CM5Const.CM5ValidInvalidEnum, KSS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5ValidInvalidEnum.INVALID, KSS_OnOffAttributeEnum.INVALID},
            { CM5Const.CM5ValidInvalidEnum.VALID, KSS_OnOffAttributeEnum.VALID},
        };

        /// <summary>
        /// Two file formats, FILE_FORMAT_CSV and FILE_FORMAT_BDT, map from FFR_FileFormatEnum into
        /// CM5Const.CM5FileFormatEnum.
        /// </summary>
        private static readonly Dictionary<FFR_FileFormatEnum, CM5Const.CM5FileFormatEnum> _ffrFileFormatToFileFormat = new Dictionary<FFR_FileFormatEnum, CM5Const.CM5FileFormatEnum>()
        {
            {FFR_FileFormatEnum.FILE_FORMAT_CSV, CM5Const.CM5FileFormatEnum.FILE_FORMAT_CSV},
            {FFR_FileFormatEnum.FILE_FORMAT_BDT, CM5Const.CM5FileFormatEnum.FILE_FORMAT_BDT},
        };
        /// <summary>
        /// Outbound file-format table from CM5Const.CM5FileFormatEnum to FFS_FileFormatEnum, with
        /// the same two rows as the FFR table.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5FileFormatEnum, FFS_FileFormatEnum> _fileFormatToFfsFileFormat = new Dictionary<CM5Const.CM5FileFormatEnum, FFS_FileFormatEnum>()
        {
            {CM5Const.CM5FileFormatEnum.FILE_FORMAT_CSV, FFS_FileFormatEnum.FILE_FORMAT_CSV},
            {CM5Const.CM5FileFormatEnum.FILE_FORMAT_BDT, FFS_FileFormatEnum.FILE_FORMAT_BDT},
        };

        /// <summary>
        /// FFR_CsvDelimiterEnum feeds a second CM5 enum from the same FFR prefix. Its two rows,
        /// DELIMITER_COMMA_PERIOD and DELIMITER_SEMICOLON_COMMA, go into
        /// CM5Const.CM5CsvDelimiterEnum separately from the file-format table.
        /// </summary>
        private static readonly Dictionary<FFR_CsvDelimiterEnum, CM5Const.CM5CsvDelimiterEnum> _ffrCsvDelimiterToCsvDelimiter = new Dictionary<FFR_CsvDelimiterEnum, CM5Const.CM5CsvDelimiterEnum>()
        {
            { FFR_CsvDelimiterEnum.DELIMITER_COMMA_PERIOD, CM5Const.CM5CsvDelimiterEnum.DELIMITER_COMMA_PERIOD },
            { FFR_CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA, CM5Const.CM5CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA },
        };
        /// <summary>
        /// Outbound delimiter table from CM5Const.CM5CsvDelimiterEnum to FFS_CsvDelimiterEnum.
        /// Chained with the FFR table, DELIMITER_SEMICOLON_COMMA passes through unchanged.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5CsvDelimiterEnum, FFS_CsvDelimiterEnum> _csvDelimiterToFfsCsvDelimiter = new Dictionary<CM5Const.CM5CsvDelimiterEnum, FFS_CsvDelimiterEnum>()
        {
            { CM5Const.CM5CsvDelimiterEnum.DELIMITER_COMMA_PERIOD, FFS_CsvDelimiterEnum.DELIMITER_COMMA_PERIOD },
            { CM5Const.CM5CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA, FFS_CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA },
        };

        /// <summary>
        /// Converts CAR_OnOffAttributeEnum OFF and ON into the shared
        /// CM5Const.CM5OnOffAttributeEnum, two rows.
        /// </summary>
        private static readonly Dictionary<CAR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _carOnOffAttributeToOnOffAttribute = new Dictionary<CAR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { CAR_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { CAR_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg of the CAR pair, from CM5Const.CM5OnOffAttributeEnum to
        /// CAS_OnOffAttributeEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, CAS_OnOffAttributeEnum> _onOffAttributeToCasOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, CAS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, CAS_OnOffAttributeEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, CAS_OnOffAttributeEnum.ON },
        };

        /// <summary>
        /// Converts WZR_OnOffAttributeEnum OFF and ON into the shared
        /// CM5Const.CM5OnOffAttributeEnum. Its key type is distinct from the WZS type it is paired
        /// with below.
        /// </summary>
        private static readonly Dictionary<WZR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _wzrOnOffAttibuteToOnOffAttribute = new Dictionary<WZR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { WZR_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { WZR_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg of the WZR pair, from CM5Const.CM5OnOffAttributeEnum to
        /// WZS_OnOffAttributeEnum. Chaining the two gives WZR ON → CM5 ON → WZS ON.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, WZS_OnOffAttributeEnum> _onOffAttibuteToWzsOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, WZS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, WZS_OnOffAttributeEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, WZS_OnOffAttributeEnum.ON },
        };

        /// <summary>
        /// Three rates, 4800, 9600 and 19200 bps by member name, map from SBR_BaudrateEnum into
        /// CM5Const.CM5BaudrateEnum. Only these three rows exist, so these three are the only rates
        /// the conversion accepts.
        /// </summary>
        private static readonly Dictionary<SBR_BaudrateEnum, CM5Const.CM5BaudrateEnum> _sbrBaudrateToBaudrate = new Dictionary<SBR_BaudrateEnum, CM5Const.CM5BaudrateEnum>()
        {
            { SBR_BaudrateEnum.BAUDRATE_4800BPS, CM5Const.CM5BaudrateEnum.BAUDRATE_4800BPS },
            { SBR_BaudrateEnum.BAUDRATE_9600BPS, CM5Const.CM5BaudrateEnum.BAUDRATE_9600BPS },
            { SBR_BaudrateEnum.BAUDRATE_19200BPS, CM5Const.CM5BaudrateEnum.BAUDRATE_19200BPS },
        };
        /// <summary>
        /// Outbound baud-rate table from CM5Const.CM5BaudrateEnum to SBS_BaudrateEnum, with the
        /// same three rows. For example, SBR BAUDRATE_9600BPS → CM5 BAUDRATE_9600BPS → SBS
        /// BAUDRATE_9600BPS.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5BaudrateEnum, SBS_BaudrateEnum> _baudrateToSbsBaudrate = new Dictionary<CM5Const.CM5BaudrateEnum, SBS_BaudrateEnum>()
        {
            { CM5Const.CM5BaudrateEnum.BAUDRATE_4800BPS, SBS_BaudrateEnum.BAUDRATE_4800BPS },
            { CM5Const.CM5BaudrateEnum.BAUDRATE_9600BPS, SBS_BaudrateEnum.BAUDRATE_9600BPS },
            { CM5Const.CM5BaudrateEnum.BAUDRATE_19200BPS, SBS_BaudrateEnum.BAUDRATE_19200BPS },
        };

        /// <summary>
        /// Converts PAR_OnOffAttributeEnum OFF and ON into the shared
        /// CM5Const.CM5OnOffAttributeEnum.
        /// </summary>
        private static readonly Dictionary<PAR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _parOnOffAttributeToOnOffAttribute = new Dictionary<PAR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { PAR_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { PAR_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg of the PAR pair, from CM5Const.CM5OnOffAttributeEnum to
        /// PAS_OnOffAttributeEnum, two rows.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, PAS_OnOffAttributeEnum> _onOffAttributeToPasOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, PAS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, PAS_OnOffAttributeEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, PAS_OnOffAttributeEnum.ON },
        };

        /// <summary>
        /// Has 40 rows: NONE plus every multiple of ten from 360 to 740, which is (740 − 360) / 10
        /// + 1 = 39 wavelength members. The collection initializer calls Add for each row, so a
        /// repeated key in a long list like this throws ArgumentException while the static fields
        /// are built, and that surfaces as a TypeInitializationException the first time the type is
        /// used.
        /// </summary>
        private static readonly Dictionary<WAR_WavelengthEnum, CM5Const.CM5WavelengthEnum> _warWavelengthWavelengthTo = new Dictionary<WAR_WavelengthEnum, CM5Const.CM5WavelengthEnum>()
        {
            { WAR_WavelengthEnum.NONE, CM5Const.CM5WavelengthEnum.NONE },
            { WAR_WavelengthEnum.WAVE_360, CM5Const.CM5WavelengthEnum.WAVE_360 },
            { WAR_WavelengthEnum.WAVE_370, CM5Const.CM5WavelengthEnum.WAVE_370 },
            { WAR_WavelengthEnum.WAVE_380, CM5Const.CM5WavelengthEnum.WAVE_380 },
            { WAR_WavelengthEnum.WAVE_390, CM5Const.CM5WavelengthEnum.WAVE_390 },
            { WAR_WavelengthEnum.WAVE_400, CM5Const.CM5WavelengthEnum.WAVE_400 },
            { WAR_WavelengthEnum.WAVE_410, CM5Const.CM5WavelengthEnum.WAVE_410 },
            { WAR_WavelengthEnum.WAVE_420, CM5Const.CM5WavelengthEnum.WAVE_420 },
            { WAR_WavelengthEnum.WAVE_430, CM5Const.CM5WavelengthEnum.WAVE_430 },
            { WAR_WavelengthEnum.WAVE_440, CM5Const.CM5WavelengthEnum.WAVE_440 },
            { WAR_WavelengthEnum.WAVE_450, CM5Const.CM5WavelengthEnum.WAVE_450 },
            { WAR_WavelengthEnum.WAVE_460, CM5Const.CM5WavelengthEnum.WAVE_460 },
            { WAR_WavelengthEnum.WAVE_470, CM5Const.CM5WavelengthEnum.WAVE_470 },
            { WAR_WavelengthEnum.WAVE_480, CM5Const.CM5WavelengthEnum.WAVE_480 },
            { WAR_WavelengthEnum.WAVE_490, CM5Const.CM5WavelengthEnum.WAVE_490 },
            { WAR_WavelengthEnum.WAVE_500, CM5Const.CM5WavelengthEnum.WAVE_500 },
            { WAR_WavelengthEnum.WAVE_510, CM5Const.CM5WavelengthEnum.WAVE_510 },
            { WAR_WavelengthEnum.WAVE_520, CM5Const.CM5WavelengthEnum.WAVE_520 },
            { WAR_WavelengthEnum.WAVE_530, CM5Const.CM5WavelengthEnum.WAVE_530 },
            { WAR_WavelengthEnum.WAVE_540, CM5Const.CM5WavelengthEnum.WAVE_540 },
            { WAR_WavelengthEnum.WAVE_550, CM5Const.CM5WavelengthEnum.WAVE_550 },
            { WAR_WavelengthEnum.WAVE_560, CM5Const.CM5WavelengthEnum.WAVE_560 },
            { WAR_WavelengthEnum.WAVE_570, CM5Const.CM5WavelengthEnum.WAVE_570 },
            { WAR_WavelengthEnum.WAVE_580, CM5Const.CM5WavelengthEnum.WAVE_580 },
            { WAR_WavelengthEnum.WAVE_590, CM5Const.CM5WavelengthEnum.WAVE_590 },
            { WAR_WavelengthEnum.WAVE_600, CM5Const.CM5WavelengthEnum.WAVE_600 },
            { WAR_WavelengthEnum.WAVE_610, CM5Const.CM5WavelengthEnum.WAVE_610 },
            { WAR_WavelengthEnum.WAVE_620, CM5Const.CM5WavelengthEnum.WAVE_620 },
            { WAR_WavelengthEnum.WAVE_630, CM5Const.CM5WavelengthEnum.WAVE_630 },
            { WAR_WavelengthEnum.WAVE_640, CM5Const.CM5WavelengthEnum.WAVE_640 },
            { WAR_WavelengthEnum.WAVE_650, CM5Const.CM5WavelengthEnum.WAVE_650 },
            { WAR_WavelengthEnum.WAVE_660, CM5Const.CM5WavelengthEnum.WAVE_660 },
            { WAR_WavelengthEnum.WAVE_670, CM5Const.CM5WavelengthEnum.WAVE_670 },
            { WAR_WavelengthEnum.WAVE_680, CM5Const.CM5WavelengthEnum.WAVE_680 },
            { WAR_WavelengthEnum.WAVE_690, CM5Const.CM5WavelengthEnum.WAVE_690 },
            { WAR_WavelengthEnum.WAVE_700, CM5Const.CM5WavelengthEnum.WAVE_700 },
            { WAR_WavelengthEnum.WAVE_710, CM5Const.CM5WavelengthEnum.WAVE_710 },
            { WAR_WavelengthEnum.WAVE_720, CM5Const.CM5WavelengthEnum.WAVE_720 },
            { WAR_WavelengthEnum.WAVE_730, CM5Const.CM5WavelengthEnum.WAVE_730 },
            { WAR_WavelengthEnum.WAVE_740, CM5Const.CM5WavelengthEnum.WAVE_740 },
        };
        /// <summary>
        /// Outbound wavelength table from CM5Const.CM5WavelengthEnum to WAS_WavelengthEnum, with
        /// the same 40 rows including NONE. For example, WAR WAVE_550 → CM5 WAVE_550 → WAS
        /// WAVE_550. Any value missing from one list but present in the other would convert in only
        /// one direction.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5WavelengthEnum, WAS_WavelengthEnum> _wavelengthToWasWavelength = new Dictionary<CM5Const.CM5WavelengthEnum, WAS_WavelengthEnum>()
        {
            { CM5Const.CM5WavelengthEnum.NONE, WAS_WavelengthEnum.NONE },
            { CM5Const.CM5WavelengthEnum.WAVE_360, WAS_WavelengthEnum.WAVE_360 },
            { CM5Const.CM5WavelengthEnum.WAVE_370, WAS_WavelengthEnum.WAVE_370 },
            { CM5Const.CM5WavelengthEnum.WAVE_380, WAS_WavelengthEnum.WAVE_380 },
            { CM5Const.CM5WavelengthEnum.WAVE_390, WAS_WavelengthEnum.WAVE_390 },
            { CM5Const.CM5WavelengthEnum.WAVE_400, WAS_WavelengthEnum.WAVE_400 },
            { CM5Const.CM5WavelengthEnum.WAVE_410, WAS_WavelengthEnum.WAVE_410 },
            { CM5Const.CM5WavelengthEnum.WAVE_420, WAS_WavelengthEnum.WAVE_420 },
            { CM5Const.CM5WavelengthEnum.WAVE_430, WAS_WavelengthEnum.WAVE_430 },
            { CM5Const.CM5WavelengthEnum.WAVE_440, WAS_WavelengthEnum.WAVE_440 },
            { CM5Const.CM5WavelengthEnum.WAVE_450, WAS_WavelengthEnum.WAVE_450 },
            { CM5Const.CM5WavelengthEnum.WAVE_460, WAS_WavelengthEnum.WAVE_460 },
            { CM5Const.CM5WavelengthEnum.WAVE_470, WAS_WavelengthEnum.WAVE_470 },
            { CM5Const.CM5WavelengthEnum.WAVE_480, WAS_WavelengthEnum.WAVE_480 },
            { CM5Const.CM5WavelengthEnum.WAVE_490, WAS_WavelengthEnum.WAVE_490 },
            { CM5Const.CM5WavelengthEnum.WAVE_500, WAS_WavelengthEnum.WAVE_500 },
            { CM5Const.CM5WavelengthEnum.WAVE_510, WAS_WavelengthEnum.WAVE_510 },
            { CM5Const.CM5WavelengthEnum.WAVE_520, WAS_WavelengthEnum.WAVE_520 },
            { CM5Const.CM5WavelengthEnum.WAVE_530, WAS_WavelengthEnum.WAVE_530 },
            { CM5Const.CM5WavelengthEnum.WAVE_540, WAS_WavelengthEnum.WAVE_540 },
            { CM5Const.CM5WavelengthEnum.WAVE_550, WAS_WavelengthEnum.WAVE_550 },
            { CM5Const.CM5WavelengthEnum.WAVE_560, WAS_WavelengthEnum.WAVE_560 },
            { CM5Const.CM5WavelengthEnum.WAVE_570, WAS_WavelengthEnum.WAVE_570 },
            { CM5Const.CM5WavelengthEnum.WAVE_580, WAS_WavelengthEnum.WAVE_580 },
            { CM5Const.CM5WavelengthEnum.WAVE_590, WAS_WavelengthEnum.WAVE_590 },
            { CM5Const.CM5WavelengthEnum.WAVE_600, WAS_WavelengthEnum.WAVE_600 },
            { CM5Const.CM5WavelengthEnum.WAVE_610, WAS_WavelengthEnum.WAVE_610 },
            { CM5Const.CM5WavelengthEnum.WAVE_620, WAS_WavelengthEnum.WAVE_620 },
            { CM5Const.CM5WavelengthEnum.WAVE_630, WAS_WavelengthEnum.WAVE_630 },
            { CM5Const.CM5WavelengthEnum.WAVE_640, WAS_WavelengthEnum.WAVE_640 },
            { CM5Const.CM5WavelengthEnum.WAVE_650, WAS_WavelengthEnum.WAVE_650 },
            { CM5Const.CM5WavelengthEnum.WAVE_660, WAS_WavelengthEnum.WAVE_660 },
            { CM5Const.CM5WavelengthEnum.WAVE_670, WAS_WavelengthEnum.WAVE_670 },
            { CM5Const.CM5WavelengthEnum.WAVE_680, WAS_WavelengthEnum.WAVE_680 },
            { CM5Const.CM5WavelengthEnum.WAVE_690, WAS_WavelengthEnum.WAVE_690 },
            { CM5Const.CM5WavelengthEnum.WAVE_700, WAS_WavelengthEnum.WAVE_700 },
            { CM5Const.CM5WavelengthEnum.WAVE_710, WAS_WavelengthEnum.WAVE_710 },
            { CM5Const.CM5WavelengthEnum.WAVE_720, WAS_WavelengthEnum.WAVE_720 },
            { CM5Const.CM5WavelengthEnum.WAVE_730, WAS_WavelengthEnum.WAVE_730 },
            { CM5Const.CM5WavelengthEnum.WAVE_740, WAS_WavelengthEnum.WAVE_740 },
        };

        /// <summary>
        /// Four data attributes, REFLECTANCE, REFLECTANCE_WAVE, ABSORBANCE and ABSORBANCE_WAVE, map
        /// from WDR_DataAttrEnum into CM5Const.CM5DataAttrEnum.
        /// </summary>
        private static readonly Dictionary<WDR_DataAttrEnum, CM5Const.CM5DataAttrEnum> _wdrDataAttrToDataAttr = new Dictionary<WDR_DataAttrEnum, CM5Const.CM5DataAttrEnum>()
        {
            { WDR_DataAttrEnum.REFLECTANCE, CM5Const.CM5DataAttrEnum.REFLECTANCE },
            { WDR_DataAttrEnum.REFLECTANCE_WAVE, CM5Const.CM5DataAttrEnum.REFLECTANCE_WAVE },
            { WDR_DataAttrEnum.ABSORBANCE, CM5Const.CM5DataAttrEnum.ABSORBANCE },
            { WDR_DataAttrEnum.ABSORBANCE_WAVE, CM5Const.CM5DataAttrEnum.ABSORBANCE_WAVE },
        };
        /// <summary>
        /// Outbound data-attribute table from CM5Const.CM5DataAttrEnum to WDS_DataAttrEnum, with
        /// the same four rows. For example, WDR ABSORBANCE_WAVE → CM5 ABSORBANCE_WAVE → WDS
        /// ABSORBANCE_WAVE.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5DataAttrEnum, WDS_DataAttrEnum> _dataAttrToWdsDataAttr = new Dictionary<CM5Const.CM5DataAttrEnum, WDS_DataAttrEnum>()
        {
            { CM5Const.CM5DataAttrEnum.REFLECTANCE, WDS_DataAttrEnum.REFLECTANCE },
            { CM5Const.CM5DataAttrEnum.REFLECTANCE_WAVE, WDS_DataAttrEnum.REFLECTANCE_WAVE },
            { CM5Const.CM5DataAttrEnum.ABSORBANCE, WDS_DataAttrEnum.ABSORBANCE },
            { CM5Const.CM5DataAttrEnum.ABSORBANCE_WAVE, WDS_DataAttrEnum.ABSORBANCE_WAVE },
        };

        /// <summary>
        /// WDR_SpectralEnum uses the WDR prefix for a second setting; its OFF and ON land in the
        /// shared CM5Const.CM5OnOffAttributeEnum rather than in a spectral-specific CM5 enum.
        /// </summary>
        private static readonly Dictionary<WDR_SpectralEnum, CM5Const.CM5OnOffAttributeEnum> _wdrSpectralToOnOffAttribute = new Dictionary<WDR_SpectralEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { WDR_SpectralEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { WDR_SpectralEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound spectral switch, from CM5Const.CM5OnOffAttributeEnum to WDS_SpectralEnum OFF
        /// and ON.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, WDS_SpectralEnum> _onOffAttributeToWdsSpectral = new Dictionary<CM5Const.CM5OnOffAttributeEnum, WDS_SpectralEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, WDS_SpectralEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, WDS_SpectralEnum.ON },
        };

        /// <summary>
        /// Converts WTR_OnOffAttributeEnum OFF and ON into the shared
        /// CM5Const.CM5OnOffAttributeEnum.
        /// </summary>
        private static readonly Dictionary<WTR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _wtrOnOffAttributeToOnOffAttribute = new Dictionary<WTR_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { WTR_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { WTR_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg of the WTR pair, from CM5Const.CM5OnOffAttributeEnum to
        /// WTS_OnOffAttributeEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, WTS_OnOffAttributeEnum> _onOffAttributeToWtsOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, WTS_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, WTS_OnOffAttributeEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, WTS_OnOffAttributeEnum.ON },
        };

        /// <summary>
        /// Takes a TPR_MeasCondAreaEnum (LAV, MAV or SAV) into CM5Const.CM5MeasurementAreaEnum by
        /// name, three rows. No outbound TPR counterpart is keyed by the CM5 area.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondAreaEnum, CM5Const.CM5MeasurementAreaEnum> _measCondAreaToCM5MeasurementArea = new Dictionary<TPR_MeasCondAreaEnum, CM5Const.CM5MeasurementAreaEnum>()
        {
            { TPR_MeasCondAreaEnum.LAV, CM5Const.CM5MeasurementAreaEnum.LAV},
            { TPR_MeasCondAreaEnum.MAV, CM5Const.CM5MeasurementAreaEnum.MAV},
            { TPR_MeasCondAreaEnum.SAV, CM5Const.CM5MeasurementAreaEnum.SAV},
        };
        /// <summary>
        /// Maps TPR_MeasCondModeEnum straight into the library's MeasuredType, where the names
        /// differ: REFLECTANCE_PLATE becomes PetriDish and TRANSMITTANCE_LIQUID becomes Liquid.
        /// These rows are the only link between the two sets of names, so a name-based conversion
        /// would not reproduce them.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondModeEnum, MeasuredType> _measCondModeToMeasuredType = new Dictionary<TPR_MeasCondModeEnum, MeasuredType>()
        {
            { TPR_MeasCondModeEnum.REFLECTANCE, MeasuredType.Reflectance},
            { TPR_MeasCondModeEnum.TRANSMITTANCE, MeasuredType.Transmittance},
            { TPR_MeasCondModeEnum.REFLECTANCE_PLATE, MeasuredType.PetriDish},
            { TPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID, MeasuredType.Liquid},
        };
        /// <summary>
        /// Resolves the same TPR_MeasCondModeEnum keys to CM5Const.CM5MeasCondModeEnum instead. It
        /// holds the same four keys as the MeasuredType table above, so a TPR mode that converts in
        /// one also converts in the other; a new mode needs a row in both.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondModeEnum, CM5Const.CM5MeasCondModeEnum> _measCondModeToCM5MeasCondMode = new Dictionary<TPR_MeasCondModeEnum, CM5Const.CM5MeasCondModeEnum>()
        {
            { TPR_MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasCondModeEnum.REFLECTANCE},
            { TPR_MeasCondModeEnum.TRANSMITTANCE, CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE},
            { TPR_MeasCondModeEnum.REFLECTANCE_PLATE, CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE},
            { TPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID, CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID},
        };
        /// <summary>
        /// Maps SPR_MeasCondAreaEnum to the library's MeasurementArea, whose member names include a
        /// size: LAV → LAV_30mm, MAV → MAV_8mm, SAV → SAV_3mm. The CM5-side area table that follows
        /// uses the same three SPR keys.
        /// </summary>
        private static readonly Dictionary<SPR_MeasCondAreaEnum, MeasurementArea> _sprMeasCondAreaToMeasurementArea = new Dictionary<SPR_MeasCondAreaEnum, MeasurementArea>()
        {
            { SPR_MeasCondAreaEnum.LAV, Libs.Core.Property.MeasurementArea.LAV_30mm},
            { SPR_MeasCondAreaEnum.MAV, Libs.Core.Property.MeasurementArea.MAV_8mm},
            { SPR_MeasCondAreaEnum.SAV, Libs.Core.Property.MeasurementArea.SAV_3mm},
        };
        /// <summary>
        /// Unlike its neighbours, this field is internal, so other types in the same assembly can
        /// read it. It converts SPR_MeasCondAreaEnum LAV, MAV and SAV to the
        /// CM5Const.CM5MeasurementAreaEnum members of the same name.
        /// </summary>
        internal static readonly Dictionary<SPR_MeasCondAreaEnum, CM5Const.CM5MeasurementAreaEnum> _sprMeasCondAreaToCM5MeasurementArea = new Dictionary<SPR_MeasCondAreaEnum, CM5Const.CM5MeasurementAreaEnum>()
        {
            { SPR_MeasCondAreaEnum.LAV, CM5Const.CM5MeasurementAreaEnum.LAV},
            { SPR_MeasCondAreaEnum.MAV, CM5Const.CM5MeasurementAreaEnum.MAV},
            { SPR_MeasCondAreaEnum.SAV, CM5Const.CM5MeasurementAreaEnum.SAV},
        };
        /// <summary>
        /// Gives the same mode-to-MeasuredType mapping as the TPR table, starting from
        /// SPR_MeasCondModeEnum: REFLECTANCE_PLATE → PetriDish, TRANSMITTANCE_LIQUID → Liquid, plus
        /// the two plain modes.
        /// </summary>
        private static readonly Dictionary<SPR_MeasCondModeEnum, MeasuredType> _sprMeasCondModeToMeasuredType = new Dictionary<SPR_MeasCondModeEnum, MeasuredType>()
        {
            { SPR_MeasCondModeEnum.REFLECTANCE, MeasuredType.Reflectance},
            { SPR_MeasCondModeEnum.TRANSMITTANCE, MeasuredType.Transmittance},
            { SPR_MeasCondModeEnum.REFLECTANCE_PLATE, MeasuredType.PetriDish},
            { SPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID, MeasuredType.Liquid},
        };
        /// <summary>
        /// Also internal and visible across the assembly. It converts SPR_MeasCondModeEnum to
        /// CM5Const.CM5MeasCondModeEnum with four same-name rows, the same key set as the SPR
        /// MeasuredType table above.
        /// </summary>
        internal static readonly Dictionary<SPR_MeasCondModeEnum, CM5Const.CM5MeasCondModeEnum> _sprMeasCondModeToCM5MeasCondMode = new Dictionary<SPR_MeasCondModeEnum, CM5Const.CM5MeasCondModeEnum>()
        {
            { SPR_MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasCondModeEnum.REFLECTANCE},
            { SPR_MeasCondModeEnum.TRANSMITTANCE, CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE},
            { SPR_MeasCondModeEnum.REFLECTANCE_PLATE, CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE},
            { SPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID, CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID},
        };
        /// <summary>
        /// Inbound mode table for the CPR prefix, with four rows from CPR_MeasCondModeEnum into
        /// CM5Const.CM5MeasCondModeEnum by matching name.
        /// </summary>
        private static readonly Dictionary<CPR_MeasCondModeEnum, CM5Const.CM5MeasCondModeEnum> _cprMeasCondModeToMeasCondMode = new Dictionary<CPR_MeasCondModeEnum, CM5Const.CM5MeasCondModeEnum>()
        {
            { CPR_MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasCondModeEnum.REFLECTANCE},
            { CPR_MeasCondModeEnum.TRANSMITTANCE, CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE},
            { CPR_MeasCondModeEnum.REFLECTANCE_PLATE, CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE},
            { CPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID, CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID},
        };
        /// <summary>
        /// Outbound mode table from CM5Const.CM5MeasCondModeEnum to CPS_MeasCondModeEnum. Chained
        /// with the CPR table, CPR TRANSMITTANCE_LIQUID → CM5 TRANSMITTANCE_LIQUID → CPS
        /// TRANSMITTANCE_LIQUID.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasCondModeEnum, CPS_MeasCondModeEnum> _measCondModeToCpsMeasCondMode = new Dictionary<CM5Const.CM5MeasCondModeEnum, CPS_MeasCondModeEnum>()
        {
            { CM5Const.CM5MeasCondModeEnum.REFLECTANCE, CPS_MeasCondModeEnum.REFLECTANCE},
            { CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE, CPS_MeasCondModeEnum.TRANSMITTANCE},
            { CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE, CPS_MeasCondModeEnum.REFLECTANCE_PLATE},
            { CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID, CPS_MeasCondModeEnum.TRANSMITTANCE_LIQUID},
        };
        /// <summary>
        /// Converts CPR_MeasCondAreaEnum LAV, MAV and SAV into CM5Const.CM5MeasurementAreaEnum, the
        /// same target the TPR and SPR area tables use.
        /// </summary>
        private static readonly Dictionary<CPR_MeasCondAreaEnum, CM5Const.CM5MeasurementAreaEnum> _cprMeasCondAreaToMeasCondArea = new Dictionary<CPR_MeasCondAreaEnum, CM5Const.CM5MeasurementAreaEnum>()
        {
            { CPR_MeasCondAreaEnum.LAV, CM5Const.CM5MeasurementAreaEnum.LAV},
            { CPR_MeasCondAreaEnum.MAV, CM5Const.CM5MeasurementAreaEnum.MAV},
            { CPR_MeasCondAreaEnum.SAV, CM5Const.CM5MeasurementAreaEnum.SAV},
        };
        /// <summary>
        /// Outbound area table from CM5Const.CM5MeasurementAreaEnum to CPS_MeasCondAreaEnum. It
        /// accepts a CM5 area from any of the inbound area tables, since they all share this key
        /// type.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasurementAreaEnum, CPS_MeasCondAreaEnum> _measCondAreaToCpsMeasCondArea = new Dictionary<CM5Const.CM5MeasurementAreaEnum, CPS_MeasCondAreaEnum>()
        {
            { CM5Const.CM5MeasurementAreaEnum.LAV, CPS_MeasCondAreaEnum.LAV},
            { CM5Const.CM5MeasurementAreaEnum.MAV, CPS_MeasCondAreaEnum.MAV},
            { CM5Const.CM5MeasurementAreaEnum.SAV, CPS_MeasCondAreaEnum.SAV},
        };
        /// <summary>
        /// Converts CPR_SpecularComponentEnum SCI and SCE into CM5Const.CM5SpecularComponentEnum,
        /// two rows.
        /// </summary>
        private static readonly Dictionary<CPR_SpecularComponentEnum, CM5Const.CM5SpecularComponentEnum> _cprSpecularComponentToSpecularComponent = new Dictionary<CPR_SpecularComponentEnum, CM5Const.CM5SpecularComponentEnum>()
        {
            { CPR_SpecularComponentEnum.SCI, CM5Const.CM5SpecularComponentEnum.SCI},
            { CPR_SpecularComponentEnum.SCE, CM5Const.CM5SpecularComponentEnum.SCE},
        };
        /// <summary>
        /// Outbound specular-component table from CM5Const.CM5SpecularComponentEnum to
        /// CPS_SpecularComponentEnum, SCI and SCE.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SpecularComponentEnum, CPS_SpecularComponentEnum> _specularComponentToCpsSpecularComponent = new Dictionary<CM5Const.CM5SpecularComponentEnum, CPS_SpecularComponentEnum>()
        {
            { CM5Const.CM5SpecularComponentEnum.SCI, CPS_SpecularComponentEnum.SCI},
            { CM5Const.CM5SpecularComponentEnum.SCE, CPS_SpecularComponentEnum.SCE},
        };

        /// <summary>
        /// Converts CER_OnOffAttributeEnum OFF and ON into the shared
        /// CM5Const.CM5OnOffAttributeEnum.
        /// </summary>
        private static readonly Dictionary<CER_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum> _cerOnOffAttributeToOnOffAttribute = new Dictionary<CER_OnOffAttributeEnum, CM5Const.CM5OnOffAttributeEnum>()
        {
            { CER_OnOffAttributeEnum.OFF, CM5Const.CM5OnOffAttributeEnum.OFF },
            { CER_OnOffAttributeEnum.ON, CM5Const.CM5OnOffAttributeEnum.ON },
        };
        /// <summary>
        /// Outbound leg of the CER pair, from CM5Const.CM5OnOffAttributeEnum to
        /// CES_OnOffAttributeEnum. Chaining gives CER OFF → CM5 OFF → CES OFF.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5OnOffAttributeEnum, CES_OnOffAttributeEnum> _onOffAttribulteToCesOnOffAttribute = new Dictionary<CM5Const.CM5OnOffAttributeEnum, CES_OnOffAttributeEnum>()
        {
            { CM5Const.CM5OnOffAttributeEnum.OFF, CES_OnOffAttributeEnum.OFF },
            { CM5Const.CM5OnOffAttributeEnum.ON, CES_OnOffAttributeEnum.ON },
        };

        /// <summary>
        /// Keyed by the CM5Const type, this table converts CM5Const.CM5ToleranceTypeEnum outward to
        /// TOR_ToleranceTypeEnum, with two rows: COLOR_VALUE and COLOR_EQUATION.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5ToleranceTypeEnum, TOR_ToleranceTypeEnum> _toleranceTypeToTorToleranceType = new Dictionary<CM5Const.CM5ToleranceTypeEnum, TOR_ToleranceTypeEnum>()
        {
            { CM5Const.CM5ToleranceTypeEnum.COLOR_VALUE, TOR_ToleranceTypeEnum.COLOR_VALUE },
            { CM5Const.CM5ToleranceTypeEnum.COLOR_EQUATION, TOR_ToleranceTypeEnum.COLOR_EQUATION },
        };

        /// <summary>
        /// Converts CM5Const.CM5EquationEnum to TOR_EquationEnum for five colour-difference
        /// equations: DE1976, CMC, DE1994, DE2000 and DE_HUNTER.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5EquationEnum, TOR_EquationEnum> _equationToTorEquation = new Dictionary<CM5Const.CM5EquationEnum, TOR_EquationEnum>()
        {
            { CM5Const.CM5EquationEnum.DE1976, TOR_EquationEnum.DE1976 },
            { CM5Const.CM5EquationEnum.CMC, TOR_EquationEnum.CMC },
            { CM5Const.CM5EquationEnum.DE1994, TOR_EquationEnum.DE1994 },
            { CM5Const.CM5EquationEnum.DE2000, TOR_EquationEnum.DE2000 },
            { CM5Const.CM5EquationEnum.DE_HUNTER, TOR_EquationEnum.DE_HUNTER },
        };

        /// <summary>
        /// Has the same five keys as the TOR equation table but yields TTR_EquationEnum, so one CM5
        /// equation such as CMC gives TOR CMC from one table and TTR CMC from the other.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5EquationEnum, TTR_EquationEnum> _equationToTtrEquation = new Dictionary<CM5Const.CM5EquationEnum, TTR_EquationEnum>()
        {
            { CM5Const.CM5EquationEnum.DE1976, TTR_EquationEnum.DE1976 },
            { CM5Const.CM5EquationEnum.CMC, TTR_EquationEnum.CMC },
            { CM5Const.CM5EquationEnum.DE1994, TTR_EquationEnum.DE1994 },
            { CM5Const.CM5EquationEnum.DE2000, TTR_EquationEnum.DE2000 },
            { CM5Const.CM5EquationEnum.DE_HUNTER, TTR_EquationEnum.DE_HUNTER },
        };

        /// <summary>
        /// The key type here is CM5Const.CM5WhiteCalPlateTypeEnum, which is separate from the
        /// CM5WhiteCalTypeEnum used by the CMR and CMS tables. Its two rows convert to
        /// CIR_WhiteCalTypeEnum BUILT_IN_WHITECAL_PLATE and USERCAL_WHITECAL_PLATE.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5WhiteCalPlateTypeEnum, CIR_WhiteCalTypeEnum> _whiteCalPlateTypeToCirWhiteCalType = new Dictionary<CM5Const.CM5WhiteCalPlateTypeEnum, CIR_WhiteCalTypeEnum>()
        {
            {CM5Const.CM5WhiteCalPlateTypeEnum.BUILT_IN_WHITECAL_PLATE, CIR_WhiteCalTypeEnum.BUILT_IN_WHITECAL_PLATE},
            {CM5Const.CM5WhiteCalPlateTypeEnum.USERCAL_WHITECAL_PLATE, CIR_WhiteCalTypeEnum.USERCAL_WHITECAL_PLATE},
        };
        /// <summary>
        /// Has the same two plate-type keys as the CIR table but yields CIS_WhiteCalTypeEnum. Both
        /// tables start from the CM5 side, so each plate type reaches both targets.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5WhiteCalPlateTypeEnum, CIS_WhiteCalTypeEnum> _whiteCalPlateTypeToCisWhiteCalType = new Dictionary<CM5Const.CM5WhiteCalPlateTypeEnum, CIS_WhiteCalTypeEnum>()
        {
            {CM5Const.CM5WhiteCalPlateTypeEnum.BUILT_IN_WHITECAL_PLATE, CIS_WhiteCalTypeEnum.BUILT_IN_WHITECAL_PLATE},
            {CM5Const.CM5WhiteCalPlateTypeEnum.USERCAL_WHITECAL_PLATE, CIS_WhiteCalTypeEnum.USERCAL_WHITECAL_PLATE},
        };

        /// <summary>
        /// Keyed by CM5Const.CM5SameMeasCondModeEnum, with only two rows, REFLECTANCE and
        /// REFLECTANCE_PLATE. Any other value of that key type has no row and converts to nothing
        /// in CDR_MeasCondModeEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SameMeasCondModeEnum, CDR_MeasCondModeEnum> _sameMeasCondModeToCdrMeasCondMode = new Dictionary<CM5Const.CM5SameMeasCondModeEnum, CDR_MeasCondModeEnum>()
        {
            { CM5Const.CM5SameMeasCondModeEnum.REFLECTANCE, CDR_MeasCondModeEnum.REFLECTANCE},
            { CM5Const.CM5SameMeasCondModeEnum.REFLECTANCE_PLATE, CDR_MeasCondModeEnum.REFLECTANCE_PLATE},
        };
        /// <summary>
        /// Converts a CM5Const.CM5MeasurementAreaEnum (LAV, MAV or SAV) to CDR_MeasCondAreaEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasurementAreaEnum, CDR_MeasCondAreaEnum> _measurementAreaToCdrMeasCondArea = new Dictionary<CM5Const.CM5MeasurementAreaEnum, CDR_MeasCondAreaEnum>()
        {
            { CM5Const.CM5MeasurementAreaEnum.LAV, CDR_MeasCondAreaEnum.LAV},
            { CM5Const.CM5MeasurementAreaEnum.MAV, CDR_MeasCondAreaEnum.MAV},
            { CM5Const.CM5MeasurementAreaEnum.SAV, CDR_MeasCondAreaEnum.SAV},
        };
        /// <summary>
        /// Converts a CM5Const.CM5SpecularComponentEnum (SCI or SCE) to CDR_SpecularComponentEnum.
        /// Together with the two CDR tables above, it turns a CM5 mode, area and specular setting
        /// into the three CDR parts.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SpecularComponentEnum, CDR_SpecularComponentEnum> _specularComponentToCdrSpecularComponent = new Dictionary<CM5Const.CM5SpecularComponentEnum, CDR_SpecularComponentEnum>()
        {
            { CM5Const.CM5SpecularComponentEnum.SCI, CDR_SpecularComponentEnum.SCI},
            { CM5Const.CM5SpecularComponentEnum.SCE, CDR_SpecularComponentEnum.SCE},
        };
        /// <summary>
        /// Has the same two-row key set as the CDR mode table, REFLECTANCE and REFLECTANCE_PLATE of
        /// CM5Const.CM5SameMeasCondModeEnum, but yields CDS_MeasCondModeEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SameMeasCondModeEnum, CDS_MeasCondModeEnum> _sameMeasCondModeToCdsMeasCondMode = new Dictionary<CM5Const.CM5SameMeasCondModeEnum, CDS_MeasCondModeEnum>()
        {
            { CM5Const.CM5SameMeasCondModeEnum.REFLECTANCE, CDS_MeasCondModeEnum.REFLECTANCE},
            { CM5Const.CM5SameMeasCondModeEnum.REFLECTANCE_PLATE, CDS_MeasCondModeEnum.REFLECTANCE_PLATE},
        };
        /// <summary>
        /// CDS counterpart of the CDR area table, from CM5Const.CM5MeasurementAreaEnum to
        /// CDS_MeasCondAreaEnum, three rows.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasurementAreaEnum, CDS_MeasCondAreaEnum> _measurementAreaToCdsMeasCondArea = new Dictionary<CM5Const.CM5MeasurementAreaEnum, CDS_MeasCondAreaEnum>()
        {
            { CM5Const.CM5MeasurementAreaEnum.LAV, CDS_MeasCondAreaEnum.LAV},
            { CM5Const.CM5MeasurementAreaEnum.MAV, CDS_MeasCondAreaEnum.MAV},
            { CM5Const.CM5MeasurementAreaEnum.SAV, CDS_MeasCondAreaEnum.SAV},
        };
        /// <summary>
        /// CDS counterpart of the CDR specular table, from CM5Const.CM5SpecularComponentEnum to
        /// CDS_SpecularComponentEnum, SCI and SCE.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SpecularComponentEnum, CDS_SpecularComponentEnum> _specularComponentToCdsSpecularComponent = new Dictionary<CM5Const.CM5SpecularComponentEnum, CDS_SpecularComponentEnum>()
        {
            { CM5Const.CM5SpecularComponentEnum.SCI, CDS_SpecularComponentEnum.SCI},
            { CM5Const.CM5SpecularComponentEnum.SCE, CDS_SpecularComponentEnum.SCE},
        };

        /// <summary>
        /// Maps TDR_DispCondObsEnum directly into the library's ObserverEnum, bypassing CM5Const:
        /// ANGLE2 → Angle2 and ANGLE10 → Angle10.
        /// </summary>
        private static readonly Dictionary<TDR_DispCondObsEnum, ObserverEnum> _tdrDispCondObsToObserver = new Dictionary<TDR_DispCondObsEnum, ObserverEnum>()
        {
            { TDR_DispCondObsEnum.ANGLE2, ObserverEnum.Angle2 },
            { TDR_DispCondObsEnum.ANGLE10, ObserverEnum.Angle10 },
        };
        /// <summary>
        /// Has 14 rows into the library's IlluminantEnum. Most names match, but ID50 becomes
        /// D50CutoffUV and ID65 becomes D65CutoffUV, and only these rows link those names. NONE has
        /// its own row and maps to IlluminantEnum.None.
        /// </summary>
        private static readonly Dictionary<TDR_DispCondIllEnum, IlluminantEnum> _tdrDispCondIllToIlluminant = new Dictionary<TDR_DispCondIllEnum, IlluminantEnum>()
        {
            { TDR_DispCondIllEnum.NONE, IlluminantEnum.None },
            { TDR_DispCondIllEnum.A, IlluminantEnum.A },
            { TDR_DispCondIllEnum.C, IlluminantEnum.C },
            { TDR_DispCondIllEnum.D50, IlluminantEnum.D50 },
            { TDR_DispCondIllEnum.D65, IlluminantEnum.D65 },
            { TDR_DispCondIllEnum.F2, IlluminantEnum.F2 },
            { TDR_DispCondIllEnum.F6, IlluminantEnum.F6 },
            { TDR_DispCondIllEnum.F7, IlluminantEnum.F7 },
            { TDR_DispCondIllEnum.F8, IlluminantEnum.F8 },
            { TDR_DispCondIllEnum.F10, IlluminantEnum.F10 },
            { TDR_DispCondIllEnum.F11, IlluminantEnum.F11 },
            { TDR_DispCondIllEnum.F12, IlluminantEnum.F12 },
            { TDR_DispCondIllEnum.ID50, IlluminantEnum.D50CutoffUV },
            { TDR_DispCondIllEnum.ID65, IlluminantEnum.D65CutoffUV },
        };

        /// <summary>
        /// Converts CM5Const.CM5MeasCondModeEnum outward to UCR_MeasCondModeEnum with four
        /// same-name rows. This is the mode part of the three UCR tables.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasCondModeEnum, UCR_MeasCondModeEnum> _measCondModeToUcrMeasCondMode = new Dictionary<CM5Const.CM5MeasCondModeEnum, UCR_MeasCondModeEnum>()
        {
            { CM5Const.CM5MeasCondModeEnum.REFLECTANCE, UCR_MeasCondModeEnum.REFLECTANCE },
            { CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE, UCR_MeasCondModeEnum.TRANSMITTANCE },
            { CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE, UCR_MeasCondModeEnum.REFLECTANCE_PLATE },
            { CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID, UCR_MeasCondModeEnum.TRANSMITTANCE_LIQUID },
        };
        /// <summary>
        /// UCR area part, from CM5Const.CM5MeasurementAreaEnum (LAV, MAV, SAV) to
        /// UCR_MeasCondAreaEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasurementAreaEnum, UCR_MeasCondAreaEnum> _measurementAreaToUcrMeasCondArea = new Dictionary<CM5Const.CM5MeasurementAreaEnum, UCR_MeasCondAreaEnum>()
        {
            { CM5Const.CM5MeasurementAreaEnum.LAV, UCR_MeasCondAreaEnum.LAV },
            { CM5Const.CM5MeasurementAreaEnum.MAV, UCR_MeasCondAreaEnum.MAV },
            { CM5Const.CM5MeasurementAreaEnum.SAV, UCR_MeasCondAreaEnum.SAV },
        };
        /// <summary>
        /// UCR specular part, from CM5Const.CM5SpecularComponentEnum (SCI, SCE) to
        /// UCR_SpecularComponentEnum.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SpecularComponentEnum, UCR_SpecularComponentEnum> _specularComponentToUcrSpecularComponent = new Dictionary<CM5Const.CM5SpecularComponentEnum, UCR_SpecularComponentEnum>()
        {
            { CM5Const.CM5SpecularComponentEnum.SCI, UCR_SpecularComponentEnum.SCI },
            { CM5Const.CM5SpecularComponentEnum.SCE, UCR_SpecularComponentEnum.SCE },
        };
        /// <summary>
        /// Mode part of the UCS set. It has the same four CM5 keys as the UCR mode table, so each
        /// CM5 mode yields the same-named member in both UCR and UCS.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasCondModeEnum, UCS_MeasCondModeEnum> _measCondModeToUcsMeasCondMode = new Dictionary<CM5Const.CM5MeasCondModeEnum, UCS_MeasCondModeEnum>()
        {
            { CM5Const.CM5MeasCondModeEnum.REFLECTANCE, UCS_MeasCondModeEnum.REFLECTANCE },
            { CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE, UCS_MeasCondModeEnum.TRANSMITTANCE },
            { CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE, UCS_MeasCondModeEnum.REFLECTANCE_PLATE },
            { CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID, UCS_MeasCondModeEnum.TRANSMITTANCE_LIQUID },
        };
        /// <summary>
        /// UCS area part, from CM5Const.CM5MeasurementAreaEnum to UCS_MeasCondAreaEnum, with the
        /// same three keys as the UCR area table.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5MeasurementAreaEnum, UCS_MeasCondAreaEnum> _measurementAreaToUcsMeasCondArea = new Dictionary<CM5Const.CM5MeasurementAreaEnum, UCS_MeasCondAreaEnum>()
        {
            { CM5Const.CM5MeasurementAreaEnum.LAV, UCS_MeasCondAreaEnum.LAV },
            { CM5Const.CM5MeasurementAreaEnum.MAV, UCS_MeasCondAreaEnum.MAV },
            { CM5Const.CM5MeasurementAreaEnum.SAV, UCS_MeasCondAreaEnum.SAV },
        };
        /// <summary>
        /// UCS specular part, from CM5Const.CM5SpecularComponentEnum to UCS_SpecularComponentEnum,
        /// SCI and SCE.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5SpecularComponentEnum, UCS_SpecularComponentEnum> _specularComponentToUcsSpecularComponent = new Dictionary<CM5Const.CM5SpecularComponentEnum, UCS_SpecularComponentEnum>()
        {
            { CM5Const.CM5SpecularComponentEnum.SCI, UCS_SpecularComponentEnum.SCI },
            { CM5Const.CM5SpecularComponentEnum.SCE, UCS_SpecularComponentEnum.SCE },
        };

        /// <summary>
        /// Converts ColorimetricConditionObserverEnum to the library ObserverEnum with the same two
        /// rows as the TDR observer table: ANGLE2 → Angle2, ANGLE10 → Angle10.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionObserverEnum, ObserverEnum> _colorimetricObserverToObserver = new Dictionary<ColorimetricConditionObserverEnum, ObserverEnum>()
        {
            { ColorimetricConditionObserverEnum.ANGLE2, ObserverEnum.Angle2 },
            { ColorimetricConditionObserverEnum.ANGLE10, ObserverEnum.Angle10 },
        };
        /// <summary>
        /// Has the same 14 rows as the TDR illuminant table, starting from
        /// ColorimetricConditionIlluminantEnum, including ID50 → D50CutoffUV and ID65 →
        /// D65CutoffUV. The two tables are separate objects, so a change to one does not affect the
        /// other.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionIlluminantEnum, IlluminantEnum> _colorimetricIlluminantToIlluminant = new Dictionary<ColorimetricConditionIlluminantEnum, IlluminantEnum>()
        {
            { ColorimetricConditionIlluminantEnum.NONE, IlluminantEnum.None },
            { ColorimetricConditionIlluminantEnum.A, IlluminantEnum.A },
            { ColorimetricConditionIlluminantEnum.C, IlluminantEnum.C },
            { ColorimetricConditionIlluminantEnum.D50, IlluminantEnum.D50 },
            { ColorimetricConditionIlluminantEnum.D65, IlluminantEnum.D65 },
            { ColorimetricConditionIlluminantEnum.F2, IlluminantEnum.F2 },
            { ColorimetricConditionIlluminantEnum.F6, IlluminantEnum.F6 },
            { ColorimetricConditionIlluminantEnum.F7, IlluminantEnum.F7 },
            { ColorimetricConditionIlluminantEnum.F8, IlluminantEnum.F8 },
            { ColorimetricConditionIlluminantEnum.F10, IlluminantEnum.F10 },
            { ColorimetricConditionIlluminantEnum.F11, IlluminantEnum.F11 },
            { ColorimetricConditionIlluminantEnum.F12, IlluminantEnum.F12 },
            { ColorimetricConditionIlluminantEnum.ID50, IlluminantEnum.D50CutoffUV },
            { ColorimetricConditionIlluminantEnum.ID65, IlluminantEnum.D65CutoffUV },
        };

        /// <summary>
        /// Goes from the library's ColorSpaceEnum out to TDS_DispCondColorSpaceEnum for three
        /// spaces, with HunterLab paired with HUNTER_LAB. Any other ColorSpaceEnum value has no row
        /// and makes the indexer throw.
        /// </summary>
        private static readonly Dictionary<ColorSpaceEnum, TDS_DispCondColorSpaceEnum> _colorSpaceToTdsDispCondColorSpace = new Dictionary<ColorSpaceEnum, TDS_DispCondColorSpaceEnum>()
        {
            { ColorSpaceEnum.LAB, TDS_DispCondColorSpaceEnum.LAB },
            { ColorSpaceEnum.HunterLab, TDS_DispCondColorSpaceEnum.HUNTER_LAB },
            { ColorSpaceEnum.XYZ, TDS_DispCondColorSpaceEnum.XYZ },
        };
        /// <summary>
        /// Inverse of the TDR observer table, from the library ObserverEnum to TDS_DispCondObsEnum:
        /// Angle2 → ANGLE2, Angle10 → ANGLE10.
        /// </summary>
        private static readonly Dictionary<ObserverEnum, TDS_DispCondObsEnum> _observerToTdsDispCondObs = new Dictionary<ObserverEnum, TDS_DispCondObsEnum>()
        {
            { ObserverEnum.Angle2, TDS_DispCondObsEnum.ANGLE2 },
            { ObserverEnum.Angle10, TDS_DispCondObsEnum.ANGLE10 },
        };
        /// <summary>
        /// Inverse direction of the TDR illuminant table, with 14 rows from the library
        /// IlluminantEnum to TDS_DispCondIllEnum. A round trip keeps the value, for example TDR
        /// ID65 → D65CutoffUV → TDS ID65 and TDR NONE → None → TDS NONE.
        /// </summary>
        private static readonly Dictionary<IlluminantEnum, TDS_DispCondIllEnum> _illuminantToTdsDispCondIll = new Dictionary<IlluminantEnum, TDS_DispCondIllEnum>()
        {
            { IlluminantEnum.None, TDS_DispCondIllEnum.NONE },
            { IlluminantEnum.A, TDS_DispCondIllEnum.A },
            { IlluminantEnum.C, TDS_DispCondIllEnum.C },
            { IlluminantEnum.D50, TDS_DispCondIllEnum.D50 },
            { IlluminantEnum.D65, TDS_DispCondIllEnum.D65 },
            { IlluminantEnum.F2, TDS_DispCondIllEnum.F2 },
            { IlluminantEnum.F6, TDS_DispCondIllEnum.F6 },
            { IlluminantEnum.F7, TDS_DispCondIllEnum.F7 },
            { IlluminantEnum.F8, TDS_DispCondIllEnum.F8 },
            { IlluminantEnum.F10, TDS_DispCondIllEnum.F10 },
            { IlluminantEnum.F11, TDS_DispCondIllEnum.F11 },
            { IlluminantEnum.F12, TDS_DispCondIllEnum.F12 },
            { IlluminantEnum.D50CutoffUV, TDS_DispCondIllEnum.ID50 },
            { IlluminantEnum.D65CutoffUV, TDS_DispCondIllEnum.ID65 },
        };

        /// <summary>
        /// Converts CM5Const.CM5ColorAbsoluteEnum outward to TIR_ColorAbsoluteEnum for five scales:
        /// GARDNER, IODINE, HAZEN_APHA, PHAMA_EU and US_PHAMA.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5ColorAbsoluteEnum, TIR_ColorAbsoluteEnum> _colorAbsoluteToTirColorAbsolute = new Dictionary<CM5Const.CM5ColorAbsoluteEnum, TIR_ColorAbsoluteEnum>()
        {
            { CM5Const.CM5ColorAbsoluteEnum.GARDNER, TIR_ColorAbsoluteEnum.GARDNER },
            { CM5Const.CM5ColorAbsoluteEnum.IODINE, TIR_ColorAbsoluteEnum.IODINE },
            { CM5Const.CM5ColorAbsoluteEnum.HAZEN_APHA, TIR_ColorAbsoluteEnum.HAZEN_APHA },
            { CM5Const.CM5ColorAbsoluteEnum.PHAMA_EU, TIR_ColorAbsoluteEnum.PHAMA_EU },
            { CM5Const.CM5ColorAbsoluteEnum.US_PHAMA, TIR_ColorAbsoluteEnum.US_PHAMA },
        };
        /// <summary>
        /// Has the same five CM5Const.CM5ColorAbsoluteEnum keys as the TIR table but yields
        /// RTR_ColorAbsoluteEnum, so each scale maps to its same-named member in both targets.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5ColorAbsoluteEnum, RTR_ColorAbsoluteEnum> _colorAbsoluteToRtrColorAbsolute = new Dictionary<CM5Const.CM5ColorAbsoluteEnum, RTR_ColorAbsoluteEnum>()
        {
            { CM5Const.CM5ColorAbsoluteEnum.GARDNER, RTR_ColorAbsoluteEnum.GARDNER },
            { CM5Const.CM5ColorAbsoluteEnum.IODINE, RTR_ColorAbsoluteEnum.IODINE },
            { CM5Const.CM5ColorAbsoluteEnum.HAZEN_APHA, RTR_ColorAbsoluteEnum.HAZEN_APHA },
            { CM5Const.CM5ColorAbsoluteEnum.PHAMA_EU, RTR_ColorAbsoluteEnum.PHAMA_EU },
            { CM5Const.CM5ColorAbsoluteEnum.US_PHAMA, RTR_ColorAbsoluteEnum.US_PHAMA },
        };

        /// <summary>
        /// AUTO becomes plain DE2000, and each fixed hue mode reaches the DE2000 variant that names
        /// its fixed hue. Check every row against the colour-difference type it should select
        /// before adding or reordering hue modes.
        /// </summary>
        private static readonly Dictionary<CM5Const.CM5HueModeEnum, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum> _hueModeToColorimetricType = new Dictionary<CM5Const.CM5HueModeEnum, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum>()
        {
            { CM5Const.CM5HueModeEnum.AUTO, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum.DE2000 },
            { CM5Const.CM5HueModeEnum.B_FIXED, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum.DE2000BFixed },
            { CM5Const.CM5HueModeEnum.BY_FIXED, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum.DE2000BYFixed },
            { CM5Const.CM5HueModeEnum.Y_FIXED, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum.DE2000YFixed },
            { CM5Const.CM5HueModeEnum.GY_FIXED, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum.DE2000GYFixed },
            { CM5Const.CM5HueModeEnum.R_FIXED, DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum.DE2000RFixed },
        };

        /// <summary>
        /// Has 20 rows from CustomDisplayColorValueEnum to CM5Const.CM5ColorValueEnum, covering the
        /// XYZ, Yxy, Lab, LCh, Hunter, whiteness, yellowness, blue reflectance and ISO brightness
        /// items. There is no LCH_L key; the L item appears only as LAB_L.
        /// </summary>
        private static readonly Dictionary<CustomDisplayColorValueEnum, CM5Const.CM5ColorValueEnum> _customDisplayDispCondItemValueToCm5ColorValue = new Dictionary<CustomDisplayColorValueEnum, CM5Const.CM5ColorValueEnum>()
        {
            {CustomDisplayColorValueEnum.XYZ_X , CM5Const.CM5ColorValueEnum.XYZ_X },
            {CustomDisplayColorValueEnum.XYZ_Y , CM5Const.CM5ColorValueEnum.XYZ_Y },
            {CustomDisplayColorValueEnum.XYZ_Z , CM5Const.CM5ColorValueEnum.XYZ_Z },
            {CustomDisplayColorValueEnum.YXY_X , CM5Const.CM5ColorValueEnum.YXY_X },
            {CustomDisplayColorValueEnum.YXY_Y, CM5Const.CM5ColorValueEnum.YXY_Y },
            {CustomDisplayColorValueEnum.LAB_L , CM5Const.CM5ColorValueEnum.LAB_L },
            {CustomDisplayColorValueEnum.LAB_A , CM5Const.CM5ColorValueEnum.LAB_A },
            {CustomDisplayColorValueEnum.LAB_B , CM5Const.CM5ColorValueEnum.LAB_B },
            {CustomDisplayColorValueEnum.LCH_C , CM5Const.CM5ColorValueEnum.LCH_C },
            {CustomDisplayColorValueEnum.LCH_H , CM5Const.CM5ColorValueEnum.LCH_H },
            {CustomDisplayColorValueEnum.HUNTER_L, CM5Const.CM5ColorValueEnum.HUNTER_L },
            {CustomDisplayColorValueEnum.HUNTER_A , CM5Const.CM5ColorValueEnum.HUNTER_A },
            {CustomDisplayColorValueEnum.HUNTER_B , CM5Const.CM5ColorValueEnum.HUNTER_B },
            {CustomDisplayColorValueEnum.WHITENESS_E313_73 , CM5Const.CM5ColorValueEnum.WHITENESS_E313_73 },
            {CustomDisplayColorValueEnum.WHITENESS_E313_96 , CM5Const.CM5ColorValueEnum.WHITENESS_E313_96 },
            {CustomDisplayColorValueEnum.YELLOWNESS_E313_73 , CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73 },
            {CustomDisplayColorValueEnum.YELLOWNESS_D1925 , CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925 },
            {CustomDisplayColorValueEnum.YELLOWNESS_E313_96 , CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96 },
            {CustomDisplayColorValueEnum.BLUE_REFLECTANCE_WB_E313_73 , CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73 },
            {CustomDisplayColorValueEnum.ISO_BRIGHTNESS , CM5Const.CM5ColorValueEnum.ISO_BRIGHTNESS },
        };

        /// <summary>
        /// Keyed by the same CustomDisplayColorValueEnum, but only for the five equation items
        /// DE1976, CMC, DE1994, DE2000 and DE_HUNTER. None of these keys appears in the 20-row
        /// colour-value table above, so any given item has a row in at most one of the two tables.
        /// </summary>
        private static readonly Dictionary<CustomDisplayColorValueEnum, CM5Const.CM5EquationEnum> _customDisplayDispCondItemValueToCm5Equation = new Dictionary<CustomDisplayColorValueEnum, CM5Const.CM5EquationEnum>()
        {
            {CustomDisplayColorValueEnum.DE1976, CM5Const.CM5EquationEnum.DE1976 },
            {CustomDisplayColorValueEnum.CMC, CM5Const.CM5EquationEnum.CMC },
            {CustomDisplayColorValueEnum.DE1994, CM5Const.CM5EquationEnum.DE1994 },
            {CustomDisplayColorValueEnum.DE2000, CM5Const.CM5EquationEnum.DE2000 },
            {CustomDisplayColorValueEnum.DE_HUNTER, CM5Const.CM5EquationEnum.DE_HUNTER },
        };
        #endregion
    }
}
