/*
 * Builds lookup tables that link CM-5 setting enums to ID strings, and a few to bool values or to
 * another enum, so a setting can be turned into its ID string and back. The constructor creates
 * every dictionary empty and then calls Initialize, which fills each with a fixed set of entries;
 * nothing in this class changes them after that. Most tables come in mirrored pairs: one keyed by
 * the enum and one keyed by the value, holding the same pairs reversed. Some ID strings appear in
 * several tables, so tables can be chained to move between different enum types for the same
 * setting.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using DradeVio.Hathor.Libs.Core.Property;

namespace Control
{
    // --------------------------------------------------------------------
    //  CLASS :     CM5IDResourceConverterAdapter
    /// <summary>
    ///     This class is to handle ID string and CM5 constant conversion
    ///     in the light of CM-5 model.
    /// </summary>
    // --------------------------------------------------------------------
    public class CM5IDResourceConverterAdapter
    {
        #region Declaration

        /// <summary>
        /// Date Fromat
        /// </summary>
        public Dictionary<CM5Const.CM5DateFormatEnum, String> DateFormatTableCM5 { get; private set; }
        /// <summary>
        /// Reverse of DateFormatTableCM5: each of the three date-format ID strings leads back to
        /// its enum, so "ID_DATE_MDY" gives MDY. String keys use the default comparer, so lookups
        /// are case-sensitive and a string that differs only in case is not found.
        /// </summary>
        public Dictionary<String, CM5Const.CM5DateFormatEnum> DateFormatIDTableCM5 { get; private set; }

        /// <summary>
        /// language
        /// </summary>
        public Dictionary<CM5Const.CM5LanguageEnum, String> LanguageTableCM5 { get; private set; }
        /// <summary>
        /// Reverse of LanguageTableCM5 for the eight languages. A string with no entry, such as a
        /// misspelled ID, makes the indexer throw KeyNotFoundException, while TryGetValue returns
        /// false and leaves the enum at its default.
        /// </summary>
        public Dictionary<String, CM5Const.CM5LanguageEnum> LanguageIDTableCM5 { get; private set; }

        /// <summary>
        /// UsbDataFileFormat
        /// </summary>
        public Dictionary<CM5InstSettingsData.UsbDataFileFormatEnum, String> UsbDataFileFormatTableCM5 { get; private set; }
        /// <summary>
        /// Maps the three USB data-file-format ID strings back to UsbDataFileFormatEnum. That enum
        /// is reached through CM5InstSettingsData rather than CM5Const, like the ToleranceTypeEnum
        /// used further down.
        /// </summary>
        public Dictionary<String, CM5InstSettingsData.UsbDataFileFormatEnum> UsbDataFileFormatIDTableCM5 { get; private set; }

        /// <summary>
        /// Baudrate
        /// </summary>
        public Dictionary<CM5Const.CM5BaudrateEnum, String> BaudrateTableCM5 { get; private set; }
        /// <summary>
        /// Maps the three baud-rate ID strings back to Item4800, Item9600 and Item19200. Any rate
        /// outside these three has no entry in either direction.
        /// </summary>
        public Dictionary<String, CM5Const.CM5BaudrateEnum> BaudrateIDTableCM5 { get; private set; }

        /// <summary>
        /// External power-on button lock
        /// </summary>
        public Dictionary<CM5Const.CM5OnOffAttributeEnum, bool> OnOffAttributeTableCM5 { get; private set; }
        /// <summary>
        /// Keyed by bool, so it has only two possible keys, and Initialize fills both: false gives
        /// OFF and true gives ON. An indexer lookup on this table therefore cannot miss.
        /// </summary>
        public Dictionary<bool, CM5Const.CM5OnOffAttributeEnum> OnOffAttributeIDTableCM5 { get; private set; }

        /// <summary>
        /// Auto slide mode
        /// </summary>
        public Dictionary<CM5Const.CM5ValidInvalidEnum, bool> ValidInvalidTableCM5 { get; private set; }
        /// <summary>
        /// Has the same two-key bool shape as OnOffAttributeIDTableCM5: false gives Invalid and
        /// true gives Valid. Both keys are filled, so every bool resolves.
        /// </summary>
        public Dictionary<bool, CM5Const.CM5ValidInvalidEnum> ValidInvalidIDTableCM5 { get; private set; }

        /// <summary>
        /// Measurement Type
        /// </summary>
        public Dictionary<CM5Const.CM5MeasCondModeEnum, String> MeasurementTypeTableCM5 { get; private set; }
        /// <summary>
        /// ID string to CM5MeasCondModeEnum for the four measurement types. MeasTypeResourceTable
        /// and CalibPlateMeasTypeTableCM5 hold the same strings as values, so a string read from
        /// either of them also resolves here to a CM5MeasCondModeEnum.
        /// </summary>
        public Dictionary<String, CM5Const.CM5MeasCondModeEnum> MeasurementTypeIDTableCM5 { get; private set; }

        /// <summary>
        /// Measurement Area
        /// </summary>
        public Dictionary<CM5Const.CM5MeasurementAreaEnum, String> MeasurementAreaTableCM5 { get; private set; }
        /// <summary>
        /// ID string to CM5MeasurementAreaEnum. MeasAreaResourceTable and
        /// CalibPlateMeasAreaTableCM5 produce the same three strings, so this table also turns
        /// their output back into the CM5 enum.
        /// </summary>
        public Dictionary<String, CM5Const.CM5MeasurementAreaEnum> MeasurementAreaIDTableCM5 { get; private set; }

        /// <summary>
        /// SpecularComponent
        /// </summary>
        public Dictionary<CM5Const.CM5SpecularComponentEnum, String> SpecularComponentTableCM5 { get; private set; }
        /// <summary>
        /// ID string to CM5SpecularComponentEnum. Its two strings are shared with
        /// MeasCodModeResourceTable, which starts from the separate SpecularComponent type, so the
        /// two enum types meet through these strings.
        /// </summary>
        public Dictionary<String, CM5Const.CM5SpecularComponentEnum> SpecularComponentIDTableCM5 { get; private set; }


        /// <summary>
        /// ShutterStatus
        /// </summary>
        public Dictionary<CM5Const.CM5ShutterStatusEnum, String> ShutterStatusTableCM5 { get; private set; }
        /// <summary>
        /// Maps the Close and Open shutter ID strings back to CM5ShutterStatusEnum. It has only two
        /// entries, and no other status is recognised.
        /// </summary>
        public Dictionary<String, CM5Const.CM5ShutterStatusEnum> ShutterStatusIDTableCM5 { get; private set; }

        /// <summary>
        /// Calibration Mode
        /// </summary>
        public Dictionary<CM5Const.CM5WhiteCalTypeEnum, String> CalibrationModeTableCM5 { get; private set; }
        /// <summary>
        /// Calibration-mode ID string to CM5WhiteCalTypeEnum. The forward table pairs WhiteTile
        /// with the WHITE_CALIBRATION string and UserCal with the USER_CALIBRATION string.
        /// </summary>
        public Dictionary<String, CM5Const.CM5WhiteCalTypeEnum> CalibrationModeIDTableCM5 { get; private set; }

        /// <summary>
        /// Observer
        /// </summary>
        public Dictionary<ColorimetricConditionObserverEnum, String> ColorimetricConditionObserverTableCM5 { get; private set; }
        /// <summary>
        /// Observer ID string back to ColorimetricConditionObserverEnum, either Obs2 or Obs10. The
        /// strings carry no CM5 marker, but this is still a separate dictionary owned by this
        /// instance.
        /// </summary>
        public Dictionary<String, ColorimetricConditionObserverEnum> ColorimetricConditionObserverIDTableCM5 { get; private set; }

        /// <summary>
        /// Illuminant1
        /// </summary>
        public Dictionary<ColorimetricConditionIlluminantEnum, String> ColorimetricConditionIlluminant1TableCM5 { get; private set; }
        /// <summary>
        /// Reverse of the first-illuminant table. It has no NONE entry, so looking up
        /// "ID_ILLM_NONE" here fails; only ColorimetricConditionIlluminant2IDTableCM5 resolves that
        /// string.
        /// </summary>
        public Dictionary<String, ColorimetricConditionIlluminantEnum> ColorimetricConditionIlluminant1IDTableCM5 { get; private set; }

        /// <summary>
        /// Illuminant2
        /// </summary>
        public Dictionary<ColorimetricConditionIlluminantEnum, String> ColorimetricConditionIlluminant2TableCM5 { get; private set; }
        /// <summary>
        /// Reverse of the second-illuminant table, which has the thirteen illuminants of the first
        /// table plus NONE. The two tables are separate dictionary objects that happen to share
        /// keys, so editing one leaves the other as it is.
        /// </summary>
        public Dictionary<String, ColorimetricConditionIlluminantEnum> ColorimetricConditionIlluminant2IDTableCM5 { get; private set; }

        /// <summary>
        /// ColorSpace
        /// </summary>
        public Dictionary<ColorimetricConditionColorSpaceEnum, String> ColorimetricConditionColorSpaceTableCM5 { get; private set; }
        /// <summary>
        /// Colorimetric color-space ID string back to ColorimetricConditionColorSpaceEnum, twelve
        /// entries. ColorSpaceTable and CustomDisplayColorSpaceTableCM5 use other enum types and
        /// other strings, so a string from those tables is not found here.
        /// </summary>
        public Dictionary<String, ColorimetricConditionColorSpaceEnum> ColorimetricConditionColorSpaceIDTableCM5 { get; private set; }

        /// <summary>
        /// Equation
        /// </summary>
        public Dictionary<ColorimetricConditionEquationEnum, String> ColorimetricConditionEquationTableCM5 { get; private set; }
        /// <summary>
        /// Equation ID string to ColorimetricConditionEquationEnum. NONE has its own string,
        /// "ID_EQUATION_NONE", so "no equation" round-trips like any other choice.
        /// </summary>
        public Dictionary<String, ColorimetricConditionEquationEnum> ColorimetricConditionEquationIDTableCM5 { get; private set; }

        /// <summary>
        /// Color Index
        /// </summary>
        public Dictionary<ColorimetricConditionColorIndexEnum, String> ColorimetricConditionColorIndexTableCM5 { get; private set; }
        /// <summary>
        /// Color-index ID string to ColorimetricConditionColorIndexEnum, nine entries including
        /// NONE. Each string here ends in _CM5, while the custom display strings for indices with
        /// similar names do not, so the two sets of strings are not interchangeable.
        /// </summary>
        public Dictionary<String, ColorimetricConditionColorIndexEnum> ColorimetricConditionColorIndexIDTableCM5 { get; private set; }

        /// <summary>
        /// Huemode
        /// </summary>
        public Dictionary<CM5Const.CM5HueModeEnum, String> HueModeTableCM5 { get; private set; }
        /// <summary>
        /// Hue-mode ID string to CM5HueModeEnum, six entries with AUTO among them.
        /// </summary>
        public Dictionary<String, CM5Const.CM5HueModeEnum> HueModeIDTableCM5 { get; private set; }

        /// <summary>
        /// Custom Display Data Settings Item
        /// </summary>
        public Dictionary<CustomDiplayDispCondItemEnum, String> CustomDiplayDataSettingsItemTableCM5 { get; private set; }
        /// <summary>
        /// Custom display item ID string to CustomDiplayDispCondItemEnum, seven entries. Member
        /// names and strings differ in spelling (TAGET_DATA_ILLUMINANT1 pairs with a string
        /// containing TARGET_DATA_ILLUMINANT1), so the string cannot be built from the member name;
        /// look it up here.
        /// </summary>
        public Dictionary<String, CustomDiplayDispCondItemEnum> CustomDiplayDataSettingsItemIDTableCM5 { get; private set; }

        /// <summary>
        /// Color Space
        /// </summary>
        public Dictionary<CustomDisplayColorValueEnum, String> CustomDisplayColorSpaceTableCM5 { get; private set; }
        /// <summary>
        /// Custom display ID string to CustomDisplayColorValueEnum, thirty-eight entries from NONE
        /// to WIHunter. As with the item table, the string is not derived mechanically from the
        /// member name, so this table is the only link between them.
        /// </summary>
        public Dictionary<String, CustomDisplayColorValueEnum> CustomDisplayColorSpaceIDTableCM5 { get; private set; }

        /// <summary>
        /// Spctral Data Display
        /// </summary>
        public Dictionary<CM5Const.CM5DataAttrEnum, String> SpectralDataDisplayTableCM5 { get; private set; }
        /// <summary>
        /// Spectral-display ID string to CM5DataAttrEnum for the four choices: reflectance or
        /// absorbance, each plain or with a wavelength.
        /// </summary>
        public Dictionary<String, CM5Const.CM5DataAttrEnum> SpectralDataDisplayIDTableCM5 { get; private set; }

        /// <summary>
        /// Spectral Data Display ON/OFF
        /// </summary>
        public Dictionary<CM5Const.CM5OnOffAttributeEnum, String> SpectralDataDisplayOnOffTableCM5 { get; private set; }
        /// <summary>
        /// Maps "ID_STCONFIG_SYSTEM_OFF" and "ID_STCONFIG_SYSTEM_ON" to CM5OnOffAttributeEnum. The
        /// same enum type also keys OnOffAttributeTableCM5, which maps it to bool instead, so the
        /// two tables give different value types for one member.
        /// </summary>
        public Dictionary<String, CM5Const.CM5OnOffAttributeEnum> SpectralDataDisplayOnOffIDTableCM5 { get; private set; }

        /// <summary>
        /// Wavelength
        /// </summary>
        public Dictionary<CM5Const.CM5WavelengthEnum, String> WavelengthTableCM5 { get; private set; }
        /// <summary>
        /// Wavelength ID string to CM5WavelengthEnum: NONE plus Wave360 to Wave740 in steps of ten.
        /// That makes 39 wavelength members and 40 entries in all.
        /// </summary>
        public Dictionary<String, CM5Const.CM5WavelengthEnum> WavelengthIDTableCM5 { get; private set; }

        /// <summary>
        /// Tolerance
        /// </summary>
        public Dictionary<CM5InstSettingsData.ToleranceTypeEnum, CM5Const.CM5ToleranceTypeEnum> DefaultToleranceTypeTable { get; private set; }
        /// <summary>
        /// Tolerance color-value enum to ID string, 21 entries. Its reverse is the next table, and
        /// the two must hold the same pairs.
        /// </summary>
        public Dictionary<DefaultToleranceColorValueEnum, String> DefaultToleranceColorSpaceTableCM5 { get; private set; }
        /// <summary>
        /// Reverse of DefaultToleranceColorSpaceTableCM5. For example "ID_TOLERANCE_DWIE_313_96"
        /// gives DWIE31396, so the string and the member name differ only in how the suffix is
        /// written.
        /// </summary>
        public Dictionary<String, DefaultToleranceColorValueEnum> DefaultToleranceColorSpaceIDTableCM5 { get; private set; }
        /// <summary>
        /// Tolerance equation enum to ID string, five entries. The pairing is fixed only by this
        /// table, because several member names don't match the text of their strings.
        /// </summary>
        public Dictionary<DefaultToleranceEquationEnum, String> DefaultToleranceEquationTableCM5 { get; private set; }
        /// <summary>
        /// Reverse of DefaultToleranceEquationTableCM5. For example "ID_TOLERANCE_DEST94" gives
        /// DEABL and "ID_TOLERANCE_DE00" gives DEABab, so conversions must go through these tables
        /// rather than name matching.
        /// </summary>
        public Dictionary<String, DefaultToleranceEquationEnum> DefaultToleranceEquationIDTableCM5 { get; private set; }
        /// <summary>
        /// Enum to bool: NotExist gives false and Exist gives true.
        /// </summary>
        public Dictionary<DefaultToleranceUsePresenceEnum, bool> DefaultToleranceUsePresenceTableCM5 { get; private set; }
        /// <summary>
        /// Bool-keyed reverse of DefaultToleranceUsePresenceTableCM5. Both bool keys are filled, so
        /// any bool resolves: false gives NotExist and true gives Exist.
        /// </summary>
        public Dictionary<bool, DefaultToleranceUsePresenceEnum> DefaultToleranceUsePresenceIDTableCM5 { get; private set; }

        // --------------------------------------------------------
        // ID STRING for Measurement Settings
        // --------------------------------------------------------
        public Dictionary<MeasuredType, String> MeasTypeResourceTable { get; private set; }
        /// <summary>
        /// Maps MeasurementArea members to the same strings MeasurementAreaTableCM5 gives for LAV,
        /// MAV and SAV. Chaining through MeasurementAreaIDTableCM5 therefore converts MAV_8mm to
        /// "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV" and then to CM5MeasurementAreaEnum.MAV.
        /// </summary>
        public Dictionary<MeasurementArea, String> MeasAreaResourceTable { get; private set; }
        /// <summary>
        /// Maps SpecularComponent SCI and SCE to the strings that SpecularComponentTableCM5 uses.
        /// Feeding the result to SpecularComponentIDTableCM5 turns SpecularComponent.SCE into
        /// CM5SpecularComponentEnum.SCE.
        /// </summary>
        public Dictionary<SpecularComponent, String> MeasCodModeResourceTable { get; private set; }
        /// <summary>
        /// Holds three output color spaces with their own ID strings, and no reverse table here.
        /// Unlike the other tables its setter is public, so a caller can replace the whole
        /// dictionary after construction, and the entries Initialize added then stay only with the
        /// old object.
        /// </summary>
        public Dictionary<ColorSpace, String> ColorSpaceTable { get; set; }

        // --------------------------------------------------------
        // ID STRING for Measurement Settings
        // --------------------------------------------------------
        public Dictionary<CM5Const.CM5SameMeasCondModeEnum, String> CalibPlateMeasTypeTableCM5 { get; private set; }
        /// <summary>
        /// Holds the same three area pairs as MeasurementAreaTableCM5, but as a separate object.
        /// CalibPlateMeasTypeTableCM5 above covers only Reflectance and PetriDish, so a
        /// calibration-plate lookup for any other type finds nothing.
        /// </summary>
        public Dictionary<CM5Const.CM5MeasurementAreaEnum, String> CalibPlateMeasAreaTableCM5 { get; private set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CM5IDResourceConverterAdapter"/> class.
        /// </summary>
        public CM5IDResourceConverterAdapter()
        {
            // Every table is created empty here, before Initialize runs. Initialize calls Add on
            // each property, so a table left unassigned here would make construction fail with
            // NullReferenceException. Each adapter instance gets its own dictionaries, and no
            // table is shared between instances.
            DateFormatTableCM5 = new Dictionary<CM5Const.CM5DateFormatEnum, String>();
            DateFormatIDTableCM5 = new Dictionary<String, CM5Const.CM5DateFormatEnum>();
            LanguageTableCM5 = new Dictionary<CM5Const.CM5LanguageEnum, String>();
            LanguageIDTableCM5 = new Dictionary<String, CM5Const.CM5LanguageEnum>();
            UsbDataFileFormatTableCM5 = new Dictionary<CM5InstSettingsData.UsbDataFileFormatEnum, String>();
            UsbDataFileFormatIDTableCM5 = new Dictionary<String, CM5InstSettingsData.UsbDataFileFormatEnum>();
            BaudrateTableCM5 = new Dictionary<CM5Const.CM5BaudrateEnum, String>();
            BaudrateIDTableCM5 = new Dictionary<String, CM5Const.CM5BaudrateEnum>();
            OnOffAttributeTableCM5 = new Dictionary<CM5Const.CM5OnOffAttributeEnum, bool>();
            OnOffAttributeIDTableCM5 = new Dictionary<bool, CM5Const.CM5OnOffAttributeEnum>();
            ValidInvalidTableCM5 = new Dictionary<CM5Const.CM5ValidInvalidEnum, bool>();
            ValidInvalidIDTableCM5 = new Dictionary<bool, CM5Const.CM5ValidInvalidEnum>();
            MeasurementTypeTableCM5 = new Dictionary<CM5Const.CM5MeasCondModeEnum, String>();
            MeasurementTypeIDTableCM5 = new Dictionary<String, CM5Const.CM5MeasCondModeEnum>();
            MeasurementAreaTableCM5 = new Dictionary<CM5Const.CM5MeasurementAreaEnum, String>();
            MeasurementAreaIDTableCM5 = new Dictionary<String, CM5Const.CM5MeasurementAreaEnum>();
            SpecularComponentTableCM5 = new Dictionary<CM5Const.CM5SpecularComponentEnum, String>();
            SpecularComponentIDTableCM5 = new Dictionary<String, CM5Const.CM5SpecularComponentEnum>();
            ShutterStatusTableCM5 = new Dictionary<CM5Const.CM5ShutterStatusEnum, String>();
            ShutterStatusIDTableCM5 = new Dictionary<String, CM5Const.CM5ShutterStatusEnum>();
            CalibrationModeTableCM5 = new Dictionary<CM5Const.CM5WhiteCalTypeEnum, String>();
            CalibrationModeIDTableCM5 = new Dictionary<String, CM5Const.CM5WhiteCalTypeEnum>();
            ColorimetricConditionObserverTableCM5 = new Dictionary<ColorimetricConditionObserverEnum, String>();
            ColorimetricConditionObserverIDTableCM5 = new Dictionary<String, ColorimetricConditionObserverEnum>();
            ColorimetricConditionIlluminant1TableCM5 = new Dictionary<ColorimetricConditionIlluminantEnum, String>();
            ColorimetricConditionIlluminant1IDTableCM5 = new Dictionary<String, ColorimetricConditionIlluminantEnum>();
            ColorimetricConditionIlluminant2TableCM5 = new Dictionary<ColorimetricConditionIlluminantEnum, String>();
            ColorimetricConditionIlluminant2IDTableCM5 = new Dictionary<String, ColorimetricConditionIlluminantEnum>();
            ColorimetricConditionColorSpaceTableCM5 = new Dictionary<ColorimetricConditionColorSpaceEnum, String>();
            ColorimetricConditionColorSpaceIDTableCM5 = new Dictionary<String, ColorimetricConditionColorSpaceEnum>();
            ColorimetricConditionEquationTableCM5 = new Dictionary<ColorimetricConditionEquationEnum, String>();
            ColorimetricConditionEquationIDTableCM5 = new Dictionary<String, ColorimetricConditionEquationEnum>();
            ColorimetricConditionColorIndexTableCM5 = new Dictionary<ColorimetricConditionColorIndexEnum, String>();
            ColorimetricConditionColorIndexIDTableCM5 = new Dictionary<String, ColorimetricConditionColorIndexEnum>();
            HueModeTableCM5 = new Dictionary<CM5Const.CM5HueModeEnum, String>();
            HueModeIDTableCM5 = new Dictionary<String, CM5Const.CM5HueModeEnum>();
            CustomDiplayDataSettingsItemTableCM5 = new Dictionary<CustomDiplayDispCondItemEnum, String>();
            CustomDiplayDataSettingsItemIDTableCM5 = new Dictionary<String, CustomDiplayDispCondItemEnum>();
            CustomDisplayColorSpaceTableCM5 = new Dictionary<CustomDisplayColorValueEnum, String>();
            CustomDisplayColorSpaceIDTableCM5 = new Dictionary<String, CustomDisplayColorValueEnum>();
            SpectralDataDisplayTableCM5 = new Dictionary<CM5Const.CM5DataAttrEnum, String>();
            SpectralDataDisplayIDTableCM5 = new Dictionary<String, CM5Const.CM5DataAttrEnum>();
            // Written with the lower-case string alias, which is the same type as String, so it
            // matches the property declared with String.
            SpectralDataDisplayOnOffTableCM5 = new Dictionary<CM5Const.CM5OnOffAttributeEnum, string>();
            SpectralDataDisplayOnOffIDTableCM5 = new Dictionary<String, CM5Const.CM5OnOffAttributeEnum>();
            WavelengthTableCM5 = new Dictionary<CM5Const.CM5WavelengthEnum, String>();
            WavelengthIDTableCM5 = new Dictionary<String, CM5Const.CM5WavelengthEnum>();
            // Maps one tolerance enum to another, with no string in between. Only this direction
            // exists, so going from CM5ToleranceTypeEnum back to ToleranceTypeEnum needs a search
            // over the values.
            DefaultToleranceTypeTable = new Dictionary<CM5InstSettingsData.ToleranceTypeEnum, CM5Const.CM5ToleranceTypeEnum>();
            DefaultToleranceColorSpaceTableCM5 = new Dictionary<DefaultToleranceColorValueEnum, String>();
            DefaultToleranceColorSpaceIDTableCM5 = new Dictionary<String, DefaultToleranceColorValueEnum>();
            DefaultToleranceEquationTableCM5 = new Dictionary<DefaultToleranceEquationEnum, string>();
            DefaultToleranceEquationIDTableCM5 = new Dictionary<String, DefaultToleranceEquationEnum>();
            DefaultToleranceUsePresenceTableCM5 = new Dictionary<DefaultToleranceUsePresenceEnum, bool>();
            DefaultToleranceUsePresenceIDTableCM5 = new Dictionary<bool, DefaultToleranceUsePresenceEnum>();
            // These four tables start from enum types without the CM5 prefix. Initialize later
            // fills them with strings that partly repeat the CM5 tables' strings.
            MeasTypeResourceTable = new Dictionary<MeasuredType, String>();
            MeasAreaResourceTable = new Dictionary<MeasurementArea, String>();
            MeasCodModeResourceTable = new Dictionary<SpecularComponent, String>();
            // Assigned like the rest, but a later assignment through the public setter can replace
            // it. Initialize only runs here, so a replacement dictionary gets none of these
            // entries unless the caller adds them.
            ColorSpaceTable = new Dictionary<ColorSpace, string>();
            // The calibration-plate tables are keyed by CM5SameMeasCondModeEnum and
            // CM5MeasurementAreaEnum. They map only in the enum-to-string direction, with no
            // reverse table.
            CalibPlateMeasTypeTableCM5 = new Dictionary<CM5Const.CM5SameMeasCondModeEnum, String>();
            CalibPlateMeasAreaTableCM5 = new Dictionary<CM5Const.CM5MeasurementAreaEnum, String>();

            // Filling comes last, after every property holds a dictionary. If any Add throws, for
            // example ArgumentException on a repeated key, the exception leaves the constructor
            // and no adapter is created, so every entry added in Initialize must be unique within
            // its table.
            Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {

            // --------------------------------------------------------
            // Date Format
            // --------------------------------------------------------
            this.DateFormatTableCM5.Add(CM5Const.CM5DateFormatEnum.YMD, "ID_DATE_YMD");
            // Each enum member may appear only once per forward table, since Dictionary.Add throws
            // ArgumentException on a repeated key. Lookups do not depend on the order of these Add
            // calls.
            this.DateFormatTableCM5.Add(CM5Const.CM5DateFormatEnum.MDY, "ID_DATE_MDY");
            this.DateFormatTableCM5.Add(CM5Const.CM5DateFormatEnum.DMY, "ID_DATE_DMY");

            // The reverse entries must mirror the forward ones exactly. DateFormatTableCM5[YMD]
            // gives "ID_DATE_YMD", and DateFormatIDTableCM5["ID_DATE_YMD"] gives YMD again. Adding
            // a member to one table but not the other breaks that round trip, with no error until
            // the missing key is looked up.
            this.DateFormatIDTableCM5.Add("ID_DATE_YMD", CM5Const.CM5DateFormatEnum.YMD);
            this.DateFormatIDTableCM5.Add("ID_DATE_MDY", CM5Const.CM5DateFormatEnum.MDY);
            this.DateFormatIDTableCM5.Add("ID_DATE_DMY", CM5Const.CM5DateFormatEnum.DMY);

            // --------------------------------------------------------
            // Language
            // --------------------------------------------------------
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.US, "ID_LANGUAGE_US");
            // The eight language members each get a distinct string. Distinctness matters because
            // the strings become keys in LanguageIDTableCM5, where a repeated string would throw
            // during construction.
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.JP, "ID_LANGUAGE_JP");
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.DE, "ID_LANGUAGE_DE");
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.FR, "ID_LANGUAGE_FR");
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.ES, "ID_LANGUAGE_ES");
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.IT, "ID_LANGUAGE_IT");
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.CH, "ID_LANGUAGE_CH");
            this.LanguageTableCM5.Add(CM5Const.CM5LanguageEnum.PT, "ID_LANGUAGE_PT");

            // Mirrors the language entries string by string: "ID_LANGUAGE_DE" gives DE, and so on
            // for all eight.
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_US", CM5Const.CM5LanguageEnum.US);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_JP", CM5Const.CM5LanguageEnum.JP);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_DE", CM5Const.CM5LanguageEnum.DE);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_FR", CM5Const.CM5LanguageEnum.FR);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_ES", CM5Const.CM5LanguageEnum.ES);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_IT", CM5Const.CM5LanguageEnum.IT);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_CH", CM5Const.CM5LanguageEnum.CH);
            this.LanguageIDTableCM5.Add("ID_LANGUAGE_PT", CM5Const.CM5LanguageEnum.PT);

            // --------------------------------------------------------
            // UsbDataFileFormat
            // --------------------------------------------------------
            this.UsbDataFileFormatTableCM5.Add(CM5InstSettingsData.UsbDataFileFormatEnum.CM_S100W_FORMAT, "ID_USB_DATA_FILE_FORMAT_CM_S100W");
            // The USB format strings follow the member names with FORMAT dropped: CSV_FORMAT_1
            // gives "ID_USB_DATA_FILE_FORMAT_CSV_1". CM_S100W_FORMAT is handled the same way.
            this.UsbDataFileFormatTableCM5.Add(CM5InstSettingsData.UsbDataFileFormatEnum.CSV_FORMAT_1, "ID_USB_DATA_FILE_FORMAT_CSV_1");
            this.UsbDataFileFormatTableCM5.Add(CM5InstSettingsData.UsbDataFileFormatEnum.CSV_FORMAT_2, "ID_USB_DATA_FILE_FORMAT_CSV_2");
                 
            // Reverse USB format entries. Each of the three strings must match the forward value
            // character for character, or the round trip fails.
            this.UsbDataFileFormatIDTableCM5.Add("ID_USB_DATA_FILE_FORMAT_CM_S100W", CM5InstSettingsData.UsbDataFileFormatEnum.CM_S100W_FORMAT);
            this.UsbDataFileFormatIDTableCM5.Add("ID_USB_DATA_FILE_FORMAT_CSV_1", CM5InstSettingsData.UsbDataFileFormatEnum.CSV_FORMAT_1);
            this.UsbDataFileFormatIDTableCM5.Add("ID_USB_DATA_FILE_FORMAT_CSV_2", CM5InstSettingsData.UsbDataFileFormatEnum.CSV_FORMAT_2);
            

            // --------------------------------------------------------
            // Baudrate
            // --------------------------------------------------------
            this.BaudrateTableCM5.Add(CM5Const.CM5BaudrateEnum.Item4800, "ID_BAUDRATE_4800BPS");
            // The baud-rate strings add a BPS suffix to the number in the member name: Item9600
            // gives "ID_BAUDRATE_9600BPS".
            this.BaudrateTableCM5.Add(CM5Const.CM5BaudrateEnum.Item9600, "ID_BAUDRATE_9600BPS");
            this.BaudrateTableCM5.Add(CM5Const.CM5BaudrateEnum.Item19200, "ID_BAUDRATE_19200BPS");

            // Reverse baud-rate entries: "ID_BAUDRATE_19200BPS" gives Item19200.
            this.BaudrateIDTableCM5.Add("ID_BAUDRATE_4800BPS", CM5Const.CM5BaudrateEnum.Item4800);
            this.BaudrateIDTableCM5.Add("ID_BAUDRATE_9600BPS", CM5Const.CM5BaudrateEnum.Item9600);
            this.BaudrateIDTableCM5.Add("ID_BAUDRATE_19200BPS", CM5Const.CM5BaudrateEnum.Item19200);

            // --------------------------------------------------------
            // External power-on button lock
            // --------------------------------------------------------
            this.OnOffAttributeTableCM5.Add(CM5Const.CM5OnOffAttributeEnum.OFF, false);
            // With OFF mapped to false and ON to true, OnOffAttributeTableCM5[ON] yields true, and
            // OnOffAttributeIDTableCM5 maps that value back to ON.
            this.OnOffAttributeTableCM5.Add(CM5Const.CM5OnOffAttributeEnum.ON, true);

            // Both bool keys are added, false then true. A third Add with either key would throw,
            // so this table can never grow beyond two entries.
            this.OnOffAttributeIDTableCM5.Add(false, CM5Const.CM5OnOffAttributeEnum.OFF);
            this.OnOffAttributeIDTableCM5.Add(true, CM5Const.CM5OnOffAttributeEnum.ON);

            // --------------------------------------------------------
            // Auto slide mode
            // --------------------------------------------------------
            this.ValidInvalidTableCM5.Add(CM5Const.CM5ValidInvalidEnum.Invalid, false);
            // Invalid maps to false and Valid to true. This is the same shape as the on/off table,
            // but with a different enum type.
            this.ValidInvalidTableCM5.Add(CM5Const.CM5ValidInvalidEnum.Valid, true);

            // Both bool keys are filled, so ValidInvalidIDTableCM5[x] succeeds for any bool x.
            this.ValidInvalidIDTableCM5.Add(false, CM5Const.CM5ValidInvalidEnum.Invalid);
            this.ValidInvalidIDTableCM5.Add(true, CM5Const.CM5ValidInvalidEnum.Valid);

            // --------------------------------------------------------
            // Measurement Type
            // --------------------------------------------------------
            this.MeasurementTypeTableCM5.Add(CM5Const.CM5MeasCondModeEnum.Reflectance, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE");
            // These four strings reappear word for word in MeasTypeResourceTable, and two of them
            // in CalibPlateMeasTypeTableCM5. Changing a string here without changing it there
            // breaks any chain between those tables.
            this.MeasurementTypeTableCM5.Add(CM5Const.CM5MeasCondModeEnum.Transmittance, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_TRANSMITTANCE");
            this.MeasurementTypeTableCM5.Add(CM5Const.CM5MeasCondModeEnum.PetriDish, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH");
            this.MeasurementTypeTableCM5.Add(CM5Const.CM5MeasCondModeEnum.Liquid, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_LIQUID");

            // Reverse measurement-type entries, keyed by the strings shared with
            // MeasTypeResourceTable and CalibPlateMeasTypeTableCM5.
            this.MeasurementTypeIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE", CM5Const.CM5MeasCondModeEnum.Reflectance);
            this.MeasurementTypeIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_TRANSMITTANCE", CM5Const.CM5MeasCondModeEnum.Transmittance);
            this.MeasurementTypeIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH", CM5Const.CM5MeasCondModeEnum.PetriDish);
            this.MeasurementTypeIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_LIQUID", CM5Const.CM5MeasCondModeEnum.Liquid);

            // --------------------------------------------------------
            // Measurement Area
            // --------------------------------------------------------
            this.MeasurementAreaTableCM5.Add(CM5Const.CM5MeasurementAreaEnum.LAV, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV");
            // The three area strings are shared with MeasAreaResourceTable and
            // CalibPlateMeasAreaTableCM5, so all three tables must be edited together.
            this.MeasurementAreaTableCM5.Add(CM5Const.CM5MeasurementAreaEnum.MAV, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV");
            this.MeasurementAreaTableCM5.Add(CM5Const.CM5MeasurementAreaEnum.SAV, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV");

            // Reverse area entries. With these, a string from any of the three area tables
            // resolves to LAV, MAV or SAV.
            this.MeasurementAreaIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV", CM5Const.CM5MeasurementAreaEnum.LAV);
            this.MeasurementAreaIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV", CM5Const.CM5MeasurementAreaEnum.MAV);
            this.MeasurementAreaIDTableCM5.Add("ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV", CM5Const.CM5MeasurementAreaEnum.SAV);

            // --------------------------------------------------------
            // SpecularComponent
            // --------------------------------------------------------
            this.SpecularComponentTableCM5.Add(CM5Const.CM5SpecularComponentEnum.SCI, "ID_STCONFIG_MEASCOND_SC_I");
            // SCI and SCE map to strings ending in SC_I and SC_E. MeasCodModeResourceTable repeats
            // both strings for the SpecularComponent type.
            this.SpecularComponentTableCM5.Add(CM5Const.CM5SpecularComponentEnum.SCE, "ID_STCONFIG_MEASCOND_SC_E");

            // Reverse specular-component entries: "ID_STCONFIG_MEASCOND_SC_I" gives SCI.
            this.SpecularComponentIDTableCM5.Add("ID_STCONFIG_MEASCOND_SC_I", CM5Const.CM5SpecularComponentEnum.SCI);
            this.SpecularComponentIDTableCM5.Add("ID_STCONFIG_MEASCOND_SC_E", CM5Const.CM5SpecularComponentEnum.SCE);

            // --------------------------------------------------------
            // Shutter State
            // --------------------------------------------------------
            this.ShutterStatusTableCM5.Add(CM5Const.CM5ShutterStatusEnum.Close, "ID_STCONFIG_MEASCOND_SHUTTER_STATUS_CLOSE");
            // Close is added before Open. Only the pairing matters for lookups, not this order.
            this.ShutterStatusTableCM5.Add(CM5Const.CM5ShutterStatusEnum.Open, "ID_STCONFIG_MEASCOND_SHUTTER_STATUS_OPEN");

            // Reverse shutter entries. Each string appears once, so the reverse Add calls cannot
            // collide.
            this.ShutterStatusIDTableCM5.Add("ID_STCONFIG_MEASCOND_SHUTTER_STATUS_CLOSE", CM5Const.CM5ShutterStatusEnum.Close);
            this.ShutterStatusIDTableCM5.Add("ID_STCONFIG_MEASCOND_SHUTTER_STATUS_OPEN", CM5Const.CM5ShutterStatusEnum.Open);

            // --------------------------------------------------------
            // Calibration Mode
            // --------------------------------------------------------
            this.CalibrationModeTableCM5.Add(CM5Const.CM5WhiteCalTypeEnum.WhiteTile, "ID_STCONFIG_MEASCOND_CALIBRATION_MODE_WHITE_CALIBRATION");
            // WhiteTile pairs with the white-calibration string and UserCal with the
            // user-calibration string; these are the only two calibration modes mapped.
            this.CalibrationModeTableCM5.Add(CM5Const.CM5WhiteCalTypeEnum.UserCal, "ID_STCONFIG_MEASCOND_CALIBRATION_MODE_USER_CALIBRATION");

            // Reverse calibration-mode entries:
            // "ID_STCONFIG_MEASCOND_CALIBRATION_MODE_USER_CALIBRATION" gives UserCal.
            this.CalibrationModeIDTableCM5.Add("ID_STCONFIG_MEASCOND_CALIBRATION_MODE_WHITE_CALIBRATION", CM5Const.CM5WhiteCalTypeEnum.WhiteTile);
            this.CalibrationModeIDTableCM5.Add("ID_STCONFIG_MEASCOND_CALIBRATION_MODE_USER_CALIBRATION", CM5Const.CM5WhiteCalTypeEnum.UserCal);

            // --------------------------------------------------------
            // Observer
            // --------------------------------------------------------
            this.ColorimetricConditionObserverTableCM5.Add(ColorimetricConditionObserverEnum.Obs2, "ID_OBSERVER_2");
            // Obs2 gives "ID_OBSERVER_2" and Obs10 gives "ID_OBSERVER_10"; the number in the
            // string follows the number in the member name.
            this.ColorimetricConditionObserverTableCM5.Add(ColorimetricConditionObserverEnum.Obs10, "ID_OBSERVER_10");

            // Reverse observer entries for the same two members.
            this.ColorimetricConditionObserverIDTableCM5.Add("ID_OBSERVER_2", ColorimetricConditionObserverEnum.Obs2);
            this.ColorimetricConditionObserverIDTableCM5.Add("ID_OBSERVER_10", ColorimetricConditionObserverEnum.Obs10);

            // --------------------------------------------------------
            // Illuminant1
            // --------------------------------------------------------
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.A, "ID_ILLM_A");
            // The first-illuminant table gets thirteen entries, A through ID65, and no NONE. Each
            // string is "ID_ILLM_" followed by the member name.
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.C, "ID_ILLM_C");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.D50, "ID_ILLM_D50");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.D65, "ID_ILLM_D65");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F2, "ID_ILLM_F2");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F6, "ID_ILLM_F6");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F7, "ID_ILLM_F7");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F8, "ID_ILLM_F8");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F10, "ID_ILLM_F10");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F11, "ID_ILLM_F11");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.F12, "ID_ILLM_F12");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.ID50, "ID_ILLM_ID50");
            this.ColorimetricConditionIlluminant1TableCM5.Add(ColorimetricConditionIlluminantEnum.ID65, "ID_ILLM_ID65");

            // Reverse of the thirteen first-illuminant entries. "ID_ILLM_NONE" is not added here,
            // so it fails to resolve in this table.
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_A", ColorimetricConditionIlluminantEnum.A);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_C", ColorimetricConditionIlluminantEnum.C);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_D50", ColorimetricConditionIlluminantEnum.D50);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_D65", ColorimetricConditionIlluminantEnum.D65);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F2", ColorimetricConditionIlluminantEnum.F2);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F6", ColorimetricConditionIlluminantEnum.F6);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F7", ColorimetricConditionIlluminantEnum.F7);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F8", ColorimetricConditionIlluminantEnum.F8);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F10", ColorimetricConditionIlluminantEnum.F10);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F11", ColorimetricConditionIlluminantEnum.F11);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_F12", ColorimetricConditionIlluminantEnum.F12);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_ID50", ColorimetricConditionIlluminantEnum.ID50);
            this.ColorimetricConditionIlluminant1IDTableCM5.Add("ID_ILLM_ID65", ColorimetricConditionIlluminantEnum.ID65);

            // --------------------------------------------------------
            // Illuminant2
            // --------------------------------------------------------
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.A, "ID_ILLM_A");
            // The second-illuminant table repeats the first table's thirteen entries one by one
            // into its own dictionary before adding NONE.
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.C, "ID_ILLM_C");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.D50, "ID_ILLM_D50");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.D65, "ID_ILLM_D65");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F2, "ID_ILLM_F2");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F6, "ID_ILLM_F6");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F7, "ID_ILLM_F7");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F8, "ID_ILLM_F8");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F10, "ID_ILLM_F10");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F11, "ID_ILLM_F11");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.F12, "ID_ILLM_F12");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.ID50, "ID_ILLM_ID50");
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.ID65, "ID_ILLM_ID65");
            // NONE exists only in the second-illuminant tables, so it is a choice for the second
            // illuminant but not for the first.
            this.ColorimetricConditionIlluminant2TableCM5.Add(ColorimetricConditionIlluminantEnum.NONE, "ID_ILLM_NONE");

            // Reverse second-illuminant entries, repeating the first table's strings as keys in a
            // separate dictionary.
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_A", ColorimetricConditionIlluminantEnum.A);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_C", ColorimetricConditionIlluminantEnum.C);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_D50", ColorimetricConditionIlluminantEnum.D50);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_D65", ColorimetricConditionIlluminantEnum.D65);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F2", ColorimetricConditionIlluminantEnum.F2);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F6", ColorimetricConditionIlluminantEnum.F6);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F7", ColorimetricConditionIlluminantEnum.F7);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F8", ColorimetricConditionIlluminantEnum.F8);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F10", ColorimetricConditionIlluminantEnum.F10);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F11", ColorimetricConditionIlluminantEnum.F11);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_F12", ColorimetricConditionIlluminantEnum.F12);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_ID50", ColorimetricConditionIlluminantEnum.ID50);
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_ID65", ColorimetricConditionIlluminantEnum.ID65);
            // Completes the fourteen reverse entries; "ID_ILLM_NONE" resolves to NONE only here.
            this.ColorimetricConditionIlluminant2IDTableCM5.Add("ID_ILLM_NONE", ColorimetricConditionIlluminantEnum.NONE);

            // --------------------------------------------------------
            // ColorSpace
            // --------------------------------------------------------
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.Lab, "ID_COLORSPACE_LAB");
            // LAB_H gives "ID_COLORSPACE_LABH" and Lab gives "ID_COLORSPACE_LAB". The strings drop
            // the underscore, so they cannot be built by copying the member name.
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.LCH, "ID_COLORSPACE_LCH");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.LAB_H, "ID_COLORSPACE_LABH");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.YXY, "ID_COLORSPACE_YXY");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.XYZ, "ID_COLORSPACE_XYZ");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.MUNC, "ID_COLORSPACE_MUNC");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.MUND65, "ID_COLORSPACE_MUND65");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.GARDNER, "ID_COLORSPACE_GARDNER");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.IODINE, "ID_COLORSPACE_IODINE");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.HAZEN_APHA, "ID_COLORSPACE_HAZEN_APHA");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.PHAMA_EU, "ID_COLORSPACE_PHAMA_EU");
            this.ColorimetricConditionColorSpaceTableCM5.Add(ColorimetricConditionColorSpaceEnum.US_PHAMA, "ID_COLORSPACE_US_PHAMA");

            // Reverse color-space entries. "ID_COLORSPACE_LABH" gives LAB_H, and
            // "ID_COLORSPACE_LAB" gives Lab.
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_LAB", ColorimetricConditionColorSpaceEnum.Lab);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_LCH", ColorimetricConditionColorSpaceEnum.LCH);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_LABH", ColorimetricConditionColorSpaceEnum.LAB_H);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_YXY", ColorimetricConditionColorSpaceEnum.YXY);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_XYZ", ColorimetricConditionColorSpaceEnum.XYZ);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_MUNC", ColorimetricConditionColorSpaceEnum.MUNC);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_MUND65", ColorimetricConditionColorSpaceEnum.MUND65);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_GARDNER", ColorimetricConditionColorSpaceEnum.GARDNER);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_IODINE", ColorimetricConditionColorSpaceEnum.IODINE);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_HAZEN_APHA", ColorimetricConditionColorSpaceEnum.HAZEN_APHA);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_PHAMA_EU", ColorimetricConditionColorSpaceEnum.PHAMA_EU);
            this.ColorimetricConditionColorSpaceIDTableCM5.Add("ID_COLORSPACE_US_PHAMA", ColorimetricConditionColorSpaceEnum.US_PHAMA);
            
            // --------------------------------------------------------
            // Equation
            // --------------------------------------------------------
            this.ColorimetricConditionEquationTableCM5.Add(ColorimetricConditionEquationEnum.NONE, "ID_EQUATION_NONE");
            // Six equation entries, starting with NONE. EabHunter gives "ID_EQUATION_EAB_HUNTER"
            // and Eab gives "ID_EQUATION_EAB".
            this.ColorimetricConditionEquationTableCM5.Add(ColorimetricConditionEquationEnum.Eab, "ID_EQUATION_EAB");
            this.ColorimetricConditionEquationTableCM5.Add(ColorimetricConditionEquationEnum.CMC, "ID_EQUATION_CMC");
            this.ColorimetricConditionEquationTableCM5.Add(ColorimetricConditionEquationEnum.E94, "ID_EQUATION_E94");
            this.ColorimetricConditionEquationTableCM5.Add(ColorimetricConditionEquationEnum.E00, "ID_EQUATION_E00");
            this.ColorimetricConditionEquationTableCM5.Add(ColorimetricConditionEquationEnum.EabHunter, "ID_EQUATION_EAB_HUNTER");

            // Reverse equation entries. These strings differ from the custom display and tolerance
            // equation strings, so each table family resolves only its own strings.
            this.ColorimetricConditionEquationIDTableCM5.Add("ID_EQUATION_NONE", ColorimetricConditionEquationEnum.NONE);
            this.ColorimetricConditionEquationIDTableCM5.Add("ID_EQUATION_EAB", ColorimetricConditionEquationEnum.Eab);
            this.ColorimetricConditionEquationIDTableCM5.Add("ID_EQUATION_CMC", ColorimetricConditionEquationEnum.CMC);
            this.ColorimetricConditionEquationIDTableCM5.Add("ID_EQUATION_E94", ColorimetricConditionEquationEnum.E94);
            this.ColorimetricConditionEquationIDTableCM5.Add("ID_EQUATION_E00", ColorimetricConditionEquationEnum.E00);
            this.ColorimetricConditionEquationIDTableCM5.Add("ID_EQUATION_EAB_HUNTER", ColorimetricConditionEquationEnum.EabHunter);

            // --------------------------------------------------------
            // Color Index
            // --------------------------------------------------------
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.NONE, "ID_COLORINDEX_NONE_CM5");
            // Nine color-index entries, all ending in _CM5. NONE is included so that "no index"
            // round-trips.
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.WI_E313_73, "ID_COLORINDEX_WI_E313_73_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.WI_E313_96, "ID_COLORINDEX_WI_E313_96_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.YI_E313_73, "ID_COLORINDEX_YI_E313_73_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.YI_D1925, "ID_COLORINDEX_YI_D1925_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.YI_E313_96, "ID_COLORINDEX_YI_E313_96_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.WB_E313_73, "ID_COLORINDEX_WB_E313_73_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.ISO_BRIGHTNESS, "ID_COLORINDEX_ISO_BRIGHTNESS_CM5");
            this.ColorimetricConditionColorIndexTableCM5.Add(ColorimetricConditionColorIndexEnum.WI_HUNTER, "ID_COLORINDEX_WI_HUNTER_CM5");

            // Reverse color-index entries: "ID_COLORINDEX_YI_D1925_CM5" gives YI_D1925.
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_NONE_CM5", ColorimetricConditionColorIndexEnum.NONE);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_WI_E313_73_CM5", ColorimetricConditionColorIndexEnum.WI_E313_73);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_WI_E313_96_CM5", ColorimetricConditionColorIndexEnum.WI_E313_96);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_YI_E313_73_CM5", ColorimetricConditionColorIndexEnum.YI_E313_73);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_YI_D1925_CM5", ColorimetricConditionColorIndexEnum.YI_D1925);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_YI_E313_96_CM5", ColorimetricConditionColorIndexEnum.YI_E313_96);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_WB_E313_73_CM5", ColorimetricConditionColorIndexEnum.WB_E313_73);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_ISO_BRIGHTNESS_CM5", ColorimetricConditionColorIndexEnum.ISO_BRIGHTNESS);
            this.ColorimetricConditionColorIndexIDTableCM5.Add("ID_COLORINDEX_WI_HUNTER_CM5", ColorimetricConditionColorIndexEnum.WI_HUNTER);

            // --------------------------------------------------------
            // Huemode
            // --------------------------------------------------------
            this.HueModeTableCM5.Add(CM5Const.CM5HueModeEnum.AUTO, "ID_HUEMODE_AUTO");
            // AUTO plus five hue modes (B, BY, Y, GY, R), each given "ID_HUEMODE_" plus the member
            // name.
            this.HueModeTableCM5.Add(CM5Const.CM5HueModeEnum.B, "ID_HUEMODE_B");
            this.HueModeTableCM5.Add(CM5Const.CM5HueModeEnum.BY, "ID_HUEMODE_BY");
            this.HueModeTableCM5.Add(CM5Const.CM5HueModeEnum.Y, "ID_HUEMODE_Y");
            this.HueModeTableCM5.Add(CM5Const.CM5HueModeEnum.GY, "ID_HUEMODE_GY");
            this.HueModeTableCM5.Add(CM5Const.CM5HueModeEnum.R, "ID_HUEMODE_R");

            // Reverse hue-mode entries for the same six members.
            this.HueModeIDTableCM5.Add("ID_HUEMODE_AUTO", CM5Const.CM5HueModeEnum.AUTO);
            this.HueModeIDTableCM5.Add("ID_HUEMODE_B", CM5Const.CM5HueModeEnum.B);
            this.HueModeIDTableCM5.Add("ID_HUEMODE_BY", CM5Const.CM5HueModeEnum.BY);
            this.HueModeIDTableCM5.Add("ID_HUEMODE_Y", CM5Const.CM5HueModeEnum.Y);
            this.HueModeIDTableCM5.Add("ID_HUEMODE_GY", CM5Const.CM5HueModeEnum.GY);
            this.HueModeIDTableCM5.Add("ID_HUEMODE_R", CM5Const.CM5HueModeEnum.R);

            // --------------------------------------------------------
            // Custom Display Data Settings Item
            // --------------------------------------------------------
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.NONE,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_NONE");
            // The item member names use SMP and TAGET, while the strings spell out SAMPLE and
            // TARGET. For example SMP_DATA_ILLUMINANT1 gives a string ending in
            // SAMPLE_DATA_ILLUMINANT1.
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.SMP_DATA_ILLUMINANT1,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_SAMPLE_DATA_ILLUMINANT1");
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.TAGET_DATA_ILLUMINANT1,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_TARGET_DATA_ILLUMINANT1");
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.COLOR_DIFF_ILLUMINANT1,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_COLOR_DIFF_ILLUMINANT1");
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.SMP_DATA_ILLUMINANT2,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_SAMPLE_DATA_ILLUMINANT2");
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.TAGET_DATA_ILLUMINANT2,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_TARGET_DATA_ILLUMINANT2");
            this.CustomDiplayDataSettingsItemTableCM5.Add(CustomDiplayDispCondItemEnum.COLOR_DIFF_ILLUMINANT2,
                "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_COLOR_DIFF_ILLUMINANT2");

            // Reverse custom display item entries. All seven strings, including the NONE string,
            // must match the forward values exactly.
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_NONE",
                CustomDiplayDispCondItemEnum.NONE);
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_SAMPLE_DATA_ILLUMINANT1",
                CustomDiplayDispCondItemEnum.SMP_DATA_ILLUMINANT1);
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_TARGET_DATA_ILLUMINANT1",
                CustomDiplayDispCondItemEnum.TAGET_DATA_ILLUMINANT1);
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_COLOR_DIFF_ILLUMINANT1",
                CustomDiplayDispCondItemEnum.COLOR_DIFF_ILLUMINANT1);
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_SAMPLE_DATA_ILLUMINANT2",
                CustomDiplayDispCondItemEnum.SMP_DATA_ILLUMINANT2);
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_TARGET_DATA_ILLUMINANT2",
                CustomDiplayDispCondItemEnum.TAGET_DATA_ILLUMINANT2);
            this.CustomDiplayDataSettingsItemIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_COLOR_DIFF_ILLUMINANT2",
                CustomDiplayDispCondItemEnum.COLOR_DIFF_ILLUMINANT2);

            // --------------------------------------------------------
            // Custom Display Color Space
            // --------------------------------------------------------
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.NONE, "ID_CUSTOM_NONE");
            // Thirty-eight custom display entries. Most strings are "ID_CUSTOM_" plus an
            // upper-case form of the member name, but several are not (see below), so always
            // convert through the table.
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.X, "ID_CUSTOM_X");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Y, "ID_CUSTOM_Y");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Z, "ID_CUSTOM_Z");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.sx, "ID_CUSTOM_SX");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.sy, "ID_CUSTOM_SY");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Lst, "ID_CUSTOM_LST");
            // Asst gives "ID_CUSTOM_SAST" and Bsst gives "ID_CUSTOM_SBST", so the string does not
            // follow the member name here.
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Asst, "ID_CUSTOM_SAST");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Bsst, "ID_CUSTOM_SBST");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Cst, "ID_CUSTOM_CST");
            // Hst gives "ID_CUSTOM_SH", and Cst, just above, gives "ID_CUSTOM_CST". These two
            // neighbours follow different patterns.
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.Hst, "ID_CUSTOM_SH");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.L, "ID_CUSTOM_L");
            // The lower-case members a and b give "ID_CUSTOM_SA" and "ID_CUSTOM_SB", while L gives
            // "ID_CUSTOM_L".
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.a, "ID_CUSTOM_SA");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.b, "ID_CUSTOM_SB");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.MunsellHueC, "ID_CUSTOM_MUNSELL_HUE_ANGLE2_C");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.MunsellValueC, "ID_CUSTOM_MUNSELL_VALUE_ANGLE2_C");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.MunsellChromaC, "ID_CUSTOM_MUNSELL_CHROMA_ANGLE2_C");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.MunsellHueD65, "ID_CUSTOM_MUNSELL_HUE_ANGLE2_D65");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.MunsellValueD65, "ID_CUSTOM_MUNSELL_VALUE_ANGLE2_D65");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.MunsellChromaD65, "ID_CUSTOM_MUNSELL_CHROMA_ANGLE2_D65");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.WIE313_73, "ID_CUSTOM_WI_E313_73");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.WIE313_96, "ID_CUSTOM_WI_E313_96");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.YIE313_73, "ID_CUSTOM_YI_E313_73");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.YID1925, "ID_CUSTOM_YI_D1925");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.YIE313_96, "ID_CUSTOM_YI_E313_96");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.WBE313_73, "ID_CUSTOM_WB_E313_73");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.ISO_BRIGHTNESS, "ID_CUSTOM_ISO_BRIGHTNESS");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.TintGardner, "ID_CUSTOM_GARDNER");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.TintIodine, "ID_CUSTOM_IODINE");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.TintAPHA, "ID_CUSTOM_HAZEN_APHA");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.TintPhHAMAEU, "ID_CUSTOM_PHAMA_EU");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.TintUSPhHAMA, "ID_CUSTOM_US_PHAMA");
            // The colour-difference members pair with strings that don't echo their names:
            // DestHueA gives "ID_CUSTOM_DESTSASB", DE94 gives "ID_CUSTOM_DEST94", and DEabHunter
            // gives "ID_CUSTOM_DEHUN".
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.DestHueA, "ID_CUSTOM_DESTSASB");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.DECMC, "ID_CUSTOM_CMC");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.DE94, "ID_CUSTOM_DEST94");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.DE2000, "ID_CUSTOM_DE00");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.DEabHunter, "ID_CUSTOM_DEHUN");
            this.CustomDisplayColorSpaceTableCM5.Add(CustomDisplayColorValueEnum.WIHunter, "ID_CUSTOM_WI_HUNTER");

            // Reverse custom display entries, thirty-eight in all. Every string key must be
            // distinct, which holds because each forward value appears once.
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_NONE", CustomDisplayColorValueEnum.NONE);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_X", CustomDisplayColorValueEnum.X);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_Y", CustomDisplayColorValueEnum.Y);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_Z", CustomDisplayColorValueEnum.Z);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SX", CustomDisplayColorValueEnum.sx);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SY", CustomDisplayColorValueEnum.sy);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_LST", CustomDisplayColorValueEnum.Lst);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SAST", CustomDisplayColorValueEnum.Asst);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SBST", CustomDisplayColorValueEnum.Bsst);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_CST", CustomDisplayColorValueEnum.Cst);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SH", CustomDisplayColorValueEnum.Hst);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_L", CustomDisplayColorValueEnum.L);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SA", CustomDisplayColorValueEnum.a);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_SB", CustomDisplayColorValueEnum.b);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_MUNSELL_HUE_ANGLE2_C", CustomDisplayColorValueEnum.MunsellHueC);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_MUNSELL_VALUE_ANGLE2_C", CustomDisplayColorValueEnum.MunsellValueC);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_MUNSELL_CHROMA_ANGLE2_C", CustomDisplayColorValueEnum.MunsellChromaC);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_MUNSELL_HUE_ANGLE2_D65", CustomDisplayColorValueEnum.MunsellHueD65);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_MUNSELL_VALUE_ANGLE2_D65", CustomDisplayColorValueEnum.MunsellValueD65);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_MUNSELL_CHROMA_ANGLE2_D65", CustomDisplayColorValueEnum.MunsellChromaD65);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_WI_E313_73", CustomDisplayColorValueEnum.WIE313_73);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_WI_E313_96", CustomDisplayColorValueEnum.WIE313_96);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_YI_E313_73", CustomDisplayColorValueEnum.YIE313_73);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_YI_D1925", CustomDisplayColorValueEnum.YID1925);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_YI_E313_96", CustomDisplayColorValueEnum.YIE313_96);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_WB_E313_73", CustomDisplayColorValueEnum.WBE313_73);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_ISO_BRIGHTNESS", CustomDisplayColorValueEnum.ISO_BRIGHTNESS);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_GARDNER", CustomDisplayColorValueEnum.TintGardner);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_IODINE", CustomDisplayColorValueEnum.TintIodine);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_HAZEN_APHA", CustomDisplayColorValueEnum.TintAPHA);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_PHAMA_EU", CustomDisplayColorValueEnum.TintPhHAMAEU);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_US_PHAMA", CustomDisplayColorValueEnum.TintUSPhHAMA);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_DESTSASB", CustomDisplayColorValueEnum.DestHueA);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_CMC", CustomDisplayColorValueEnum.DECMC);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_DEST94", CustomDisplayColorValueEnum.DE94);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_DE00", CustomDisplayColorValueEnum.DE2000);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_DEHUN", CustomDisplayColorValueEnum.DEabHunter);
            this.CustomDisplayColorSpaceIDTableCM5.Add("ID_CUSTOM_WI_HUNTER", CustomDisplayColorValueEnum.WIHunter);

            // --------------------------------------------------------
            // Spctral Data Display
            // --------------------------------------------------------
            this.SpectralDataDisplayTableCM5.Add(CM5Const.CM5DataAttrEnum.Reflectance,
                "ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_REFLECTANCE");
            // Four spectral-display entries. The WithWL members pair with strings ending in
            // SPEC_WAVELENGTH.
            this.SpectralDataDisplayTableCM5.Add(CM5Const.CM5DataAttrEnum.ReflectanceWithWL,
                "ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_REFLECTANCE_SPEC_WAVELENGTH");
            this.SpectralDataDisplayTableCM5.Add(CM5Const.CM5DataAttrEnum.Absorbance,
                "ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_ABSORBANCE");
            this.SpectralDataDisplayTableCM5.Add(CM5Const.CM5DataAttrEnum.AbsorbanceWithWL,
                "ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_ABSORBANCE_SPEC_WAVELENGTH");

            // Reverse spectral-display entries: "ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_ABSORBANCE"
            // gives Absorbance.
            this.SpectralDataDisplayIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_REFLECTANCE",
                CM5Const.CM5DataAttrEnum.Reflectance);
            this.SpectralDataDisplayIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_REFLECTANCE_SPEC_WAVELENGTH",
                CM5Const.CM5DataAttrEnum.ReflectanceWithWL);
            this.SpectralDataDisplayIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_ABSORBANCE",
               CM5Const.CM5DataAttrEnum.Absorbance);
            this.SpectralDataDisplayIDTableCM5.Add("ID_STCONFIG_DISPLAYCOND_SPECTRAL_DATA_ABSORBANCE_SPEC_WAVELENGTH",
                CM5Const.CM5DataAttrEnum.AbsorbanceWithWL);

            // --------------------------------------------------------
            // Spectral Data Display ON/OFF
            // --------------------------------------------------------
            this.SpectralDataDisplayOnOffTableCM5.Add(CM5Const.CM5OnOffAttributeEnum.OFF, "ID_STCONFIG_SYSTEM_OFF");
            // The on/off enum is mapped here to SYSTEM_OFF and SYSTEM_ON strings, while
            // OnOffAttributeTableCM5 maps the same members to bool.
            this.SpectralDataDisplayOnOffTableCM5.Add(CM5Const.CM5OnOffAttributeEnum.ON, "ID_STCONFIG_SYSTEM_ON");

            // Reverse spectral on/off entries: "ID_STCONFIG_SYSTEM_ON" gives ON.
            this.SpectralDataDisplayOnOffIDTableCM5.Add("ID_STCONFIG_SYSTEM_OFF", CM5Const.CM5OnOffAttributeEnum.OFF);
            this.SpectralDataDisplayOnOffIDTableCM5.Add("ID_STCONFIG_SYSTEM_ON", CM5Const.CM5OnOffAttributeEnum.ON);

            // --------------------------------------------------------
            // Wavelength
            // --------------------------------------------------------
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.NONE, "ID_SPECTRAL_WAVELENGTH_NONE");
            // Wave360 through Wave740 each give "ID_SPECTRAL_WAVELENGTH_WAVE_" plus the same
            // number, so Wave550 gives "ID_SPECTRAL_WAVELENGTH_WAVE_550". NONE is added first.
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave360, "ID_SPECTRAL_WAVELENGTH_WAVE_360");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave370, "ID_SPECTRAL_WAVELENGTH_WAVE_370");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave380, "ID_SPECTRAL_WAVELENGTH_WAVE_380");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave390, "ID_SPECTRAL_WAVELENGTH_WAVE_390");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave400, "ID_SPECTRAL_WAVELENGTH_WAVE_400");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave410, "ID_SPECTRAL_WAVELENGTH_WAVE_410");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave420, "ID_SPECTRAL_WAVELENGTH_WAVE_420");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave430, "ID_SPECTRAL_WAVELENGTH_WAVE_430");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave440, "ID_SPECTRAL_WAVELENGTH_WAVE_440");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave450, "ID_SPECTRAL_WAVELENGTH_WAVE_450");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave460, "ID_SPECTRAL_WAVELENGTH_WAVE_460");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave470, "ID_SPECTRAL_WAVELENGTH_WAVE_470");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave480, "ID_SPECTRAL_WAVELENGTH_WAVE_480");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave490, "ID_SPECTRAL_WAVELENGTH_WAVE_490");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave500, "ID_SPECTRAL_WAVELENGTH_WAVE_500");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave510, "ID_SPECTRAL_WAVELENGTH_WAVE_510");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave520, "ID_SPECTRAL_WAVELENGTH_WAVE_520");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave530, "ID_SPECTRAL_WAVELENGTH_WAVE_530");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave540, "ID_SPECTRAL_WAVELENGTH_WAVE_540");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave550, "ID_SPECTRAL_WAVELENGTH_WAVE_550");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave560, "ID_SPECTRAL_WAVELENGTH_WAVE_560");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave570, "ID_SPECTRAL_WAVELENGTH_WAVE_570");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave580, "ID_SPECTRAL_WAVELENGTH_WAVE_580");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave590, "ID_SPECTRAL_WAVELENGTH_WAVE_590");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave600, "ID_SPECTRAL_WAVELENGTH_WAVE_600");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave610, "ID_SPECTRAL_WAVELENGTH_WAVE_610");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave620, "ID_SPECTRAL_WAVELENGTH_WAVE_620");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave630, "ID_SPECTRAL_WAVELENGTH_WAVE_630");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave640, "ID_SPECTRAL_WAVELENGTH_WAVE_640");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave650, "ID_SPECTRAL_WAVELENGTH_WAVE_650");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave660, "ID_SPECTRAL_WAVELENGTH_WAVE_660");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave670, "ID_SPECTRAL_WAVELENGTH_WAVE_670");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave680, "ID_SPECTRAL_WAVELENGTH_WAVE_680");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave690, "ID_SPECTRAL_WAVELENGTH_WAVE_690");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave700, "ID_SPECTRAL_WAVELENGTH_WAVE_700");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave710, "ID_SPECTRAL_WAVELENGTH_WAVE_710");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave720, "ID_SPECTRAL_WAVELENGTH_WAVE_720");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave730, "ID_SPECTRAL_WAVELENGTH_WAVE_730");
            this.WavelengthTableCM5.Add(CM5Const.CM5WavelengthEnum.Wave740, "ID_SPECTRAL_WAVELENGTH_WAVE_740");

            // Reverse wavelength entries, forty in all. A wavelength member outside the 360 to 740
            // set, or between steps, has no entry.
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_NONE", CM5Const.CM5WavelengthEnum.NONE);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_360", CM5Const.CM5WavelengthEnum.Wave360);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_370", CM5Const.CM5WavelengthEnum.Wave370);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_380", CM5Const.CM5WavelengthEnum.Wave380);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_390", CM5Const.CM5WavelengthEnum.Wave390);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_400", CM5Const.CM5WavelengthEnum.Wave400);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_410", CM5Const.CM5WavelengthEnum.Wave410);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_420", CM5Const.CM5WavelengthEnum.Wave420);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_430", CM5Const.CM5WavelengthEnum.Wave430);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_440", CM5Const.CM5WavelengthEnum.Wave440);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_450", CM5Const.CM5WavelengthEnum.Wave450);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_460", CM5Const.CM5WavelengthEnum.Wave460);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_470", CM5Const.CM5WavelengthEnum.Wave470);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_480", CM5Const.CM5WavelengthEnum.Wave480);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_490", CM5Const.CM5WavelengthEnum.Wave490);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_500", CM5Const.CM5WavelengthEnum.Wave500);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_510", CM5Const.CM5WavelengthEnum.Wave510);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_520", CM5Const.CM5WavelengthEnum.Wave520);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_530", CM5Const.CM5WavelengthEnum.Wave530);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_540", CM5Const.CM5WavelengthEnum.Wave540);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_550", CM5Const.CM5WavelengthEnum.Wave550);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_560", CM5Const.CM5WavelengthEnum.Wave560);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_570", CM5Const.CM5WavelengthEnum.Wave570);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_580", CM5Const.CM5WavelengthEnum.Wave580);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_590", CM5Const.CM5WavelengthEnum.Wave590);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_600", CM5Const.CM5WavelengthEnum.Wave600);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_610", CM5Const.CM5WavelengthEnum.Wave610);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_620", CM5Const.CM5WavelengthEnum.Wave620);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_630", CM5Const.CM5WavelengthEnum.Wave630);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_640", CM5Const.CM5WavelengthEnum.Wave640);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_650", CM5Const.CM5WavelengthEnum.Wave650);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_660", CM5Const.CM5WavelengthEnum.Wave660);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_670", CM5Const.CM5WavelengthEnum.Wave670);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_680", CM5Const.CM5WavelengthEnum.Wave680);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_690", CM5Const.CM5WavelengthEnum.Wave690);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_700", CM5Const.CM5WavelengthEnum.Wave700);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_710", CM5Const.CM5WavelengthEnum.Wave710);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_720", CM5Const.CM5WavelengthEnum.Wave720);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_730", CM5Const.CM5WavelengthEnum.Wave730);
            this.WavelengthIDTableCM5.Add("ID_SPECTRAL_WAVELENGTH_WAVE_740", CM5Const.CM5WavelengthEnum.Wave740);

            // --------------------------------------------------------
            // Tolerance
            // --------------------------------------------------------
            this.DefaultToleranceTypeTable.Add(CM5InstSettingsData.ToleranceTypeEnum.COLOR_VALUE, CM5Const.CM5ToleranceTypeEnum.ColorVal);
            // Only two tolerance types are mapped: COLOR_VALUE gives ColorVal and COLOR_EQUATION
            // gives ColorEq.
            this.DefaultToleranceTypeTable.Add(CM5InstSettingsData.ToleranceTypeEnum.COLOR_EQUATION, CM5Const.CM5ToleranceTypeEnum.ColorEq);

            // Twenty-one tolerance color-value entries, from DX to DWIHunter. Each string starts
            // with "ID_TOLERANCE_".
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DX, "ID_TOLERANCE_DX");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DY, "ID_TOLERANCE_DY");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DZ, "ID_TOLERANCE_DZ");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DSX, "ID_TOLERANCE_DSX");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DSY, "ID_TOLERANCE_DSY");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DLST, "ID_TOLERANCE_DLST");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DSAST, "ID_TOLERANCE_DSAST");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DSBST, "ID_TOLERANCE_DSBST");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DCST, "ID_TOLERANCE_DCST");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DHST, "ID_TOLERANCE_DHST");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DL, "ID_TOLERANCE_DL");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DSA, "ID_TOLERANCE_DSA");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DSB, "ID_TOLERANCE_DSB");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DWIE, "ID_TOLERANCE_DWIE");
            // Suffixed members insert underscores in the string: DWIE31396 gives
            // "ID_TOLERANCE_DWIE_313_96". DBISOBRIGHTNESS, further down, gives
            // "ID_TOLERANCE_DB_ISO_BRIGHTNESS".
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DWIE31396, "ID_TOLERANCE_DWIE_313_96");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DYIE, "ID_TOLERANCE_DYIE");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DYID, "ID_TOLERANCE_DYID");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DYIE31396, "ID_TOLERANCE_DYIE_313_96");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DWBE31373, "ID_TOLERANCE_DWBE_313_73");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DBISOBRIGHTNESS, "ID_TOLERANCE_DB_ISO_BRIGHTNESS");
            this.DefaultToleranceColorSpaceTableCM5.Add(DefaultToleranceColorValueEnum.DWIHunter, "ID_TOLERANCE_DWI_HUNTER");

            // Reverse tolerance color-value entries. They must match the twenty-one forward
            // strings exactly for the round trip.
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DX", DefaultToleranceColorValueEnum.DX);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DY", DefaultToleranceColorValueEnum.DY);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DZ", DefaultToleranceColorValueEnum.DZ);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DSX", DefaultToleranceColorValueEnum.DSX);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DSY", DefaultToleranceColorValueEnum.DSY);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DLST", DefaultToleranceColorValueEnum.DLST);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DSAST", DefaultToleranceColorValueEnum.DSAST);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DSBST", DefaultToleranceColorValueEnum.DSBST);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DCST", DefaultToleranceColorValueEnum.DCST);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DHST", DefaultToleranceColorValueEnum.DHST);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DL", DefaultToleranceColorValueEnum.DL);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DSA", DefaultToleranceColorValueEnum.DSA);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DSB", DefaultToleranceColorValueEnum.DSB);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DWIE", DefaultToleranceColorValueEnum.DWIE);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DWIE_313_96", DefaultToleranceColorValueEnum.DWIE31396);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DYIE", DefaultToleranceColorValueEnum.DYIE);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DYID", DefaultToleranceColorValueEnum.DYID);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DYIE_313_96", DefaultToleranceColorValueEnum.DYIE31396);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DWBE_313_73", DefaultToleranceColorValueEnum.DWBE31373);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DB_ISO_BRIGHTNESS", DefaultToleranceColorValueEnum.DBISOBRIGHTNESS);
            this.DefaultToleranceColorSpaceIDTableCM5.Add("ID_TOLERANCE_DWI_HUNTER", DefaultToleranceColorValueEnum.DWIHunter);

            // Five tolerance equation entries. DESTSASB and CMC follow their member names, and the
            // next three do not.
            this.DefaultToleranceEquationTableCM5.Add(DefaultToleranceEquationEnum.DESTSASB, "ID_TOLERANCE_DESTSASB");
            this.DefaultToleranceEquationTableCM5.Add(DefaultToleranceEquationEnum.CMC, "ID_TOLERANCE_CMC");
            // DEABL gives "ID_TOLERANCE_DEST94", DEABab gives "ID_TOLERANCE_DE00", and DEab gives
            // "ID_TOLERANCE_DEHUN". The link between member and string exists only in these two
            // tables.
            this.DefaultToleranceEquationTableCM5.Add(DefaultToleranceEquationEnum.DEABL, "ID_TOLERANCE_DEST94");
            this.DefaultToleranceEquationTableCM5.Add(DefaultToleranceEquationEnum.DEABab, "ID_TOLERANCE_DE00");
            this.DefaultToleranceEquationTableCM5.Add(DefaultToleranceEquationEnum.DEab, "ID_TOLERANCE_DEHUN");

            // Reverse tolerance equation entries, mirroring the five forward pairs exactly.
            this.DefaultToleranceEquationIDTableCM5.Add("ID_TOLERANCE_DESTSASB", DefaultToleranceEquationEnum.DESTSASB);
            this.DefaultToleranceEquationIDTableCM5.Add("ID_TOLERANCE_CMC", DefaultToleranceEquationEnum.CMC);
            this.DefaultToleranceEquationIDTableCM5.Add("ID_TOLERANCE_DEST94", DefaultToleranceEquationEnum.DEABL);
            this.DefaultToleranceEquationIDTableCM5.Add("ID_TOLERANCE_DE00", DefaultToleranceEquationEnum.DEABab);
            this.DefaultToleranceEquationIDTableCM5.Add("ID_TOLERANCE_DEHUN", DefaultToleranceEquationEnum.DEab);

            // NotExist gives false and Exist gives true.
            this.DefaultToleranceUsePresenceTableCM5.Add(DefaultToleranceUsePresenceEnum.NotExist, false);
            this.DefaultToleranceUsePresenceTableCM5.Add(DefaultToleranceUsePresenceEnum.Exist, true);

            // Both bool keys are filled, so every bool resolves to NotExist or Exist.
            this.DefaultToleranceUsePresenceIDTableCM5.Add(false, DefaultToleranceUsePresenceEnum.NotExist);
            this.DefaultToleranceUsePresenceIDTableCM5.Add(true, DefaultToleranceUsePresenceEnum.Exist);

            // Keyed by MeasuredType, but the values are the same four strings that
            // MeasurementTypeTableCM5 uses. MeasurementTypeIDTableCM5 therefore converts the
            // result: Liquid gives the LIQUID string, and that gives CM5MeasCondModeEnum.Liquid.
            this.MeasTypeResourceTable.Add(MeasuredType.Reflectance, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE");
            this.MeasTypeResourceTable.Add(MeasuredType.Transmittance, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_TRANSMITTANCE");
            this.MeasTypeResourceTable.Add(MeasuredType.PetriDish, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH");
            this.MeasTypeResourceTable.Add(MeasuredType.Liquid, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_LIQUID");

            // LAV_30mm, MAV_8mm and SAV_3mm give the LAV, MAV and SAV area strings; the size in
            // the member name does not appear in the string.
            this.MeasAreaResourceTable.Add(MeasurementArea.LAV_30mm, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV");
            this.MeasAreaResourceTable.Add(MeasurementArea.MAV_8mm, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV");
            this.MeasAreaResourceTable.Add(MeasurementArea.SAV_3mm, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV");

            // SCI and SCE give the same strings as in SpecularComponentTableCM5, which links
            // SpecularComponent to CM5SpecularComponentEnum.
            this.MeasCodModeResourceTable.Add(SpecularComponent.SCI, "ID_STCONFIG_MEASCOND_SC_I");
            this.MeasCodModeResourceTable.Add(SpecularComponent.SCE, "ID_STCONFIG_MEASCOND_SC_E");

            // Three output color spaces (Lab, Hunter_Lab, XYZ) with strings of their own. These
            // strings appear in no other table here.
            this.ColorSpaceTable.Add(ColorSpace.Lab, "ID_OUTPUT_MEASDATA_CSV_COLORSPACE_LAB");
            this.ColorSpaceTable.Add(ColorSpace.Hunter_Lab, "ID_OUTPUT_MEASDATA_CSV_COLORSPACE_HUNTER_LAB");
            this.ColorSpaceTable.Add(ColorSpace.XYZ, "ID_OUTPUT_MEASDATA_CSV_COLORSPACE_XYZ");

            // --------------------------------------------------------
            // ID STRING for Measurement Settings
            // --------------------------------------------------------
            this.CalibPlateMeasTypeTableCM5.Add(CM5Const.CM5SameMeasCondModeEnum.Reflectance, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE");
            // Only Reflectance and PetriDish are mapped for the calibration plate; the two strings
            // match those in the measurement-type tables.
            this.CalibPlateMeasTypeTableCM5.Add(CM5Const.CM5SameMeasCondModeEnum.PetriDish, "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH");
            
            // The calibration-plate areas repeat all three pairs of MeasurementAreaTableCM5, with
            // the same strings.
            this.CalibPlateMeasAreaTableCM5.Add(CM5Const.CM5MeasurementAreaEnum.LAV, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV");
            this.CalibPlateMeasAreaTableCM5.Add(CM5Const.CM5MeasurementAreaEnum.MAV, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV");
            // This is the last Add; every table is now complete, and the constructor returns right
            // after Initialize.
            this.CalibPlateMeasAreaTableCM5.Add(CM5Const.CM5MeasurementAreaEnum.SAV, "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV");
            
        }
    }
}
