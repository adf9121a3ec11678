/*
 * Defines the integer codes the CM5 sensor code uses for settings and readings, as C# enums with
 * the default int underlying type. Many enums come in pairs whose names differ only in a prefix
 * ending in R or S, and whose numeric values agree, so a value can be moved from one to the other
 * by casting through int. Several enums give extra names to existing members. Such a name is the
 * same constant, not a new code. Only the five enums marked public are visible outside this
 * assembly; the others have no modifier and are internal.
 */
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// The primary members run from 0 to 47 without gaps, and every later member reuses one of
    /// those numbers, except L10E00k00. Because aliases share values, a switch cannot have case
    /// labels for both a primary name and its alias, since that is a compile error for duplicate
    /// labels. ToString on a shared value returns one of its names, and .NET does not specify
    /// which. Enum.Parse accepts any of the names.
    /// </summary>
    public enum CustomDisplayColorValueEnum
    {
        NONE = 0,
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
        MUNSELL_HUE_ANGLE2_C = 14,
        MUNSELL_VALUE_ANGLE2_C = 15,
        MUNSELL_CHROMA_ANGLE2_C = 16,
        MUNSELL_HUE_ANGLE2_D65 = 17,
        MUNSELL_VALUE_ANGLE2_D65 = 18,
        MUNSELL_CHROMA_ANGLE2_D65 = 19,
        WHITENESS_E313_73 = 20,
        WHITENESS_E313_96 = 21,
        YELLOWNESS_E313_73 = 22,
        YELLOWNESS_D1925 = 23,
        YELLOWNESS_E313_96 = 24,
        BLUE_REFLECTANCE_WB_E313_73 = 25,
        ISO_BRIGHTNESS = 26,
        GARDNER = 27,
        IODINE = 28,
        HAZEN_APHA = 29,
        PHAMA_EU = 30,
        US_PHAMA = 31,
        USER_INDEX1 = 32,
        USER_INDEX2 = 33,
        USER_INDEX3 = 34,
        DE1976 = 35,
        CMC = 36,
        DE1994 = 37,
        DE2000 = 38,
        DE_HUNTER = 39,
        HUNTER_WI = 40,
        USER_INDEX4 = 41,
        USER_INDEX5 = 42,
        USER_INDEX6 = 43,
        USER_INDEX7 = 44,
        USER_INDEX8 = 45,
        USER_INDEX9 = 46,
        USER_INDEX10 = 47,
        /// <summary>
        /// Each alias here takes the exact number of the member on its right. For example, L_star,
        /// Lst and the later Y10 are all 6, the same as LAB_L. So a test against any one of them
        /// also matches the others.
        /// </summary>
        XYZ_xy_Y = YXY_Y,
        L_star = LAB_L,
        C_star_H = LCH_H,
        COLOR_FASTENESS_GREY_SCALE = DE1976,
        SIGNIFICANCE = CMC,
        ACCEPTANCE_OR_REJECTION = DE1994,
        E_RELATIVE_COLOR_STRENGTH = DE2000,
        FILE_NAME = DE_HUNTER,
        X = XYZ_X,
        Y = XYZ_Y,
        Z = XYZ_Z,
        sx = YXY_X,
        sy = YXY_Y,
        Lst = LAB_L,
        Asst = LAB_A,
        Bsst = LAB_B,
        Cst = LCH_C,
        Hst = LCH_H,
        L = HUNTER_L,
        a = HUNTER_A,
        b = HUNTER_B,
        MunsellHueC = MUNSELL_HUE_ANGLE2_C,
        MunsellValueC = MUNSELL_VALUE_ANGLE2_C,
        MunsellChromaC = MUNSELL_CHROMA_ANGLE2_C,
        MunsellHueD65 = MUNSELL_HUE_ANGLE2_D65,
        MunsellValueD65 = MUNSELL_VALUE_ANGLE2_D65,
        MunsellChromaD65 = MUNSELL_CHROMA_ANGLE2_D65,
        WIE313_73 = WHITENESS_E313_73,
        WIE313_96 = WHITENESS_E313_96,
        YIE313_73 = YELLOWNESS_E313_73,
        YID1925 = YELLOWNESS_D1925,
        YIE313_96 = YELLOWNESS_E313_96,
        WBE313_73 = BLUE_REFLECTANCE_WB_E313_73,
        TintGardner = GARDNER,
        TintIodine = IODINE,
        TintAPHA = HAZEN_APHA,
        TintPhHAMAEU = PHAMA_EU,
        TintUSPhHAMA = US_PHAMA,
        DestHueA = DE1976,
        DECMC = CMC,
        DE94 = DE1994,
        DEabHunter = DE_HUNTER,
        WIHunter = HUNTER_WI,
        UserIndex1 = USER_INDEX1,
        UserIndex3 = USER_INDEX3,
        UserClass1 = USER_INDEX4,
        UserClass7 = USER_INDEX10,
        /// <summary>
        /// L00aSb and INACTIVE are both 0, like NONE, and 0 is also what an unassigned field of
        /// this type holds. L10E00k00 is 100, the only member of this enum outside the 0 to 47
        /// range.
        /// </summary>
        L00aSb = NONE,
        L10E00k00 = 100,
        INACTIVE = NONE,
        /// <summary>
        /// In this block each name is bound to a value purely by the member on its right, one step
        /// at a time. X2 is 1, W is 4 (YXY_X), H10 is 19 (MUNSELL_CHROMA_ANGLE2_D65), ISO is 27
        /// (GARDNER) and W406 is 40 (HUNTER_WI). Code that compares or switches on these names sees
        /// only those numbers.
        /// </summary>
        X2 = XYZ_X,
        Y2 = XYZ_Y,
        Z2 = XYZ_Z,
        W = YXY_X,
        X10 = YXY_Y,
        Y10 = LAB_L,
        Z10 = LAB_A,
        L_STAR2 = LAB_B,
        A_STAR2 = LCH_C,
        B_STAR2 = LCH_H,
        C_STAR2 = HUNTER_L,
        H2 = HUNTER_A,
        U_STAR2 = HUNTER_B,
        V_STAR2 = MUNSELL_HUE_ANGLE2_C,
        L_STAR10 = MUNSELL_VALUE_ANGLE2_C,
        A_STAR10 = MUNSELL_CHROMA_ANGLE2_C,
        B_STAR10 = MUNSELL_HUE_ANGLE2_D65,
        C_STAR10 = MUNSELL_VALUE_ANGLE2_D65,
        H10 = MUNSELL_CHROMA_ANGLE2_D65,
        U_STAR10 = WHITENESS_E313_73,
        V_STAR10 = WHITENESS_E313_96,
        ASTM_D1544 = YELLOWNESS_E313_73,
        ASTM_D1925 = YELLOWNESS_D1925,
        YI_313 = YELLOWNESS_E313_96,
        YI_E313 = BLUE_REFLECTANCE_WB_E313_73,
        ASTM_E313 = ISO_BRIGHTNESS,
        ISO = GARDNER,
        JIS_Z8722_M_CONDITION = IODINE,
        L_STARHUNTER = HAZEN_APHA,
        A_STARHUNTER = PHAMA_EU,
        B_STARHUNTER = US_PHAMA,
        HUNTER_D_8 = DE1976,
        INF = CMC,
        W400 = DE1994,
        W402 = DE2000,
        W404 = DE_HUNTER,
        W406 = HUNTER_WI,
    }

    /// <summary>
    /// There is no member for 0, yet default(DFR_DateFormatEnum) is 0. An unset field therefore
    /// holds a value that Enum.IsDefined rejects and ToString prints as "0". DFS_DateFormatEnum
    /// below has the same values.
    /// </summary>
    enum DFR_DateFormatEnum
    {
        YYYYMMDD = 1,
        MMDDYYYY = 2,
        DDMMYYYY = 3,
    }

    enum DFS_DateFormatEnum
    {
        YYYYMMDD = 1,
        MMDDYYYY = 2,
        DDMMYYYY = 3,
    }

    /// <summary>
    /// Values 1 to 13 match the same names in CustomDisplayColorValueEnum, but from 14 on the two
    /// differ, because this enum has no Munsell members. For example, 14 is WHITENESS_E313_73 here,
    /// while casting 14 to CustomDisplayColorValueEnum gives MUNSELL_HUE_ANGLE2_C. The names and
    /// values 1 to 21 are the same as in TOR_, TOS_, TTR_ and TTS_ColorValueEnum.
    /// </summary>
    public enum DefaultToleranceColorValueEnum
    {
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
        WHITENESS_E313_73 = 14,
        WHITENESS_E313_96 = 15,
        YELLOWNESS_E313_73 = 16,
        YELLOWNESS_D1925 = 17,
        YELLOWNESS_E313_96 = 18,
        BLUE_REFLECTANCE_WB_E313_73 = 19,
        ISO_BRIGHTNESS = 20,
        WHITENESS_HUNTER = 21,
        /// <summary>
        /// The D-prefixed names are alternate names for the same 21 codes and add no new values.
        /// </summary>
        DX = XYZ_X,
        DY = XYZ_Y,
        DZ = XYZ_Z,
        DSX = YXY_X,
        DSY = YXY_Y,
        DLST = LAB_L,
        DSAST = LAB_A,
        DSBST = LAB_B,
        DCST = LCH_C,
        DHST = LCH_H,
        DL = HUNTER_L,
        DSA = HUNTER_A,
        DSB = HUNTER_B,
        DWIE = WHITENESS_E313_73,
        DWIE31396 = WHITENESS_E313_96,
        DYIE = YELLOWNESS_E313_73,
        DYID = YELLOWNESS_D1925,
        DYIE31396 = YELLOWNESS_E313_96,
        DWBE31373 = BLUE_REFLECTANCE_WB_E313_73,
        DBISOBRIGHTNESS = ISO_BRIGHTNESS,
        DWIHunter = WHITENESS_HUNTER,
    }

    /// <summary>
    /// The values 1 to 5 match TOR_EquationEnum, TOS_ColorEquationEnum, TTR_EquationEnum and
    /// TTS_EquationEnum. The aliases map DESTSASB to 1, DEABL to 3, DEABab to 4 and DEab to 5. CMC
    /// (2) has no alias.
    /// </summary>
    public enum DefaultToleranceEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        DE_HUNTER = 5,
        DESTSASB = DE1976,
        DEABL = DE1994,
        DEABab = DE2000,
        DEab = DE_HUNTER,
    }

    /// <summary>
    /// COLOR_DATE equals COLOR_VALUE (1), so any check for COLOR_VALUE also matches COLOR_DATE.
    /// </summary>
    public enum DefaultToleranceToleranceTypeEnum
    {
        COLOR_VALUE = 1,
        COLOR_EQUATION = 2,
        COLOR_DATE = COLOR_VALUE,
    }

    /// <summary>
    /// UNUSED and NotExist are both 0, so a field that was never assigned reads as UNUSED. USE and
    /// Exist are both 1.
    /// </summary>
    public enum DefaultToleranceUsePresenceEnum
    {
        UNUSED = 0,
        USE = 1,
        NotExist = UNUSED,
        Exist = USE,
    }

    /// <summary>
    /// The codes start at 1, so 0 names no delimiter. The FFS_ twin below uses the same two values.
    /// </summary>
    enum FFR_CsvDelimiterEnum
    {
        DELIMITER_COMMA_PERIOD = 1,
        DELIMITER_SEMICOLON_COMMA = 2,
    }

    enum FFR_FileFormatEnum
    {
        FILE_FORMAT_CSV = 1,
        FILE_FORMAT_BDT = 2,
    }

    enum FFS_CsvDelimiterEnum
    {
        DELIMITER_COMMA_PERIOD = 1,
        DELIMITER_SEMICOLON_COMMA = 2,
    }

    enum FFS_FileFormatEnum
    {
        FILE_FORMAT_CSV = 1,
        FILE_FORMAT_BDT = 2,
    }

    /// <summary>
    /// The only member is 0, so the default value of this type is GEO_D8, and any other number is
    /// undefined.
    /// </summary>
    enum IDR_GeometryForColorEnum
    {
        GEO_D8 = 0,
    }

    /// <summary>
    /// The key type codes run 1 to 9 in this order, matching KSS_KeyTypeEnum value for value. A
    /// value of 0 is not defined.
    /// </summary>
    enum KSR_KeyTypeEnum
    {
        MEASUREMENT = 1,
        PRINT = 2,
        CALIBRATION = 3,
        STANDARD_COLOR_MEASURED_VALUE = 4,
        DETAIL_DISPLAY_LIST = 5,
        MENU = 6,
        MOVE = 7,
        DECISION_EDIT = 8,
        RETURN = 9,
    }

    /// <summary>
    /// The member names here are INVALID and VALID rather than OFF and ON. As ints they are still 0
    /// and 1, the same numbers as the other two-state enums.
    /// </summary>
    enum KSR_OnOffAttributeEnum
    {
        INVALID = 0,
        VALID = 1,
    }

    enum KSS_KeyTypeEnum
    {
        MEASUREMENT = 1,
        PRINT = 2,
        CALIBRATION = 3,
        STANDARD_COLOR_MEASURED_VALUE = 4,
        DETAIL_DISPLAY_LIST = 5,
        MENU = 6,
        MOVE = 7,
        DECISION_EDIT = 8,
        RETURN = 9,
    }

    enum KSS_OnOffAttributeEnum
    {
        INVALID = 0,
        VALID = 1,
    }

    /// <summary>
    /// The languages are numbered 1 to 8, and LAS_LanguageEnum matches them. The default 0 is not a
    /// language.
    /// </summary>
    enum LAR_LanguageEnum
    {
        ENGLISH = 1,
        JAPANESE = 2,
        GERMAN = 3,
        FRENCH = 4,
        SPANISH = 5,
        ITALIAN = 6,
        CHINESE = 7,
        PORTUGUESE = 8,
    }

    enum LAS_LanguageEnum
    {
        ENGLISH = 1,
        JAPANESE = 2,
        GERMAN = 3,
        FRENCH = 4,
        SPANISH = 5,
        ITALIAN = 6,
        CHINESE = 7,
        PORTUGUESE = 8,
    }

    enum PAR_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1,
    }

    enum PAS_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// OPENED is another name for OFF (0). PRS_ProtectStatusEnum has the same numbers but no OPENED
    /// name, so Enum.Parse of "OPENED" succeeds only for this type.
    /// </summary>
    enum PRR_ProtectStatusEnum
    {
        OFF = 0,
        ON = 1,
        OPENED = OFF,
    }

    enum PRS_ProtectStatusEnum
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// The values 1 to 5 match TIR_ColorAbsoluteEnum. They do not match
    /// CustomDisplayColorValueEnum, where GARDNER is 27 rather than 1. A cast between the two gives
    /// a different name, for example 1 becomes XYZ_X.
    /// </summary>
    enum RTR_ColorAbsoluteEnum
    {
        GARDNER = 1,
        IODINE = 2,
        HAZEN_APHA = 3,
        PHAMA_EU = 4,
        US_PHAMA = 5,
    }

    /// <summary>
    /// Each member value is a position, not a rate. For example, (int)BAUDRATE_9600BPS is 2, so
    /// getting bits per second needs an explicit mapping from the member.
    /// </summary>
    enum SBR_BaudrateEnum
    {
        BAUDRATE_4800BPS = 1,
        BAUDRATE_9600BPS = 2,
        BAUDRATE_19200BPS = 3,
    }

    enum SBS_BaudrateEnum
    {
        BAUDRATE_4800BPS = 1,
        BAUDRATE_9600BPS = 2,
        BAUDRATE_19200BPS = 3,
    }

    /// <summary>
    /// CLOSE is 1 and OPEN is 2, so the default 0 is neither state. SHS_ShutterStatusEnum uses the
    /// same pair.
    /// </summary>
    enum SHR_ShutterStatusEnum
    {
        CLOSE = 1,
        OPEN = 2,
    }

    enum SHS_ShutterStatusEnum
    {
        CLOSE = 1,
        OPEN = 2,
    }

    /// <summary>
    /// LAV, MAV and SAV are 1, 2 and 3 here and in the TDS_, TPR_, UCR_ and UCS_ area enums, so
    /// casting between them keeps the name.
    /// </summary>
    enum SPR_MeasCondAreaEnum
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }

    /// <summary>
    /// The mode codes 1 to 4 appear in the same order in every MeasCondModeEnum in this namespace.
    /// </summary>
    enum SPR_MeasCondModeEnum
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    enum SPR_SpecularComponentEnum
    {
        SCI = 1,
        SCE = 2,
    }

    enum STR_LuminanceExistenceEnum
    {
        IMPOSSIBLE = 0,
        POSSIBLE = 1,
    }

    /// <summary>
    /// The values rise 0, 1, 2 in the order of the names. MEASUREMENT_POSSIBLE is the highest, so
    /// an ordered comparison such as value &gt;= MEASUREMENT_POSSIBLE depends on this numbering
    /// staying as it is.
    /// </summary>
    enum STR_WhiteCalibrationStatusEnum
    {
        DARKCAL_INVALID_WHITECAL_INVALID_USERCAL_INVALID = 0,
        DARKCAL_VALID_WHITECAL_INVALID_USERCAL_INVALID = 1,
        MEASUREMENT_POSSIBLE = 2,
    }

    enum SWS_RemoteStatusEnum
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// Only the odd numbers 1, 3 and 5 are named. For 2 or 4, Enum.IsDefined returns false and
    /// ToString prints the bare number. TDS_DispCondColorSpaceEnum has the same gaps.
    /// </summary>
    enum TDR_DispCondColorSpaceEnum
    {
        LAB = 1,
        HUNTER_LAB = 3,
        XYZ = 5,
    }

    /// <summary>
    /// NONE is 0 and is the default. The thirteen illuminants run 1 to 13 without gaps, and
    /// TDS_DispCondIllEnum matches them.
    /// </summary>
    enum TDR_DispCondIllEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11,
        ID50 = 12,
        ID65 = 13,
    }

    enum TDR_DispCondObsEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2,
    }

    /// <summary>
    /// REFLECTIVITY is 0, so an unset value of this type reads as REFLECTIVITY rather than
    /// COLORIMETRIC.
    /// </summary>
    enum TDS_DataAttrEnum
    {
        REFLECTIVITY = 0,
        COLORIMETRIC = 1,
    }

    enum TDS_DispCondColorSpaceEnum
    {
        LAB = 1,
        HUNTER_LAB = 3,
        XYZ = 5,
    }

    enum TDS_DispCondIllEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11,
        ID50 = 12,
        ID65 = 13,
    }

    enum TDS_DispCondObsEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2,
    }

    enum TDS_MeasCondAreaEnum
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }

    enum TDS_MeasCondModeEnum
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    enum TDS_SpecularComponentEnum
    {
        SCI = 1,
        SCE = 2,
    }

    enum TIR_ColorAbsoluteEnum
    {
        GARDNER = 1,
        IODINE = 2,
        HAZEN_APHA = 3,
        PHAMA_EU = 4,
        US_PHAMA = 5,
    }

    enum TOR_ColorValueEnum
    {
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
        WHITENESS_E313_73 = 14,
        WHITENESS_E313_96 = 15,
        YELLOWNESS_E313_73 = 16,
        YELLOWNESS_D1925 = 17,
        YELLOWNESS_E313_96 = 18,
        BLUE_REFLECTANCE_WB_E313_73 = 19,
        ISO_BRIGHTNESS = 20,
        WHITENESS_HUNTER = 21,
    }

    enum TOR_EquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        DE_HUNTER = 5,
    }

    enum TOR_ToleranceTypeEnum
    {
        COLOR_VALUE = 1,
        COLOR_EQUATION = 2,
    }

    enum TOR_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1,
    }

    enum TOS_ColorEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        DE_HUNTER = 5,
    }

    enum TOS_ColorValueEnum
    {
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
        WHITENESS_E313_73 = 14,
        WHITENESS_E313_96 = 15,
        YELLOWNESS_E313_73 = 16,
        YELLOWNESS_D1925 = 17,
        YELLOWNESS_E313_96 = 18,
        BLUE_REFLECTANCE_WB_E313_73 = 19,
        ISO_BRIGHTNESS = 20,
        WHITENESS_HUNTER = 21,
    }

    enum TOS_ToleranceTypeEnum
    {
        COLOR_VALUE = 1,
        COLOR_EQUATION = 2,
    }

    enum TOS_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1,
    }

    /// <summary>
    /// REF and SPECTRUM are both 0, the same as REFLECTIVITY. Formatting 0 yields one of the three
    /// names, and .NET does not specify which.
    /// </summary>
    enum TPR_DataAttrEnum
    {
        REFLECTIVITY = 0,
        COLORIMETRIC = 1,
        REF = REFLECTIVITY,
        SPECTRUM = REFLECTIVITY,
    }

    enum TPR_MeasCondAreaEnum
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }

    enum TPR_MeasCondModeEnum
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    enum TPR_SpecularComponentEnum
    {
        SCI = 1,
        SCE = 2,
    }

    enum TTR_ColorValueEnum
    {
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
        WHITENESS_E313_73 = 14,
        WHITENESS_E313_96 = 15,
        YELLOWNESS_E313_73 = 16,
        YELLOWNESS_D1925 = 17,
        YELLOWNESS_E313_96 = 18,
        BLUE_REFLECTANCE_WB_E313_73 = 19,
        ISO_BRIGHTNESS = 20,
        WHITENESS_HUNTER = 21,
    }

    enum TTR_EquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        DE_HUNTER = 5,
    }

    enum TTR_ToleranceTypeEnum
    {
        COLOR_VALUE = 1,
        COLOR_EQUATION = 2,
    }

    enum TTR_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1,
    }

    enum TTS_ColorValueEnum
    {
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
        WHITENESS_E313_73 = 14,
        WHITENESS_E313_96 = 15,
        YELLOWNESS_E313_73 = 16,
        YELLOWNESS_D1925 = 17,
        YELLOWNESS_E313_96 = 18,
        BLUE_REFLECTANCE_WB_E313_73 = 19,
        ISO_BRIGHTNESS = 20,
        WHITENESS_HUNTER = 21,
    }

    enum TTS_EquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        DE_HUNTER = 5,
    }

    enum TTS_ToleranceTypeEnum
    {
        COLOR_VALUE = 1,
        COLOR_EQUATION = 2,
    }

    /// <summary>
    /// ABSENCE and PRESENCE are aliases of 0 and 1. The TOR_, TOS_ and TTR_ use-presence enums have
    /// the same values but no such names.
    /// </summary>
    enum TTS_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1,
        ABSENCE = UNUSED,
        PRESENCE = USE,
    }

    enum UCR_MeasCondAreaEnum
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }

    enum UCR_MeasCondModeEnum
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    enum UCR_SpecularComponentEnum
    {
        SCI = 1,
        SCE = 2,
    }

    enum UCS_MeasCondAreaEnum
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }

    enum UCS_MeasCondModeEnum
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    enum UCS_SpecularComponentEnum
    {
        SCI = 1,
        SCE = 2,
    }

    enum VMR_HueModeEnum
    {
        AUTO = 1,
        B_FIXED = 2,
        BY_FIXED = 3,
        Y_FIXED = 4,
        GY_FIXED = 5,
        R_FIXED = 6,
    }

    enum VMS_HueModeEnum
    {
        AUTO = 1,
        B_FIXED = 2,
        BY_FIXED = 3,
        Y_FIXED = 4,
        GY_FIXED = 5,
        R_FIXED = 6,
    }

    /// <summary>
    /// NONE is 0. Each wavelength code is (nm - 360) / 10 + 1, so WAVE_550 is (550 - 360) / 10 + 1
    /// = 20, and WAVE_740 is 39, the highest. WAS_WavelengthEnum uses the same numbering.
    /// </summary>
    enum WAR_WavelengthEnum
    {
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
    }

    enum WAS_WavelengthEnum
    {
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
    }

    /// <summary>
    /// The four data attributes are 0 to 3, with REFLECTANCE as the default 0. WDS_DataAttrEnum
    /// matches them.
    /// </summary>
    enum WDR_DataAttrEnum
    {
        REFLECTANCE = 0,
        REFLECTANCE_WAVE = 1,
        ABSORBANCE = 2,
        ABSORBANCE_WAVE = 3,
    }

    enum WDR_SpectralEnum
    {
        OFF = 0,
        ON = 1,
    }

    enum WDS_DataAttrEnum
    {
        REFLECTANCE = 0,
        REFLECTANCE_WAVE = 1,
        ABSORBANCE = 2,
        ABSORBANCE_WAVE = 3,
    }

    enum WDS_SpectralEnum
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// OFF is 0 and ON is 1, the same as in the WTS_, WZR_ and WZS_ enums that follow. Casting a
    /// bool-like int 0 or 1 gives a defined member in each.
    /// </summary>
    enum WTR_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1,
    }

    enum WTS_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1,
    }

    enum WZR_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1,
    }

    enum WZS_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1,
    }

}
