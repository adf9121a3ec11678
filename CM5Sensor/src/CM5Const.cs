/*
 * Defines the integer codes used for the CM5 sensor's settings, measurement modes, color values,
 * wavelengths and date parts, as enums nested in a class that has no other members and holds no
 * state. Most enums add alias names that reuse the value of an earlier member, so several names
 * compare equal. A value converted to text may come back under any of its names. Code that stores
 * or sends these codes depends on the integer, not the name, so renumbering a member changes what
 * an existing stored value means.
 */
using System.Runtime;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Most enums here start at 1, so default(T) is 0 and names no member in them. A field that was
    /// never set shows up as an unnamed value rather than a valid option.
    /// </summary>
    public class CM5Const
    {
        /// <summary>
        /// This enum starts at 0, unlike most others here. Its zero value REFLECTANCE is what an
        /// unset field of this type reads as.
        /// </summary>
        public enum CM5DataAttrEnum
        {
            REFLECTANCE = 0,
            REFLECTANCE_WAVE = 1,
            ABSORBANCE = 2,
            ABSORBANCE_WAVE = 3,
            /// <summary>
            /// These two groups of names are aliases over the same four values. REFLECTANCE,
            /// Reflectance and REFLECTANCE_S_F_I_REFLECTANCE_S_F_E are all 0, so a switch over this
            /// enum can hold only one case label per value.
            /// </summary>
            Reflectance = REFLECTANCE,
            ReflectanceWithWL = REFLECTANCE_WAVE,
            Absorbance = ABSORBANCE,
            AbsorbanceWithWL = ABSORBANCE_WAVE,
            REFLECTANCE_S_F_I_REFLECTANCE_S_F_E = REFLECTANCE,
            REFLECTANCE_S_F_I_REFLECTANCE_E = REFLECTANCE_WAVE,
            REFLECTANCE_S_F_E_REFLECTANCE_I = ABSORBANCE,
            REFLECTANCE_I_REFLECTANCE_E = ABSORBANCE_WAVE,
        }

        /// <summary>
        /// The values run contiguously from 1 to 21 with no gaps. Adding a member in the middle
        /// would shift every later number.
        /// </summary>
        public enum CM5ColorValueEnum
        {
            /// <summary>
            /// Codes 1 to 13 come in runs by color space: XYZ 1-3, Yxy 4-5, Lab 6-8, LCh 9-10 and
            /// Hunter 11-13. The Yxy run names only x and y, and the LCh run names only C and h.
            /// </summary>
            XYZ_X = 1,
            XYZ_Y = 2,
            XYZ_Z = 3,
            YXY_X = 4,
            YXY_Y = 5,
            LAB_L = 6,
            LAB_A = 7,
            LAB_B = 8,
            LCH_C = 9,
            LCH_H = 10,
            HUNTER_L = 11,
            HUNTER_A = 12,
            HUNTER_B = 13,
            /// <summary>
            /// Codes 14 to 21 are index names rather than color-space coordinates.
            /// </summary>
            WHITENESS_E313_73 = 14,
            WHITENESS_E313_96 = 15,
            YELLOWNESS_E313_73 = 16,
            YELLOWNESS_D1925 = 17,
            YELLOWNESS_E313_96 = 18,
            BLUE_REFLECTANCE_WB_E313_73 = 19,
            ISO_BRIGHTNESS = 20,
            WHITENESS_HUNTER = 21,
            /// <summary>
            /// These are aliases. E42_375 equals WHITENESS_HUNTER (21) and D50 equals
            /// ISO_BRIGHTNESS (20), so converting 20 or 21 to text may give either name of the
            /// pair.
            /// </summary>
            E42_375 = WHITENESS_HUNTER,
            D50 = ISO_BRIGHTNESS,
        }

        /// <summary>
        /// Color-difference formula codes run from 1 to 5. RAB shares 5 with DE_HUNTER.
        /// </summary>
        public enum CM5EquationEnum
        {
            DE1976 = 1,
            CMC = 2,
            DE1994 = 3,
            DE2000 = 4,
            DE_HUNTER = 5,
            RAB = DE_HUNTER,
        }

        /// <summary>
        /// Each of the three date orders can be reached under three names. A value of 2 reads as
        /// MMDDYYYY, MDY or MM_DD_YYYY_SEPARATORISHI alike.
        /// </summary>
        public enum CM5DateFormatEnum
        {
            YYYYMMDD = 1,
            MMDDYYYY = 2,
            DDMMYYYY = 3,
            YMD = YYYYMMDD,
            MDY = MMDDYYYY,
            DMY = DDMMYYYY,
            YYYY_MM_DD_SEPARATORISHI = YYYYMMDD,
            MM_DD_YYYY_SEPARATORISHI = MMDDYYYY,
            DD_MM_YYYY_SEPARATORISHI = DDMMYYYY,
        }

        /// <summary>
        /// Three area codes from 1 to 3 with no aliases, so each value maps to exactly one name.
        /// </summary>
        public enum CM5MeasurementAreaEnum
        {
            LAV = 1,
            MAV = 2,
            SAV = 3,
        }

        /// <summary>
        /// There are two format codes, 1 and 2, and each has one further alias.
        /// </summary>
        public enum CM5FileFormatEnum
        {
            FILE_FORMAT_CSV = 1,
            FILE_FORMAT_BDT = 2,
            CM5_CSV_STYLE_1_FILE = FILE_FORMAT_CSV,
            CM_S100W_FILE_FORMAT = FILE_FORMAT_BDT,
        }

        /// <summary>
        /// The eight languages run from 1 to 8, with two-letter aliases. TAIWANESE has the value 6,
        /// shared with ITALIAN and IT, so ToString or Enum.GetName on 6 may return any of the
        /// three.
        /// </summary>
        public enum CM5LanguageEnum
        {
            ENGLISH = 1,
            JAPANESE = 2,
            GERMAN = 3,
            FRENCH = 4,
            SPANISH = 5,
            ITALIAN = 6,
            CHINESE = 7,
            PORTUGUESE = 8,
            US = ENGLISH,
            JP = JAPANESE,
            DE = GERMAN,
            FR = FRENCH,
            ES = SPANISH,
            IT = ITALIAN,
            CH = CHINESE,
            PT = PORTUGUESE,
            TAIWANESE = ITALIAN,
        }

        /// <summary>
        /// The two modes have no zero member, so default(T) names neither of them.
        /// </summary>
        public enum CM5UserCalibrationModeEnum
        {
            WHITE = 1,
            USER = 2,
        }

        /// <summary>
        /// The 0/1 values line up with false/true, so a cast to or from an integer flag keeps its
        /// meaning.
        /// </summary>
        public enum CM5ValidInvalidEnum
        {
            INVALID = 0,
            VALID = 1,
            /// <summary>
            /// The mixed-case names are aliases of the same 0 and 1.
            /// </summary>
            Valid = VALID,
            Invalid = INVALID,
        }

        public enum CM5CsvDelimiterEnum
        {
            /// <summary>
            /// There are two delimiter codes, 1 and 2, and each has a second alias name.
            /// </summary>
            DELIMITER_COMMA_PERIOD = 1,
            DELIMITER_SEMICOLON_COMMA = 2,
            CM5_COMMA_DELI_FILE = DELIMITER_COMMA_PERIOD,
            CM5_SEMICOLON_DELI_FILE = DELIMITER_SEMICOLON_COMMA,
        }

        /// <summary>
        /// Every wavelength from 360 to 740 nm in 10 nm steps gets a member, 39 in all. The value
        /// follows (nm - 350) / 10. For example, 550 nm gives (550 - 350) / 10 = 20, which is
        /// WAVE_550.
        /// </summary>
        public enum CM5WavelengthEnum
        {
            /// <summary>
            /// Zero is kept for "no wavelength", so the numbering of real bands starts at 1.
            /// </summary>
            NONE = 0,
            WAVE_360 = 1,
            WAVE_370 = 2,
            WAVE_380 = 3,
            WAVE_390 = 4,
            WAVE_400 = 5,
            WAVE_410 = 6,
            WAVE_420 = 7,
            WAVE_430 = 8,
            WAVE_440 = 9,
            WAVE_450 = 10,
            WAVE_460 = 11,
            WAVE_470 = 12,
            WAVE_480 = 13,
            WAVE_490 = 14,
            WAVE_500 = 15,
            WAVE_510 = 16,
            WAVE_520 = 17,
            WAVE_530 = 18,
            WAVE_540 = 19,
            WAVE_550 = 20,
            WAVE_560 = 21,
            WAVE_570 = 22,
            WAVE_580 = 23,
            WAVE_590 = 24,
            WAVE_600 = 25,
            WAVE_610 = 26,
            WAVE_620 = 27,
            WAVE_630 = 28,
            WAVE_640 = 29,
            WAVE_650 = 30,
            WAVE_660 = 31,
            WAVE_670 = 32,
            WAVE_680 = 33,
            WAVE_690 = 34,
            WAVE_700 = 35,
            WAVE_710 = 36,
            WAVE_720 = 37,
            WAVE_730 = 38,
            WAVE_740 = 39,
            /// <summary>
            /// Two further alias sets repeat all 39 bands. WAVE_550, Wave550 and WAVE550 are all
            /// 20, and Enum.GetNames lists each band three times.
            /// </summary>
            Wave360 = WAVE_360,
            Wave370 = WAVE_370,
            Wave380 = WAVE_380,
            Wave390 = WAVE_390,
            Wave400 = WAVE_400,
            Wave410 = WAVE_410,
            Wave420 = WAVE_420,
            Wave430 = WAVE_430,
            Wave440 = WAVE_440,
            Wave450 = WAVE_450,
            Wave460 = WAVE_460,
            Wave470 = WAVE_470,
            Wave480 = WAVE_480,
            Wave490 = WAVE_490,
            Wave500 = WAVE_500,
            Wave510 = WAVE_510,
            Wave520 = WAVE_520,
            Wave530 = WAVE_530,
            Wave540 = WAVE_540,
            Wave550 = WAVE_550,
            Wave560 = WAVE_560,
            Wave570 = WAVE_570,
            Wave580 = WAVE_580,
            Wave590 = WAVE_590,
            Wave600 = WAVE_600,
            Wave610 = WAVE_610,
            Wave620 = WAVE_620,
            Wave630 = WAVE_630,
            Wave640 = WAVE_640,
            Wave650 = WAVE_650,
            Wave660 = WAVE_660,
            Wave670 = WAVE_670,
            Wave680 = WAVE_680,
            Wave690 = WAVE_690,
            Wave700 = WAVE_700,
            Wave710 = WAVE_710,
            Wave720 = WAVE_720,
            Wave730 = WAVE_730,
            Wave740 = WAVE_740,
            WAVE360 = WAVE_360,
            WAVE370 = WAVE_370,
            WAVE380 = WAVE_380,
            WAVE390 = WAVE_390,
            WAVE400 = WAVE_400,
            WAVE410 = WAVE_410,
            WAVE420 = WAVE_420,
            WAVE430 = WAVE_430,
            WAVE440 = WAVE_440,
            WAVE450 = WAVE_450,
            WAVE460 = WAVE_460,
            WAVE470 = WAVE_470,
            WAVE480 = WAVE_480,
            WAVE490 = WAVE_490,
            WAVE500 = WAVE_500,
            WAVE510 = WAVE_510,
            WAVE520 = WAVE_520,
            WAVE530 = WAVE_530,
            WAVE540 = WAVE_540,
            WAVE550 = WAVE_550,
            WAVE560 = WAVE_560,
            WAVE570 = WAVE_570,
            WAVE580 = WAVE_580,
            WAVE590 = WAVE_590,
            WAVE600 = WAVE_600,
            WAVE610 = WAVE_610,
            WAVE620 = WAVE_620,
            WAVE630 = WAVE_630,
            WAVE640 = WAVE_640,
            WAVE650 = WAVE_650,
            WAVE660 = WAVE_660,
            WAVE670 = WAVE_670,
            WAVE680 = WAVE_680,
            WAVE690 = WAVE_690,
            WAVE700 = WAVE_700,
            WAVE710 = WAVE_710,
            WAVE720 = WAVE_720,
            WAVE730 = WAVE_730,
            WAVE740 = WAVE_740,
            /// <summary>
            /// WAVE750 shares 0 with NONE, so any comparison against NONE also matches it. It lies
            /// outside the 1 to 39 run of bands.
            /// </summary>
            WAVE750 = NONE,
        }

        /// <summary>
        /// USER here is 2, the same number as USER in CM5UserCalibrationModeEnum. The two are
        /// separate types, though, and need a cast to be compared.
        /// </summary>
        public enum CM5WhiteCalPlateTypeEnum
        {
            BUILT_IN_WHITECAL_PLATE = 1,
            USERCAL_WHITECAL_PLATE = 2,
            USER = USERCAL_WHITECAL_PLATE,
        }

        public enum CM5HueModeEnum
        {
            /// <summary>
            /// AUTO is 1, and the five fixed hue modes run from 2 to 6.
            /// </summary>
            AUTO = 1,
            B_FIXED = 2,
            BY_FIXED = 3,
            Y_FIXED = 4,
            GY_FIXED = 5,
            R_FIXED = 6,
            B = B_FIXED,
            BY = BY_FIXED,
            Y = Y_FIXED,
            GY = GY_FIXED,
            R = R_FIXED,
            /// <summary>
            /// The long names are aliases onto the same six values, one per value. AUTO and
            /// NORMAL_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_0_AND_360_DEGREES are both 1.
            /// </summary>
            NORMAL_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_0_AND_360_DEGREES = AUTO,
            ACTIVE_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_0_AND_360_DEGREES = B_FIXED,
            ACTIVE_THE_HUE_ANGLE_IS_RETURNED_BETWEEN_PLUS_OR_MINUS_180_DEGREES = BY_FIXED,
            NOT_AMPLIFIED_HUE_DIFFERENCE_IS_RETURNED_AS_ABSOLUTE_VALUE = Y_FIXED,
            NOT_AMPLIFIED_HUE_DIFFERENCE_IS_RETURNED_BETWEEN_0_AND_180_DEGREES = GY_FIXED,
            NOT_AMPLIFIED_HUE_DIFFERENCE_IS_RETURNED_BETWEEN_PLUS_OR_MINUS_180_DEGREES = R_FIXED,
        }

        public enum CM5MeasCondModeEnum
        {
            /// <summary>
            /// There are eight modes, from 1 to 8. The aliases below cover only 1 to 4, so OPACITY
            /// through HAZE_LIQUID (5 to 8) have a single name each.
            /// </summary>
            REFLECTANCE = 1,
            TRANSMITTANCE = 2,
            REFLECTANCE_PLATE = 3,
            TRANSMITTANCE_LIQUID = 4,
            OPACITY = 5,
            HAZE = 6,
            OPACITY_PLATE = 7,
            HAZE_LIQUID = 8,
            Reflectance = REFLECTANCE,
            Transmittance = TRANSMITTANCE,
            PetriDish = REFLECTANCE_PLATE,
            Liquid = TRANSMITTANCE_LIQUID,
            /// <summary>
            /// The SCI_INC names share the values 1 to 4 with the modes above. A switch may
            /// therefore use only one name per value.
            /// </summary>
            SCI_INC_D65 = REFLECTANCE,
            SCI_INC_C_UV = TRANSMITTANCE,
            SCI_INC_D65UV = REFLECTANCE_PLATE,
            SCI_INC_C = TRANSMITTANCE_LIQUID,
        }

        /// <summary>
        /// The members are ordinal codes, not bit rates. BAUDRATE_9600BPS is 2, not 9600.
        /// </summary>
        public enum CM5BaudrateEnum
        {
            BAUDRATE_4800BPS = 1,
            BAUDRATE_9600BPS = 2,
            BAUDRATE_19200BPS = 3,
            Item4800 = BAUDRATE_4800BPS,
            Item9600 = BAUDRATE_9600BPS,
            Item19200 = BAUDRATE_19200BPS,
            /// <summary>
            /// The BAUD-prefixed aliases take their codes from the member on the right, not from
            /// the number in their name. BAUD9600 is 2, BAUD57600 is 1 and BAUD115200 is 3.
            /// </summary>
            BAUD9600 = BAUDRATE_9600BPS,
            BAUD57600 = BAUDRATE_4800BPS,
            BAUD115200 = BAUDRATE_19200BPS,
        }

        public enum CM5KeyTypeEnum
        {
            /// <summary>
            /// There are nine key codes, from 1 to 9. The aliases below give second names only to
            /// 4, 5, 7, 8 and 9.
            /// </summary>
            MEASUREMENT = 1,
            PRINT = 2,
            CALIBRATION = 3,
            STANDARD_COLOR_MEASURED_VALUE = 4,
            DETAIL_DISPLAY_LIST = 5,
            MENU = 6,
            MOVE = 7,
            DECISION_EDIT = 8,
            RETURN = 9,
            TARGET_SAMPLE = STANDARD_COLOR_MEASURED_VALUE,
            DETAILS = DETAIL_DISPLAY_LIST,
            CURSOR = MOVE,
            ENTER_EDIT = DECISION_EDIT,
            BACK = RETURN,
        }

        public enum CM5ShutterStatusEnum
        {
            /// <summary>
            /// CLOSE is 1 and OPEN is 2, so neither is the default 0. SHIELD is a third name for 1.
            /// </summary>
            CLOSE = 1,
            OPEN = 2,
            Open = OPEN,
            Close = CLOSE,
            SHIELD = CLOSE,
        }

        public enum CM5ColorAbsoluteEnum
        {
            /// <summary>
            /// There are five scale codes, from 1 to 5, with no aliases.
            /// </summary>
            GARDNER = 1,
            IODINE = 2,
            HAZEN_APHA = 3,
            PHAMA_EU = 4,
            US_PHAMA = 5,
        }

        public enum CM5ToleranceTypeEnum
        {
            /// <summary>
            /// COLOR_DATE shares 1 with COLOR_VALUE and ColorVal, so it cannot be told apart from
            /// them by value.
            /// </summary>
            COLOR_VALUE = 1,
            COLOR_EQUATION = 2,
            ColorVal = COLOR_VALUE,
            ColorEq = COLOR_EQUATION,
            COLOR_DATE = COLOR_VALUE,
        }

        public enum CM5WhiteCalTypeEnum
        {
            /// <summary>
            /// The aliases INDEPENDENCE and CONTINUATION take 1 and 2. These are the same numbers
            /// as WHITE and USER in CM5UserCalibrationModeEnum, but that enum is a distinct type.
            /// </summary>
            WHITE_CALIBRATION = 1,
            USER_CALIBRATION = 2,
            WhiteTile = WHITE_CALIBRATION,
            UserCal = USER_CALIBRATION,
            INDEPENDENCE = WHITE_CALIBRATION,
            CONTINUATION = USER_CALIBRATION,
        }

        /// <summary>
        /// This enum also uses 0 for OFF, so an unset field reads as OFF.
        /// </summary>
        public enum CM5OnOffAttributeEnum
        {
            OFF = 0,
            ON = 1,
        }

        /// <summary>
        /// Its values are deliberately the same numbers as REFLECTANCE and REFLECTANCE_PLATE in
        /// CM5MeasCondModeEnum, so a cast between the two enums keeps the meaning. Do not renumber
        /// one without the other.
        /// </summary>
        public enum CM5SameMeasCondModeEnum
        {
            REFLECTANCE = 1,
            REFLECTANCE_PLATE = 3,
            Reflectance = REFLECTANCE,
            PetriDish = REFLECTANCE_PLATE,
            /// <summary>
            /// The SCI_INC aliases keep the same values as their namesakes in CM5MeasCondModeEnum,
            /// 1 and 3, which preserves the cast between the two enums.
            /// </summary>
            SCI_INC_D65 = REFLECTANCE,
            SCI_INC_D65UV = REFLECTANCE_PLATE,
        }

        public enum CM5SpecularComponentEnum
        {
            /// <summary>
            /// SCI_SCE is 3, which equals SCI (1) plus SCE (2) in bits. The enum has no Flags
            /// attribute, though, and treats 3 as a member of its own.
            /// </summary>
            SCI = 1,
            SCE = 2,
            SCI_SCE = 3,
            CM5_SPECULAR_INCLUDE = SCI,
            SpecularComponentIncluded = SCI,
            SpecularComponentExcluded = SCE,
        }

        public enum CM5DataTypeEnum
        {
            /// <summary>
            /// Spectral is 0, so an unset field of this type reads as Spectral rather than as an
            /// unnamed value.
            /// </summary>
            Spectral = 0,
            Color = 1,
        }

        public enum CM5DateIndex
        {
            /// <summary>
            /// The values start at 0 and run without gaps to 5, from year down to second. They can
            /// therefore serve directly as zero-based positions, for example YEAR at 0 and SECOND
            /// at 5 in a six-item sequence.
            /// </summary>
            YEAR = 0,
            MONTH = 1,
            DAY = 2,
            HOUR = 3,
            MINUTE = 4,
            SECOND = 5,
        }
    }
}
