// Stand-in for the instrument SDK (namespace Dradevio): its value enums, with the members the program
// uses. Where the program names one value several ways (per model, per file version, or by case),
// the names share that value.
namespace Dradevio
{
    /// <summary>What a stored target holds: measured data (none and MEAS_DATA_TARGET are the same value) or colour values only.</summary>
    public enum DataAttr
    {
        none,
        MEAS_DATA_TARGET = none,
        COLOR_DATA_TARGET
    }

    public enum CalDataType
    {
        CAL_DATA_0 = 0,
        CAL_DATA_1 = 1,
        CAL_DATA_10 = 2,
        CAL_DATA_11 = 3,
        CAL_DATA_2 = 4,
        CAL_DATA_3 = 5,
        CAL_DATA_4 = 6,
        CAL_DATA_5 = 7,
        CAL_DATA_6 = 8,
        CAL_DATA_7 = 9,
        CAL_DATA_8 = 10,
        CAL_DATA_9 = 11,
        CAL_TYPE_0 = 12,
        CAL_TYPE_1 = 13,
        CAL_TYPE_2 = 14,
        CAL_TYPE_3 = 15,
        CALDATA_COLORANDGLOSS = 16,
        SCE_L110DegreeWhite = CAL_DATA_5,
        SCE_L15DegreeWhite = CAL_DATA_1,
        SCE_L25DegreeWhite = CAL_DATA_2,
        SCE_L45DegreeWhite = CAL_DATA_3,
        SCE_L75DegreeWhite = CAL_DATA_4,
        SCE_LM15DegreeWhite = CAL_DATA_0,
        SCE_R110DegreeWhite = CAL_DATA_11,
        SCE_R15DegreeWhite = CAL_DATA_7,
        SCE_R25DegreeWhite = CAL_DATA_8,
        SCE_R45DegreeWhite = CAL_DATA_9,
        SCE_R75DegreeWhite = CAL_DATA_10,
        SCE_RM15DegreeWhite = CAL_DATA_6,
        SCE_Small = 17,
        SCE_Standard = 18,
        SCI_Small = 19,
        SCI_Standard = 20
    }

    public enum CapType
    {
        SELECT = 0
    }

    public enum ColorSpace
    {
        COL_LAB = 0,
        COL_LCH = 1,
        COL_LABH = 2,
        COL_YXY = 3,
        COL_XYZ = 4,
        COL_MUNSELL = 5,
        cieLCh = COL_LCH,
        COLOR_DEFAULT = 6,
        COLOR_HLAB = COL_LABH,
        COLOR_LAB = COL_LAB,
        COLOR_LCH = COL_LCH,
        COLOR_MUNSELL_C = COL_MUNSELL,
        COLOR_XYZ = COL_XYZ,
        COLOR_YXY = COL_YXY,
        COLORSPACE_CIE1976LAB = COL_LAB,
        COLORSPACE_XYZ = COL_XYZ,
        ColorSpaceAll = COL_LAB,
        ID_COLORSPACE_L_ASTAR_BSTAR = COL_LAB,
        LAB = COL_LAB,
        NOTATION = COL_MUNSELL,
        XYZ = COL_XYZ
    }

    public enum CustomItem
    {
        CUSTOM_A = 0,
        CUSTOM_B = 1,
        CUSTOM_B_ISO = 2,
        CUSTOM_BLACKNESS = 3,
        CUSTOM_BLACKNESS_HUE = 4,
        CUSTOM_C = 5,
        CUSTOM_CMC = 6,
        CUSTOM_DA = 7,
        CUSTOM_DB = 8,
        CUSTOM_DB_ISO = 9,
        CUSTOM_DBLACKNESS = 10,
        CUSTOM_DBLACKNESS_HUE = 11,
        CUSTOM_DC = 12,
        CUSTOM_DE = 13,
        CUSTOM_DE00 = 14,
        CUSTOM_DE94 = 15,
        CUSTOM_DE94SP = 16,
        CUSTOM_DE99O = 17,
        CUSTOM_DEH = 18,
        CUSTOM_DGLOSS8 = 19,
        CUSTOM_DGU = 20,
        CUSTOM_DH = 21,
        CUSTOM_DHA = 22,
        CUSTOM_DHB = 23,
        CUSTOM_DHL = 24,
        CUSTOM_DJETNESS = 25,
        CUSTOM_DL = 26,
        CUSTOM_DSX = 27,
        CUSTOM_DSY = 28,
        CUSTOM_DTINT_C = 29,
        CUSTOM_DTINT_G = 30,
        CUSTOM_DWI_C = 31,
        CUSTOM_DWI_E = 32,
        CUSTOM_DWI_G = 33,
        CUSTOM_DX = 34,
        CUSTOM_DY = 35,
        CUSTOM_DYI_D = 36,
        CUSTOM_DYI_E = 37,
        CUSTOM_DZ = 38,
        CUSTOM_FMC2 = 39,
        CUSTOM_FMC2_DCRG = 40,
        CUSTOM_FMC2_DCYB = 41,
        CUSTOM_FMC2_DL = 42,
        CUSTOM_GLOSS8 = 43,
        CUSTOM_GREYSCALE = 44,
        CUSTOM_GU = 45,
        CUSTOM_H = 46,
        CUSTOM_HA = 47,
        CUSTOM_HB = 48,
        CUSTOM_HL = 49,
        CUSTOM_JETNESS = 50,
        CUSTOM_KS_STRENGTH_APPARENT = 51,
        CUSTOM_KS_STRENGTH_DE = 52,
        CUSTOM_KS_STRENGTH_MAX_ABS = 53,
        CUSTOM_L = 54,
        CUSTOM_MC = 55,
        CUSTOM_MH = 56,
        CUSTOM_MI = 57,
        CUSTOM_MV = 58,
        CUSTOM_NONE = 59,
        CUSTOM_STAINING_ISO105_A04 = 60,
        CUSTOM_STRENGTH_X = 61,
        CUSTOM_STRENGTH_XYZ = 62,
        CUSTOM_STRENGTH_Y = 63,
        CUSTOM_STRENGTH_Z = 64,
        CUSTOM_SX = 65,
        CUSTOM_SY = 66,
        CUSTOM_TINT_C = 67,
        CUSTOM_TINT_G = 68,
        CUSTOM_USER_C1 = 69,
        CUSTOM_USER_C2 = 70,
        CUSTOM_USER_C3 = 71,
        CUSTOM_USER_E1 = 72,
        CUSTOM_USER_E2 = 73,
        CUSTOM_USER_E3 = 74,
        CUSTOM_WI_C = 75,
        CUSTOM_WI_E = 76,
        CUSTOM_WI_G = 77,
        CUSTOM_X = 78,
        CUSTOM_Y = 79,
        CUSTOM_YI_D = 80,
        CUSTOM_YI_E = 81,
        CUSTOM_Z = 82
    }

    public enum DataId
    {
        DATAID_SCI = 0,
        DATAID_SCE = 1,
        DATAID_WHITE = 2,
        DATAID_BLACK = 3,
        DATAID_AVERAGE = 4,
        DATAID_UVFULL = 5,
        DATAID_UVCUT = 6,
        GLOSS60G = 7,
        BankC3 = 8,
        // The CM-M6's banks, one per measurement angle; the stand-in's own names (the program names none).
        ANGLE_M15 = 9,
        ANGLE_15 = 10,
        ANGLE_25 = 11,
        ANGLE_45 = 12,
        ANGLE_75 = 13,
        ANGLE_110 = 14
    }

    public enum DataType
    {
        _110 = DP111,
        _15 = DP15,
        _25 = DP25,
        _45 = DP45,
        _75 = DP75,
        _M15 = DPM,
        A2SCIDP = DP75,
        D50SCIDP = DP25,
        D65SCIDP = DP45,
        DATATYPE_BACKBLACK = 0,
        DATATYPE_BACKWHITE = 1,
        DATATYPE_DIF = 2,
        DATATYPE_DP11 = DP111,
        DATATYPE_DP15 = DP15,
        DATATYPE_DP25 = DP25,
        DATATYPE_DP45 = DP45,
        DATATYPE_DP75 = DP75,
        DATATYPE_NA = 3,
        DATATYPE_NO_PARAM = 4,
        DATATYPE_SCE = 5,
        DATATYPE_SCI = 6,
        DATATYPE_SPECULAR_EXCLUDED = PERCENT_REFLECTANCE,
        DATATYPE_SPECULAR_INCLUDED = SPECTRAL_REFLECTANCE,
        DATATYPE_UKN = 7,
        DATATYPE_UNDEFINED = 8,
        DP111 = 9,
        DP15 = 10,
        DP25 = 11,
        DP45 = 12,
        DP75 = 13,
        DPM = 14,
        F11SCIDP = DP111,
        NON = 15,
        NotDefined = NON,
        PERCENT_REFLECTANCE = 16,
        REFLECTANCE = 17,
        SCE = DATATYPE_SCE,
        SCEDP = DP15,
        SCI = DATATYPE_SCI,
        SCIDP = DPM,
        SPECTRAL_REFLECTANCE = 18
    }

    public enum DateFormat
    {
        YYYY_MM_DD = 0,
        MM_DD_YYYY = 1,
        DD_MM_YYYY = 2,
        DATE_YYYYMMDD = YYYY_MM_DD,
        DATEFORMAT_DDMMYY = DD_MM_YYYY,
        DATEFORMAT_HOUR_24 = YYYY_MM_DD,
        DATEFORMAT_MMDDYY = MM_DD_YYYY,
        DATEFORMAT_YYMMDD = YYYY_MM_DD,
        DateFormatTypeDMY = DD_MM_YYYY,
        ID_DATEFORMAT_MM_DD_YYY = MM_DD_YYYY,
        YMD = YYYY_MM_DD,
        YMD_SLASH = YYYY_MM_DD,
        YYMMDD = YYYY_MM_DD
    }

    public enum DateType
    {
        DATE_COLOR = 0,
        DATE_GLOSS = 1
    }

    public enum DiagnosisResult
    {
        NONE = 0,
        OK = 1,
        NG = 2
    }

    public enum DisplayData
    {
        DISPLAYDATA_AVERAGE = 0,
        HEADLESSDATA_LEFT = 1,
        DisplayData = DISPLAYDATA_AVERAGE,
        OFF = 2
    }

    public enum DisplayType
    {
        MEASCOND_DISPLAY_ABS = 0,
        MEASCOND_DISPLAY_DIF = 1,
        MEASCOND_DISPLAY_ABSDIF = 2,
        MEASCOND_DISPLAY_PASSFAIL = 3,
        MEASCOND_DISPLAY_CUSTOM = 4,
        MEASCOND_DISPLAY_ABSGRAPH = 5,
        MEASCOND_DISPLAY_DIFGRAPH = 6,
        MEASCOND_DISPLAY_SPECGRAPH = 7,
        MEASCOND_DISPLAY_MI = 8,
        MEASCOND_DISPLAY_LINE = 9,
        MEASCOND_DISPLAY_AUDI2000EC = 10,
        MEASCOND_DISPLAY_AUDI2000EP = 11,
        ABS = MEASCOND_DISPLAY_ABS,
        ABSDIF = MEASCOND_DISPLAY_ABSDIF,
        ABSGRAPH = MEASCOND_DISPLAY_ABSGRAPH,
        CieDef = 12,
        CieDef1 = 13,
        CieDef2 = 14,
        CieDef3 = 15,
        CieDef4 = 16,
        CieDef5 = 17,
        CieDef6 = 18,
        CieLab = 19,
        CieLab1 = 20,
        CieLch = 21,
        CieLch1 = 22,
        CUSTOM = MEASCOND_DISPLAY_CUSTOM,
        DIF = MEASCOND_DISPLAY_DIF,
        DIFGRAPH = MEASCOND_DISPLAY_DIFGRAPH,
        DISPTYPE_ABS = MEASCOND_DISPLAY_ABS,
        DISPTYPE_ABSDIF = MEASCOND_DISPLAY_ABSDIF,
        DISPTYPE_AUDI2000EC = MEASCOND_DISPLAY_AUDI2000EC,
        DISPTYPE_AUDI2000EP = MEASCOND_DISPLAY_AUDI2000EP,
        DISPTYPE_CUSTOM = MEASCOND_DISPLAY_CUSTOM,
        DISPTYPE_DIF = MEASCOND_DISPLAY_DIF,
        DISPTYPE_GRAPHABS = MEASCOND_DISPLAY_ABSGRAPH,
        DISPTYPE_GRAPHDIF = MEASCOND_DISPLAY_DIFGRAPH,
        DISPTYPE_GRAPHLINE = MEASCOND_DISPLAY_LINE,
        DISPTYPE_GRAPHREF = MEASCOND_DISPLAY_SPECGRAPH,
        DISPTYPE_MI = MEASCOND_DISPLAY_MI,
        DISPTYPE_PASSFAIL = MEASCOND_DISPLAY_PASSFAIL,
        LabelE94 = 23,
        LINECHART = MEASCOND_DISPLAY_LINE,
        METAMERISM = MEASCOND_DISPLAY_MI,
        MI = MEASCOND_DISPLAY_MI,
        NJUDGE = 24,
        PARAMETRIC = 25,
        PASSFAIL = MEASCOND_DISPLAY_PASSFAIL,
        SPECGRAPH = MEASCOND_DISPLAY_SPECGRAPH
    }

    public enum Equation
    {
        EQU_EAB = 0,
        EQU_CMC = 1,
        EQU_E94 = 2,
        EQU_E00 = 3,
        EQU_EHUN = 4,
        EQU_E99O = 5,
        EQU_EPDIN = 6,
        EQU_ECDIN = 7,
        EQU_FMC2 = 8,
        EQU_E94SP = 9,
        cieDEFormula2000 = EQU_E00,
        EAE = EQU_EAB,
        EQU_E_CMC116 = EQU_CMC,
        EQUATION_2000 = EQU_E00,
        EQUATION_DELTAE76 = EQU_EAB,
        EquationAll = EQU_EAB,
        Lab_E94 = EQU_E94,
        NONE = EQU_EAB,
        TOLER_EQ_CMC = EQU_CMC,
        TOLER_EQ_DE1976 = EQU_EAB,
        TOLER_EQ_DE1994 = EQU_E94,
        TOLER_EQ_DE1994SP = EQU_E94SP,
        TOLER_EQ_DE2000 = EQU_E00,
        TOLER_EQ_DE99O = EQU_E99O,
        TOLER_EQ_DEC = EQU_ECDIN,
        TOLER_EQ_DEH = EQU_EHUN,
        TOLER_EQ_DEP = EQU_EPDIN,
        TOLER_EQ_FMC2 = EQU_FMC2
    }

    public enum ErrorCode
    {
        NORMAL = 0,
        CANNOT_COMMAND = 30,
        NO_DEVICE = 20,
        NOT_SUPPORTED = 190
    }

    public enum ErrorID
    {
        ERR_UNSUPPORTED = 190
    }

    public enum FilterIndex
    {
        FILTER_INDEX_OFF = 0,
        FILTER_INDEX_ONLY_SAVEDDATA = 1,
        FILTER_INDEX_ONLY_SELECTEDGROUP = 2,
        ALL = FILTER_INDEX_OFF,
        AllGroup = FILTER_INDEX_OFF,
        FILTERINDEX_ALL = FILTER_INDEX_OFF,
        FILTERINDEX_GROUP = FILTER_INDEX_ONLY_SELECTEDGROUP,
        FILTERINDEX_OFF = FILTER_INDEX_OFF,
        FILTERINDEX_SAVE = FILTER_INDEX_ONLY_SAVEDDATA,
        FIND_OFF = FILTER_INDEX_OFF,
        GROUP_NOT_SELECTED = FILTER_INDEX_OFF,
        ID_TARGET_FILTER_ALL = FILTER_INDEX_OFF,
        NONE = FILTER_INDEX_OFF
    }

    public enum FunctionId
    {
        ANNUAL_CAL = 0,
        AUTO_AVERAGE = 1,
        AUTO_POWER_OFF = 2,
        AUTO_PRINT = 3,
        AUTO_TARGET = 4,
        AUTO_TARGET_LEVEL = 5,
        BEEP = 6,
        BRIGHTNESS = 7,
        CAL_INTERVAL = 8,
        CALIBRATION_ANNUAL_CALIBRATION_REMINDER = 9,
        CALIBRATION_CALIBRATION_INTERVAL = 10,
        CALIBRATION_USER_CALIBRATION = 11,
        CALIBRATION_ZERO_CALIBRATION_SKIP = 12,
        COLOR_SPACE = 13,
        CUSTOM_ITEM = 14,
        DATE = 15,
        DATE_FORMAT = 16,
        DEFAULT_COLOR_SPACE_CORRELATED_VALUE = 17,
        DEFAULT_EQUATION_CORRELATED_VALUE = 18,
        DEFAULT_OBSERVER_ILLUMINANTS_1 = 19,
        DEFAULT_OBSERVER_ILLUMINANTS_2 = 20,
        DISPLAY_CUSTOM_ITEM = 21,
        DISPLAY_DIRECTION = 22,
        DISPLAY_ITEMS = 23,
        EQUATION = 24,
        FUNCID_ENABLE_AUTO_TARGET_DETECTION = 25,
        FUNCID_ENABLE_AUTOPOWOFF = 26,
        FUNCID_ENABLE_AUTOPRINT = 27,
        FUNCID_ENABLE_AUTOSAVE = 28,
        FUNCID_ENABLE_AVERAGE = 29,
        FUNCID_ENABLE_AVERAGE2 = 30,
        FUNCID_ENABLE_BEEP = 31,
        FUNCID_ENABLE_BRIGHTNESS = 32,
        FUNCID_ENABLE_CALINTERVAL = 33,
        FUNCID_ENABLE_CALSTAT = 34,
        FUNCID_ENABLE_COLORDIFF = 35,
        FUNCID_ENABLE_COLORSPACE = 36,
        FUNCID_ENABLE_CUSTOMITEM = 37,
        FUNCID_ENABLE_DATE = 38,
        FUNCID_ENABLE_DATEFORMAT = 39,
        FUNCID_ENABLE_DISPLAYDIR = 40,
        FUNCID_ENABLE_DISPLAYITEMS = 41,
        FUNCID_ENABLE_GROUPNAME = 42,
        FUNCID_ENABLE_INSTMODE = 43,
        FUNCID_ENABLE_LANGUAGE = 44,
        FUNCID_ENABLE_OBSILLMI1 = 45,
        FUNCID_ENABLE_OBSILLMI2 = 46,
        FUNCID_ENABLE_OUTPUTMINUS = 47,
        FUNCID_ENABLE_PARAMETRIC = 48,
        FUNCID_ENABLE_SCI = 49,
        FUNCID_ENABLE_SMC = 50,
        FUNCID_ENABLE_TARGET_FILTER = 51,
        FUNCID_ENABLE_TARGET_PROTECT = 52,
        FUNCID_ENABLE_TOLERANCE = 53,
        FUNCID_ENABLE_USERCAL = 54,
        FUNCID_ENABLE_USERTYPE = 55,
        FUNCID_ENABLE_UVLEVEL = 56,
        FUNCID_ENABLE_WAKEONMODE = 57,
        FUNCID_ENABLE_WARNING = 58,
        FUNCID_ENABLE_ZEROCAL = 59,
        GROUP_NAME = 60,
        JUDGMENT_CONDITION_GROUP_NAME = 61,
        JUDGMENT_CONDITION_PARAMETRIC = 62,
        JUDGMENT_CONDITION_TOLERANCE = 63,
        JUDGMENT_CONDITION_WARNING = 64,
        LANGUAGE = 65,
        MANUAL_AVERAGE = 66,
        MANUAL_AVERAGE_SAVE_MODE = 67,
        MEAS_COND_AUTO_AVERAGE_NUM = 68,
        MEAS_COND_AUTO_TARGET = 69,
        MEAS_COND_MANUAL_AVE_SAVE = 70,
        MEAS_COND_MANUAL_AVERAGE_NUM = 71,
        MEAS_COND_MODE = 72,
        MEAS_COND_OUTPUT_MINUS = 73,
        MEAS_COND_SMC_MEASUREMENT = 74,
        MEAS_COND_SPEC_COMP = 75,
        MEAS_COND_TARGET_FILTER = 76,
        MEAS_COND_TARGET_PROTECT = 77,
        MEAS_COND_UV_MODE = 78,
        MEAS_MODE = 79,
        OBSERVER_ILLUMINANT_1 = 80,
        OBSERVER_ILLUMINANT_2 = 81,
        OPERATION_SETTINGS_AUTO_POWER_OFF = 82,
        OPERATION_SETTINGS_AUTO_PRINT = 83,
        OPERATION_SETTINGS_DATE = 84,
        OPERATION_SETTINGS_DATE_FORMAT = 85,
        OPERATION_SETTINGS_DISPLAY_BRIGHTNESS = 86,
        OPERATION_SETTINGS_DISPLAY_ORIENTATION = 87,
        OPERATION_SETTINGS_LANGUAGE = 88,
        OPERATION_SETTINGS_SYSTEM_SOUND = 89,
        OPERATION_SETTINGS_SYSTEM_USERTYPE = 90,
        OPERATION_SETTINGS_WAKE_ON_MODE = 91,
        OUTPUT_MINUS = 92,
        PARAMETRIC = 93,
        SMC = 94,
        SPECULAR_COMPONENT = 95,
        TARGET_FILTER = 96,
        TARGET_PROTECT = 97,
        TOLERANCE = 98,
        TOLERANCE_DEFAULT = 99,
        USER_CAL = 100,
        USER_TYPE = 101,
        UV = 102,
        WAKE_ON_MODE = 103,
        WARNING = 104,
        ZERO_CAL_SKIP = 105
    }

    public enum Illuminant
    {
        ILLM_A = 0,
        ILLM_C = 1,
        ILLM_D50 = 2,
        ILLM_D65 = 3,
        ILLM_ID50 = 4,
        ILLM_ID65 = 5,
        ILLM_F2 = 6,
        ILLM_F6 = 7,
        ILLM_F7 = 8,
        ILLM_F8 = 9,
        ILLM_F10 = 10,
        ILLM_F11 = 11,
        ILLM_F12 = 12,
        ILLM_UD = 13,
        ILLM_NONE = 14,
        ILLM_LEDB1 = 15,
        ILLM_LEDB2 = 16,
        ILLM_LEDB3 = 17,
        ILLM_LEDB4 = 18,
        ILLM_LEDB5 = 19,
        ILLM_LEDBH1 = 20,
        ILLM_LEDRGB1 = 21,
        ILLM_LEDV1 = 22,
        ILLM_LEDV2 = 23,
        ILLM_UD2 = 24,
        ILLM_UD3 = 25,
        A = ILLM_A,
        C = ILLM_C,
        D50 = ILLM_D50,
        D65 = ILLM_D65,
        E = ILLM_NONE,
        F2 = ILLM_F2,
        ID_ILLUMINANT_D65 = ILLM_D65,
        ID_ILLUMINANT_F2 = ILLM_F2,
        Ill_D50 = ILLM_D50,
        Ill_D65 = ILLM_D65,
        ILLUMINANT_A = ILLM_A,
        ILLUMINANT_D65 = ILLM_D65,
        ILLUMINANT_EXISTS_0 = ILLM_A,
        ILLUMINANT_EXISTS_1 = ILLM_C,
        ILLUMINANT_EXISTS_10 = ILLM_F10,
        ILLUMINANT_EXISTS_11 = ILLM_F11,
        ILLUMINANT_EXISTS_12 = ILLM_F12,
        ILLUMINANT_EXISTS_2 = ILLM_D50,
        ILLUMINANT_EXISTS_3 = ILLM_D65,
        ILLUMINANT_EXISTS_4 = ILLM_ID50,
        ILLUMINANT_EXISTS_5 = ILLM_ID65,
        ILLUMINANT_EXISTS_6 = ILLM_F2,
        ILLUMINANT_EXISTS_7 = ILLM_F6,
        ILLUMINANT_EXISTS_8 = ILLM_F7,
        ILLUMINANT_EXISTS_9 = ILLM_F8,
        ILLUMINANT_EXISTS_LED_B1 = ILLM_LEDB1,
        ILLUMINANT_EXISTS_LED_B2 = ILLM_LEDB2,
        ILLUMINANT_EXISTS_LED_B3 = ILLM_LEDB3,
        ILLUMINANT_EXISTS_LED_B4 = ILLM_LEDB4,
        ILLUMINANT_EXISTS_LED_B5 = ILLM_LEDB5,
        ILLUMINANT_EXISTS_LED_BH1 = ILLM_LEDBH1,
        ILLUMINANT_EXISTS_LED_RGB1 = ILLM_LEDRGB1,
        ILLUMINANT_EXISTS_LED_V1 = ILLM_LEDV1,
        ILLUMINANT_EXISTS_LED_V2 = ILLM_LEDV2,
        ILLUMINANT_EXISTS_NONE = ILLM_NONE,
        ILLUMINANT_EXISTS_USER = ILLM_UD
    }

    public enum IlluminantParam
    {
        UMULTIPLE_USER_ILLUMINANTS = 0,
        USERDEF = 1
    }

    public enum InstrumentMode
    {
        INSTRUMENT_MODE_STANDARD = 0,
        INSTRUMENT_MODE_EASY = 1,
        BLANK = INSTRUMENT_MODE_STANDARD,
        CheckMode = INSTRUMENT_MODE_STANDARD,
        ID_INSTMODE_INDV = INSTRUMENT_MODE_STANDARD,
        INSTMODE_DRADEVIO = INSTRUMENT_MODE_STANDARD,
        INSTMODE_M1 = INSTRUMENT_MODE_STANDARD,
        INSTRUMENT_MODE_SCI = INSTRUMENT_MODE_STANDARD,
        Instrument_Mode1 = INSTRUMENT_MODE_STANDARD,
        Product = INSTRUMENT_MODE_STANDARD,
        QC = INSTRUMENT_MODE_STANDARD
    }

    public enum IrradiationDirection
    {
        Composite = Dif,
        Dif = 0,
        Dontcare = 1,
        IIRRADIATION_DEFAULT = IRRADIATION_NO_PARAM,
        IRDIR_NA = 2,
        IRDIR_spin_D65 = 3,
        IRRADIATION_AVERAGE = 4,
        IRRADIATION_LEFT = 5,
        IRRADIATION_NO_PARAM = 6,
        IRRADIATION_RIGHT = 7,
        Lin = 8,
        NotSet = OFF,
        OFF = 9,
        Specular = Lin
    }

    public enum KeyInfo
    {
        Capture = 0,
        DOWN = 1,
        Enter = 2,
        Esc = 3,
        LEFT = 4,
        Measure = 5,
        Menu = 6,
        RIGHT = 7,
        SET = 8,
        UP = 9
    }

    public enum Language
    {
        LANGUAGE_JA = 0,
        LANGUAGE_EN = 1,
        LANGUAGE_DE = 2,
        LANGUAGE_FR = 3,
        LANGUAGE_ES = 4,
        LANGUAGE_IT = 5,
        LANGUAGE_ZH = 6,
        LANGUAGE_PT = 7,
        LANGUAGE_PL = 8,
        LANGUAGE_RU = 9,
        LANGUAGE_TR = 10,
        English = LANGUAGE_EN,
        ENGLISH = LANGUAGE_EN,
        ID_LANGUAGE_ENGLISH = LANGUAGE_EN,
        Japanese = LANGUAGE_JA,
        LANGUAGE_CHINESE_S = LANGUAGE_ZH,
        LANGUAGE_ENGLISH = LANGUAGE_EN,
        LANGUAGE_FRENCH = LANGUAGE_FR,
        LANGUAGE_GERMAN = LANGUAGE_DE,
        LANGUAGE_ITALIAN = LANGUAGE_IT,
        LANGUAGE_JAPANESE = LANGUAGE_JA,
        LANGUAGE_POLISH = LANGUAGE_PL,
        LANGUAGE_PORTUGUESE = LANGUAGE_PT,
        LANGUAGE_RUSSIAN = LANGUAGE_RU,
        LANGUAGE_SPANISH = LANGUAGE_ES,
        LANGUAGE_TURKISH = LANGUAGE_TR
    }

    public enum MeasAngle
    {
        MEAS_ANGLE_15_M = 1,
        MEAS_ANGLE_15 = 2,
        MEAS_ANGLE_25 = 4,
        MEAS_ANGLE_45 = 8,
        MEAS_ANGLE_75 = 16,
        MEAS_ANGLE_110 = 32,
        Ang8 = 64,
        Ang20 = 128,
        Ang60 = 256,
        OthersChange = 512,
        Ang15 = MEAS_ANGLE_15,
        Ang45 = MEAS_ANGLE_45,
        Ang75 = MEAS_ANGLE_75
    }

    public enum MeasArea
    {
        INVALID = -1,
        MAV = 0,
        SAV = 1,
        MEASAREA_LARGE = MAV,
        MEASAREA_LAV = 2,
        MEASAREA_MAV = MAV,
        MEASAREA_OBJECT = 3,
        MEASAREA_SAV = SAV,
        MEASAREA_SMALL = SAV,
        Small = SAV,
        Standard = MAV
    }

    public enum MeasCondMode
    {
        MEASCOND_MODE_COLOR_AND_GLOSS = 0,
        MEASCOND_MODE_COLOR = 1,
        MEASCOND_MODE_GLOSS = 2,
        MEASCOND_MODE_OPACITY = 3,
        ID_MEASCOND_AUTO = MEASCOND_MODE_COLOR,
        Last = MEASCOND_MODE_OPACITY,
        MEAS_COND_MODE_COLORGLOSS = MEASCOND_MODE_COLOR_AND_GLOSS,
        MEAS_COND_MODE_COLORONLY = MEASCOND_MODE_COLOR,
        MEAS_COND_MODE_GLOSSONLY = MEASCOND_MODE_GLOSS,
        MEAS_COND_MODE_METT = MEASCOND_MODE_COLOR,
        MEAS_COND_MODE_NONE = MEASCOND_MODE_OPACITY,
        MEASCOND_COLOR = MEASCOND_MODE_COLOR,
        MEASCOND_M1 = MEASCOND_MODE_COLOR,
        MeasCondModeSpot = MEASCOND_MODE_COLOR,
        MEASMODE_1 = MEASCOND_MODE_COLOR,
        SCE = 4,
        SCI = MEASCOND_MODE_COLOR,
        Opacity = MEASCOND_MODE_OPACITY
    }

    public enum MeasCondScie
    {
        INVALID = -1,
        MEASCOND_SC_E = 0,
        MEASCOND_SC_I = 1,
        MEASCOND_SCE_SCI = 2,
        ID_MEASCOND_SCIE_SCE_SCI = MEASCOND_SCE_SCI,
        IncludeMinusComp = 3,
        MEAS_COND_SCI = MEASCOND_SC_I,
        MEASCOND_SCIE_SCI = MEASCOND_SCE_SCI,
        MEASCONDSCIE_BOTH = MEASCOND_SCE_SCI,
        MeasCondScieSCIandSCE = MEASCOND_SCE_SCI,
        SCE = MEASCOND_SC_E,
        SCI = MEASCOND_SC_I,
        SCI_Without_UV_RemovePolarized = MEASCOND_SC_I,
        SCIE_AUTOSWITCH = MEASCOND_SCE_SCI
    }

    public enum MeasCondUv
    {
        MEASCOND_UV_RATIO = 0,
        MEASCOND_UV0 = 1,
        MEASCOND_UV_CONTROL = 2,
        UV_CONTROL_D65 = 3,
        UV_FULL_D50 = 4,
        MEAS_COND_UV_100 = MEASCOND_UV_RATIO,
        MEAS_COND_UV_400 = MEASCOND_UV0,
        MEAS_COND_UV_400L = 5,
        MEAS_COND_UV_400N = 6,
        MEAS_COND_UV_420 = 7,
        MEAS_COND_UV_420L = 8,
        MEAS_COND_UV_420N = 9,
        MEAS_COND_UV_NONE = 10,
        MEASCOND_UV100 = MEASCOND_UV_RATIO,
        MEASCONDUV_UVCUT = MEASCOND_UV0,
        SCI_UVC = MEASCOND_UV_CONTROL,
        UV = MEASCOND_UV_RATIO,
        UV100 = MEASCOND_UV_RATIO,
        UVModeSecondSingleUV = MEASCOND_UV_RATIO
    }

    public enum Observer
    {
        OBS_2 = 0,
        OBS_10 = 1,
        Deg10 = OBS_10,
        DEGREE_2 = OBS_2,
        Degree2 = OBS_2,
        ID_OBSERVER_2 = OBS_2,
        Obs_2deg = OBS_2,
        OBSERVER_2DEGREE = OBS_2,
        OBSERVER_COLOR_2 = OBS_2,
        OBSERVER_EXISTS_09 = OBS_2,
        OBSERVER_EXISTS_10 = OBS_10,
        Supplement2Deg = 2
    }

    public enum OnOff
    {
        ON = 0,
        OFF = 1,
        Off = OFF,
        On = ON
    }

    public enum ReturnValue
    {
        ERR_NO_ACCESSORY = 40,
        ERR_NO_COEF_UNSUPPORTED = 191
    }

    public enum SaveMode
    {
        OFF = 0,
        ON = 1,
        Average = 2,
        SAVEMODE_AUTO = OFF,
        SAVEMODE_MANUAL = ON
    }

    public enum ScreenDirection
    {
        ScreenDirection_NORMAL = 0,
        ScreenDirection_ROTATE = 1,
        Down = ScreenDirection_NORMAL,
        Horizontal = ScreenDirection_NORMAL,
        ID_DIR_0_DEGREE_ROTATION = ScreenDirection_NORMAL,
        RightHanded = ScreenDirection_NORMAL,
        SCREEN_MEASURE = ScreenDirection_NORMAL,
        SCREENDIR_0 = ScreenDirection_NORMAL,
        SCREENDIR_180 = ScreenDirection_ROTATE,
        SCREENDIRECTION_LANDSCAPE = ScreenDirection_NORMAL,
        SCREENDIRECTION_NORMAL = ScreenDirection_NORMAL,
        ScreenDirectionHorizontal = ScreenDirection_NORMAL
    }

    public enum ToleranceId
    {
        TOLERANCE_ID_L = 0,
        TOLERANCE_ID_A = 1,
        TOLERANCE_ID_B = 2,
        TOLERANCE_ID_C = 3,
        TOLERANCE_ID_H = 4,
        TOLERANCE_ID_HL = 5,
        TOLERANCE_ID_HA = 6,
        TOLERANCE_ID_HB = 7,
        TOLERANCE_ID_X = 8,
        TOLERANCE_ID_Y = 9,
        TOLERANCE_ID_Z = 10,
        TOLERANCE_ID_SX = 11,
        TOLERANCE_ID_SY = 12,
        TOLERANCE_ID_DE = 13,
        TOLERANCE_ID_CMC = 14,
        TOLERANCE_ID_DE94 = 15,
        TOLERANCE_ID_DE00 = 16,
        TOLERANCE_ID_DEH = 17,
        TOLERANCE_ID_MI = 18,
        TOLERANCE_ID_GU = 19,
        TOLERANCE_ID_WI_E = 20,
        TOLERANCE_ID_WI_C = 21,
        TOLERANCE_ID_TINT_C = 22,
        TOLERANCE_ID_YI_E = 23,
        TOLERANCE_ID_YI_D = 24,
        TOLERANCE_ID_B_ISO = 25,
        TOLERANCE_ID_DE99O = 26,
        TOLERANCE_ID_DSTRENGTH_XYZ = 27,
        TOLERANCE_ID_DSTRENGTH_X = 28,
        TOLERANCE_ID_DSTRENGTH_Y = 29,
        TOLERANCE_ID_DSTRENGTH_Z = 30,
        TOLERANCE_ID_DOPACITY = 31,
        TOLERANCE_ID_DGRAYSCALE = 32,
        TOLERANCE_ID_WI_G = 33,
        TOLERANCE_ID_TINT_G = 34,
        TOLERANCE_ID_DEC_AUDI2000 = 35,
        TOLERANCE_ID_MDEC_AUDI2000 = 36,
        TOLERANCE_ID_DECM_AUDI2000 = 37,
        TOLERANCE_ID_DEP_AUDI2000 = 38,
        TOLERANCE_ID_MDEP_AUDI2000 = 39,
        TOLERANCE_ID_DEPM_AUDI2000 = 40,
        TOLERANCE_ID_DEP_DIN6175 = 41,
        TOLERANCE_ID_DEC_DIN6175 = 42,
        TOLERANCE_ID_FF = 43,
        TOLERANCE_ID_KS_STRENGTH_DE = 44,
        TOLERANCE_ID_KS_STRENGTH_MAX_ABS = 45,
        TOLERANCE_ID_KS_STRENGTH_APPARENT = 46,
        TOLERANCE_ID_STAINING_ISO105_A04 = 47,
        TOLERANCE_ID_FMC2 = 48,
        TOLERANCE_ID_FMC2_DL = 49,
        TOLERANCE_ID_FMC2_DCRG = 50,
        TOLERANCE_ID_FMC2_DCYB = 51,
        TOLERANCE_ID_DGLOSS8 = 52,
        TOLERANCE_ID_DBLACKNESS = 53,
        TOLERANCE_ID_DJETNESS = 54,
        TOLERANCE_ID_DBLACKNESS_HUE = 55,
        TOLERANCE_ID_DE94SP = 56,
        CIE_NONE = 57
    }

    public enum UserType
    {
        UserType_ADMIN = 0,
        UserType_WORK = 1,
        AD = UserType_ADMIN,
        ID_USERTYPE_ADMIN = UserType_ADMIN,
        Normal = UserType_WORK,
        USERTYPE_ADMIN = UserType_ADMIN,
        UserType_CM25_Standard = UserType_WORK,
        USERTYPE_PRODUCTION = UserType_WORK,
        USERTYPE_WORKER = UserType_WORK,
        UserTypeStandard = UserType_WORK,
        UU = UserType_WORK
    }

    public enum UvAdjustDataType
    {
        TYPE_420 = 0,
        TYPE_460 = 1
    }
}
