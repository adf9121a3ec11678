/*
 * Declares one enum per kind of setting: calibration type, colour space, display item, tolerance,
 * function and so on. Only one member is given an explicit value, and it is an alias. Every other
 * member's number is its position counted from 0, so inserting or reordering members changes the
 * numbers of those after it. Two names recur in different enums with different numbers: NO_PARAM
 * and OFF. A number is only meaningful together with its enum type.
 */
namespace Control
{
    // The program's own IDs for the settings, the counterparts of the instrument SDK's values
    // (SDKFunctionIdConverter maps between the two): members as the program uses them.
    public enum CalDataTypeID
    {
        /// <summary>
        /// CALTYPE_MAV is 0 and so default(CalDataTypeID); the three SAV members follow as 1 to 3.
        /// </summary>
        CALTYPE_MAV,
        CALTYPE_SAV,
        CALTYPE_SAV_SCE,
        CALTYPE_SAV_SCI
    }

    public enum ColorSpaceID
    {
        /// <summary>
        /// COLOR_DEFAULT is 0, so an unset ColorSpaceID field holds it.
        /// </summary>
        COLOR_DEFAULT,
        COLOR_HLAB,
        COLOR_LAB,
        COLOR_LCH,
        COLOR_MUNSELL_C,
        COLOR_XYZ,
        COLOR_YXY
    }

    public enum CustomID
    {
        /// <summary>
        /// CUSTOM_NONE is 0 and the default; the 82 items after it run 1 to 82, so CUSTOM_DE94SP is
        /// 82.
        /// </summary>
        CUSTOM_NONE,
        CUSTOM_L,
        CUSTOM_A,
        CUSTOM_B,
        CUSTOM_DL,
        CUSTOM_DA,
        CUSTOM_DB,
        CUSTOM_C,
        CUSTOM_H,
        CUSTOM_DC,
        CUSTOM_DH,
        CUSTOM_HL,
        CUSTOM_HA,
        CUSTOM_HB,
        CUSTOM_DHL,
        CUSTOM_DHA,
        CUSTOM_DHB,
        CUSTOM_X,
        CUSTOM_Y,
        CUSTOM_Z,
        CUSTOM_DX,
        CUSTOM_DY,
        CUSTOM_DZ,
        CUSTOM_SX,
        CUSTOM_SY,
        CUSTOM_DSX,
        CUSTOM_DSY,
        CUSTOM_MH,
        CUSTOM_MV,
        CUSTOM_MC,
        CUSTOM_DE,
        CUSTOM_CMC,
        CUSTOM_DE94,
        CUSTOM_DE00,
        CUSTOM_DEH,
        CUSTOM_MI,
        CUSTOM_GU,
        CUSTOM_DGU,
        CUSTOM_WI_E,
        CUSTOM_DWI_E,
        CUSTOM_WI_C,
        CUSTOM_DWI_C,
        CUSTOM_TINT_C,
        CUSTOM_DTINT_C,
        CUSTOM_YI_E,
        CUSTOM_DYI_E,
        CUSTOM_YI_D,
        CUSTOM_DYI_D,
        CUSTOM_B_ISO,
        CUSTOM_DB_ISO,
        CUSTOM_DE99O,
        CUSTOM_USER_E1,
        CUSTOM_USER_E2,
        CUSTOM_USER_E3,
        CUSTOM_USER_C1,
        CUSTOM_USER_C2,
        CUSTOM_USER_C3,
        CUSTOM_GLOSS8,
        CUSTOM_STRENGTH_XYZ,
        CUSTOM_STRENGTH_X,
        CUSTOM_STRENGTH_Y,
        CUSTOM_STRENGTH_Z,
        CUSTOM_GREYSCALE,
        CUSTOM_WI_G,
        CUSTOM_TINT_G,
        CUSTOM_DWI_G,
        CUSTOM_DTINT_G,
        CUSTOM_KS_STRENGTH_DE,
        CUSTOM_KS_STRENGTH_MAX_ABS,
        CUSTOM_KS_STRENGTH_APPARENT,
        CUSTOM_STAINING_ISO105_A04,
        CUSTOM_FMC2,
        CUSTOM_FMC2_DL,
        CUSTOM_FMC2_DCRG,
        CUSTOM_FMC2_DCYB,
        CUSTOM_DGLOSS8,
        CUSTOM_BLACKNESS,
        CUSTOM_JETNESS,
        CUSTOM_BLACKNESS_HUE,
        CUSTOM_DBLACKNESS,
        CUSTOM_DJETNESS,
        CUSTOM_DBLACKNESS_HUE,
        CUSTOM_DE94SP
    }

    public enum DataTypeID
    {
        /// <summary>
        /// NO_PARAM here is 8, while in IrradiationDirectionID it is 2, so carrying one across to
        /// the other by number gives a different member.
        /// </summary>
        ANGLE_110,
        ANGLE_15,
        ANGLE_25,
        ANGLE_45,
        ANGLE_75,
        ANGLE_M15,
        DATATYPE_BACKBLACK,
        DATATYPE_BACKWHITE,
        NO_PARAM,
        SC_SCE,
        SC_SCI
    }

    public enum DateFormatID
    {
        /// <summary>
        /// Each name gives the order of day, month and year; DDMMYY is 0 and the default.
        /// </summary>
        DDMMYY,
        MMDDYY,
        YYMMDD
    }

    public enum DisplayTypeID
    {
        DISPTYPE_ABS,
        DISPTYPE_ABSDIF,
        DISPTYPE_AUDI2000_EC,
        DISPTYPE_AUDI2000_EP,
        DISPTYPE_CUSTOM,
        DISPTYPE_DIF,
        DISPTYPE_GRAPH_ABS,
        DISPTYPE_GRAPH_DIF,
        DISPTYPE_GRAPH_LINE,
        DISPTYPE_GRAPH_REF,
        DISPTYPE_MI,
        DISPTYPE_PASS_FAIL
    }

    public enum EquationID
    {
        EQUATION_CMC,
        EQUATION_DE1976,
        EQUATION_DE1994,
        EQUATION_DE1994SP,
        EQUATION_DE2000,
        EQUATION_DE99o,
        EQUATION_DEC,
        EQUATION_DEH,
        EQUATION_DEP,
        EQUATION_FMC2
    }

    public enum FilterIndexID
    {
        /// <summary>
        /// OFF here is 2, while OnOffID.OFF is 0.
        /// </summary>
        FILTER_GROUP,
        FILTER_SAVE,
        OFF
    }

    public enum FunctionID
    {
        /// <summary>
        /// Values run 0 to 41 in the order listed; FUNCID_COND_USEREQU_NAME is 13.
        /// </summary>
        FUNCID_ADMIN_PASSWORD,
        FUNCID_ANGLE,
        FUNCID_AUTOAVE,
        FUNCID_AUTOTARGET,
        FUNCID_COM_AUTOPRINT,
        FUNCID_COND_COLOR,
        FUNCID_COND_CUSTOM,
        FUNCID_COND_DISPTYPE,
        FUNCID_COND_EQUATION,
        FUNCID_COND_OBSILL1,
        FUNCID_COND_OBSILL2,
        FUNCID_COND_SCIE,
        FUNCID_COND_USEREQU,
        FUNCID_COND_USEREQU_NAME,
        FUNCID_DATA_PARAMETRIC,
        FUNCID_DATA_TOLERANCE,
        FUNCID_DATA_TOLERANCE_SEL,
        FUNCID_DATA_WARNING_LEVEL,
        FUNCID_DATE_FORMAT,
        FUNCID_DATE_SET,
        FUNCID_DIRECTION,
        FUNCID_GROUP,
        FUNCID_LANGUAGE,
        FUNCID_MANUAVE,
        FUNCID_MANUAVE_SAVE,
        FUNCID_MANUAVE_SMC,
        FUNCID_MODE,
        FUNCID_OUTPUT_MINUS,
        FUNCID_SCREEN_BRIGHT,
        FUNCID_SCREEN_DIRECTION,
        FUNCID_SOUND,
        FUNCID_STANDBY,
        FUNCID_TARGET_FILTER,
        FUNCID_TARGET_PROTECT,
        FUNCID_TILTDETECTION,
        FUNCID_USER_ENABLE,
        FUNCID_USERTYPE,
        FUNCID_UV,
        FUNCID_WAKE_ON_MODE,
        FUNCID_WRN_ANNUAL,
        FUNCID_WRN_WHITE,
        FUNCID_ZERO_CAL_SKIP,
        /// <summary>
        /// This adds a second name for 13 rather than a new value. Enum.GetNames therefore returns
        /// 43 names for 42 distinct values, and ToString of 13 may give either name.
        /// </summary>
        EditUserClassName = FUNCID_COND_USEREQU_NAME
    }

    public enum IlluminantID
    {
        /// <summary>
        /// ILL_A is 0 and the default, while ILL_None is 22, so an unset IlluminantID field reads
        /// as ILL_A, not ILL_None.
        /// </summary>
        ILL_A,
        ILL_C,
        ILL_D50,
        ILL_D65,
        ILL_F10,
        ILL_F11,
        ILL_F12,
        ILL_F2,
        ILL_F6,
        ILL_F7,
        ILL_F8,
        ILL_ID50,
        ILL_ID65,
        ILL_LED_B1,
        ILL_LED_B2,
        ILL_LED_B3,
        ILL_LED_B4,
        ILL_LED_B5,
        ILL_LED_BH1,
        ILL_LED_RGB1,
        ILL_LED_V1,
        ILL_LED_V2,
        ILL_None,
        ILL_USER
    }

    public enum IrradiationDirectionID
    {
        /// <summary>
        /// AVERAGE is 0 and the default; NO_PARAM is 2 here.
        /// </summary>
        AVERAGE,
        LEFT_DIRECTION,
        NO_PARAM,
        RIGHT_DIRECTION
    }

    public enum LanguageID
    {
        LANGUAGE_CHINESE_S,
        LANGUAGE_ENGLISH,
        LANGUAGE_FRENCH,
        LANGUAGE_GERMAN,
        LANGUAGE_ITALIAN,
        LANGUAGE_JAPANESE,
        LANGUAGE_POLISH,
        LANGUAGE_PORTUGUESE,
        LANGUAGE_RUSSIAN,
        LANGUAGE_SPANISH,
        LANGUAGE_TURKISH
    }

    public enum MeasAreaID
    {
        /// <summary>
        /// AREA_NONE is 2, so an unset MeasAreaID field holds AREA_LAV rather than AREA_NONE.
        /// </summary>
        AREA_LAV,
        AREA_MAV,
        AREA_NONE,
        AREA_SAV
    }

    public enum MeasCondModeID
    {
        /// <summary>
        /// MeasModeColorAndGloss is 0, so an unset field selects colour and gloss.
        /// </summary>
        MeasModeColorAndGloss,
        MeasModeColorOnly,
        MeasModeGlossOnly,
        MeasModeOpacity
    }

    public enum MeasCondUvID
    {
        /// <summary>
        /// UV_100 is 0 and the default; UV_NONE is last, at 7.
        /// </summary>
        UV_100,
        UV_CUT400,
        UV_CUT400L,
        UV_CUT400N,
        UV_CUT420,
        UV_CUT420L,
        UV_CUT420N,
        UV_NONE
    }

    public enum ObserverID
    {
        /// <summary>
        /// Deg02 is 0 and Deg10 is 1; the numbers are not the degrees.
        /// </summary>
        Deg02,
        Deg10
    }

    public enum OnOffID
    {
        /// <summary>
        /// OFF is 0 and ON is 1, so an unset OnOffID field reads as OFF.
        /// </summary>
        OFF,
        ON
    }

    public enum SaveModeID
    {
        SAVEMODE_AUTO,
        SAVEMODE_MANUAL
    }

    public enum ScreenDirectionID
    {
        /// <summary>
        /// SCREENDIR_180 is 1, not 180; the angle appears only in the name.
        /// </summary>
        SCREENDIR_0,
        SCREENDIR_180
    }

    public enum ToleranceID
    {
        /// <summary>
        /// The 57 members run 0 to 56 and none means no tolerance, so an unset ToleranceID field
        /// holds TOLERANCE_ID_L.
        /// </summary>
        TOLERANCE_ID_L,
        TOLERANCE_ID_A,
        TOLERANCE_ID_B,
        TOLERANCE_ID_C,
        TOLERANCE_ID_H,
        TOLERANCE_ID_HL,
        TOLERANCE_ID_HA,
        TOLERANCE_ID_HB,
        TOLERANCE_ID_X,
        TOLERANCE_ID_Y,
        TOLERANCE_ID_Z,
        TOLERANCE_ID_SX,
        TOLERANCE_ID_SY,
        TOLERANCE_ID_DE,
        TOLERANCE_ID_CMC,
        TOLERANCE_ID_DE94,
        TOLERANCE_ID_DE00,
        TOLERANCE_ID_DEH,
        TOLERANCE_ID_MI,
        TOLERANCE_ID_GU,
        TOLERANCE_ID_WI_E,
        TOLERANCE_ID_WI_C,
        TOLERANCE_ID_TINT_C,
        TOLERANCE_ID_YI_E,
        TOLERANCE_ID_YI_D,
        TOLERANCE_ID_B_ISO,
        TOLERANCE_ID_DE99O,
        TOLERANCE_ID_DSTRENGTH_XYZ,
        TOLERANCE_ID_DSTRENGTH_X,
        TOLERANCE_ID_DSTRENGTH_Y,
        TOLERANCE_ID_DSTRENGTH_Z,
        TOLERANCE_ID_DOPACITY,
        TOLERANCE_ID_DGRAYSCALE,
        TOLERANCE_ID_WI_G,
        TOLERANCE_ID_TINT_G,
        TOLERANCE_ID_DEC_AUDI2000,
        TOLERANCE_ID_MDEC_AUDI2000,
        TOLERANCE_ID_DECM_AUDI2000,
        TOLERANCE_ID_DEP_AUDI2000,
        TOLERANCE_ID_MDEP_AUDI2000,
        TOLERANCE_ID_DEPM_AUDI2000,
        TOLERANCE_ID_DEP_DIN6175,
        TOLERANCE_ID_DEC_DIN6175,
        TOLERANCE_ID_FF,
        TOLERANCE_ID_KS_STRENGTH_DE,
        TOLERANCE_ID_KS_STRENGTH_MAX_ABS,
        TOLERANCE_ID_KS_STRENGTH_APPARENT,
        TOLERANCE_ID_STAINING_ISO105_A04,
        TOLERANCE_ID_FMC2,
        TOLERANCE_ID_FMC2_DL,
        TOLERANCE_ID_FMC2_DCRG,
        TOLERANCE_ID_FMC2_DCYB,
        TOLERANCE_ID_DGLOSS8,
        TOLERANCE_ID_DBLACKNESS,
        TOLERANCE_ID_DJETNESS,
        TOLERANCE_ID_DBLACKNESS_HUE,
        TOLERANCE_ID_DE94SP
    }

    public enum UserTypeID
    {
        /// <summary>
        /// USERTYPE_ADMIN is 0, so an unset UserTypeID field holds the administrator type.
        /// </summary>
        USERTYPE_ADMIN,
        USERTYPE_WORKER
    }

    public enum InstrumentModeID
    {
        /// <summary>
        /// INSTRUMENT_MODE_STANDARD is 0 and the default; INSTRUMENT_MODE_EASY is 1.
        /// </summary>
        INSTRUMENT_MODE_STANDARD,
        INSTRUMENT_MODE_EASY
    }
}
