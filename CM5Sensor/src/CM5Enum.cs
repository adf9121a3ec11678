/*
 * Declares the integer-backed enums that name CM-5 and CR-5 colorimetric display settings,
 * measurement conditions, calibration types, on/off attributes and colour values; it holds only
 * value definitions and no logic. The public Colorimetric* and CustomDiplayDispCondItemEnum types
 * give one number several alias names. Because aliases share a value, comparing against one alias
 * also matches its siblings. The internal enums come in runtime and custom pairs whose explicit
 * values agree member for member, so a value moves between a pair, or to the public type with the
 * same codes, by casting through int.
 */
using DradeVio.Hathor.Libs.Core;
using System;
using System.Collections.Generic;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Codes 0 to 18 are the index selections and match CRR_DispCondIndexEnum and
    /// CRS_DispCondIndexEnum value for value. The COLOR_INDEX_* names from 101 to 118 form a
    /// separate range with no member in those internal enums. Casting one of them across gives an
    /// unnamed value, since a C# enum cast does not check the number.
    /// </summary>
    public enum ColorimetricConditionColorIndexEnum : int
    {
        /// <summary>
        /// Zero is the default of any field of this type, and NONE, COLOR_INDEX_MIN and INACTIVE
        /// all equal it. Enum.ToString on a value with several names may return any one of them, so
        /// compare values rather than printed names.
        /// </summary>
        NONE                        = 0
    ,   WHITENESS_E313_73           = 1
    ,   WHITENESS_E313_96           = 2
    ,   YELLOWNESS_E313_73          = 3
    ,   YELLOWNESS_D1925            = 4
    ,   YELLOWNESS_E313_96          = 5
    ,   BLUE_REFLECTANCE_WB_E313_73 = 6
    ,   ISO_BRIGHTNESS              = 7
    ,   USER_INDEX1                 = 8
    ,   USER_INDEX2                 = 9
    ,   USER_INDEX3                 = 10
    ,   HUNTER_WI                   = 11
    ,   USER_INDEX4                 = 12
    ,   USER_INDEX5                 = 13
    ,   USER_INDEX6                 = 14
    ,   USER_INDEX7                 = 15
    ,   USER_INDEX8                 = 16
    ,   USER_INDEX9                 = 17
    ,   USER_INDEX10                = 18
    ,   WI_E313_73 = WHITENESS_E313_73
    ,   WI_E313_96 = WHITENESS_E313_96
    ,   YI_E313_73 = YELLOWNESS_E313_73
    ,   YI_D1925 = YELLOWNESS_D1925
    ,   YI_E313_96 = YELLOWNESS_E313_96
    ,   WB_E313_73 = BLUE_REFLECTANCE_WB_E313_73
    ,   WI_HUNTER = HUNTER_WI
    ,   ColorIndexUserIndex1 = USER_INDEX1
    ,   ColorIndexUserIndex3 = USER_INDEX3
    ,   ColorIndexUserClass1 = USER_INDEX4
    ,   ColorIndexUserClass7 = USER_INDEX10
    ,   CI_2 = WHITENESS_E313_96
    ,   COLOR_INDEX_MIN = NONE
    ,   COLOR_INDEX_WI_CIE = 101
    ,   COLOR_INDEX_WIFL_CIE = 102
    ,   COLOR_INDEX_WI_ASTM = 103
    ,   COLOR_INDEX_YI_ASTM = 104
    ,   COLOR_INDEX_WIE313_ASTM = 105
    ,   COLOR_INDEX_WILAB_HUNTER = 106
    ,   COLOR_INDEX_WILCH_HUNTER = 107
    ,   COLOR_INDEX_WIXYZD65_SPHERE = 108
    ,   COLOR_INDEX_YI_AFNOR = 109
    ,   COLOR_INDEX_IY1_SRAMEK = 110
    ,   COLOR_INDEX_IY2_SRAMEK = 111
    ,   COLOR_INDEX_TI10_AOA = 112
    ,   COLOR_INDEX_GY1_AOA = 113
    ,   COLOR_INDEX_GY2_AOA = 114
    ,   COLOR_INDEX_GY3_AOA = 115
    ,   COLOR_INDEX_B_PRINTING = 116
    ,   COLOR_INDEX_B_TAPPI = 117
    ,   COLOR_INDEX_B_BRISTOW = 118
    ,   INACTIVE = NONE
    ,   ASTM_D1925 = YELLOWNESS_D1925
    ,   ISO = ISO_BRIGHTNESS
    ,   HUNTER_D_8 = HUNTER_WI
    ,   YI_313 = YELLOWNESS_E313_73
    ,   YI_E313 = YELLOWNESS_E313_96
    ,   ASTM_E313 = WHITENESS_E313_73
    ,   ASTM_D1544 = WHITENESS_E313_96
    ,   JIS_Z8722_M_CONDITION = BLUE_REFLECTANCE_WB_E313_73
    };

    /// <summary>
    /// No member equals 0, so default(ColorimetricConditionColorSpaceEnum) is an unnamed value that
    /// Enum.IsDefined rejects. The *_ASTERISK_*_DEGREE aliases are assigned in sequence onto 1 to
    /// 12; for example L_ASTERISK_B_ASTERISK_H_ASTERISK_10_DEGREE is MANCEL_D65, value 7. Only the
    /// value reaches comparisons.
    /// </summary>
    public enum ColorimetricConditionColorSpaceEnum : int
    {
        LAB             = 1
    ,   LCH             = 2
    ,   HUNTER_LAB      = 3
    ,   YXY             = 4
    ,   XYZ             = 5
    ,   MANCEL_G        = 6
    ,   MANCEL_D65      = 7
    ,   GARDNER         = 8
    ,   IODINE          = 9
    ,   HAZEN_APHA      = 10
    ,   PHAMA_EU        = 11
    ,   US_PHAMA        = 12
    ,   Lab = LAB
    ,   LAB_H = HUNTER_LAB
    ,   MUNC = MANCEL_G
    ,   MUND65 = MANCEL_D65
    ,   COLOR_SPACE_LAB = LAB
    ,   COLOR_SPACE_LCH = LCH
    ,   COLOR_SPACE_LABH = HUNTER_LAB
    ,   COLOR_SPACE_YXY = YXY
    ,   COLOR_SPACE_XYZ = XYZ
    ,   COLOR_SPACE_MUNC = MANCEL_G
    ,   COLOR_SPACE_MUND65 = MANCEL_D65
    ,   COLOR_SPACE_GARDNER = GARDNER
    ,   COLOR_SPACE_IODINE = IODINE
    ,   COLOR_SPACE_HAZEN_APHA = HAZEN_APHA
    ,   COLOR_SPACE_PHAMA_EU = PHAMA_EU
    ,   COLOR_SPACE_US_PHAMA = US_PHAMA
    ,   L_ASTERISK_B_ASTERISK_H_ASTERISK_2_DEGREE = LAB
    ,   A_ASTERISK_B_ASTERISK_H_ASTERISK_2_DEGREE = LCH
    ,   L_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_2_DEGREE = HUNTER_LAB
    ,   A_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_2_DEGREE = YXY
    ,   L_ASTERISK_U_ASTERISK_V_ASTERISK_2_DEGREE = XYZ
    ,   L_ASTERISK_U_ASTERISK_V_ASTERISK_C_ASTERISK_H_ASTERISK_2_DEGREE = MANCEL_G
    ,   L_ASTERISK_B_ASTERISK_H_ASTERISK_10_DEGREE = MANCEL_D65
    ,   A_ASTERISK_B_ASTERISK_H_ASTERISK_10_DEGREE = GARDNER
    ,   L_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_10_DEGREE = IODINE
    ,   A_ASTERISK_B_ASTERISK_C_ASTERISK_H_ASTERISK_10_DEGREE = HAZEN_APHA
    ,   L_ASTERISK_U_ASTERISK_V_ASTERISK_10_DEGREE = PHAMA_EU
    ,   L_ASTERISK_U_ASTERISK_V_ASTERISK_C_ASTERISK_H_ASTERISK_10_DEGREE = US_PHAMA
    };

    /// <summary>
    /// Values 0 to 5 match CRR_DispCondEquationEnum and CRS_DispCondEquationEnum. Two aliases of
    /// one value cannot both be case labels in a single switch, because C# rejects duplicate case
    /// values.
    /// </summary>
    public enum ColorimetricConditionEquationEnum : int
    {
        NONE            = 0
    ,   DE1976          = 1
    ,   CMC             = 2
    ,   DE1994          = 3
    ,   DE2000          = 4
    ,   HUNTER_LAB_DE   = 5
    ,   Eab = DE1976
    ,   E94 = DE1994
    ,   E00 = DE2000
    ,   EabHunter = HUNTER_LAB_DE
    ,   EQUATION_NONE = NONE
    ,   EQUATION_EAB = DE1976
    ,   EQUATION_CMC = CMC
    ,   EQUATION_E94 = DE1994
    ,   EQUATION_E00 = DE2000
    ,   EQUATION_EAB_HUNTER = HUNTER_LAB_DE
    ,   INACTIVE = NONE
    ,   CIE_2000 = DE2000
    ,   CMC_2_1 = CMC
    ,   CIE_94 = DE1994
    ,   CIE_76 = DE1976
    ,   RAB = HUNTER_LAB_DE
    };

    /// <summary>
    /// Some aliases land on values that have other primary names: D55 is 11 like F12, D75 is 13
    /// like ID65, and both D50_2 and ILLUMINANT_O are 12. Once stored as a number, these pairs
    /// cannot be told apart. The lowercase none differs from NONE only by case and is also 0.
    /// </summary>
    public enum ColorimetricConditionIlluminantEnum : int
    {
        NONE    = 0
    ,   A       = 1
    ,   C       = 2
    ,   D50     = 3
    ,   D65     = 4
    ,   F2      = 5
    ,   F6      = 6
    ,   F7      = 7
    ,   F8      = 8
    ,   F10     = 9
    ,   F11     = 10
    ,   F12     = 11
    ,   ID50    = 12
    ,   ID65    = 13
    ,   ILLUMINANT_A = A
    ,   ILLUMINANT_C = C
    ,   ILLUMINANT_D50 = D50
    ,   ILLUMINANT_D65 = D65
    ,   ILLUMINANT_F2 = F2
    ,   ILLUMINANT_F6 = F6
    ,   ILLUMINANT_F7 = F7
    ,   ILLUMINANT_F8 = F8
    ,   ILLUMINANT_F10 = F10
    ,   ILLUMINANT_F11 = F11
    ,   ILLUMINANT_F12 = F12
    ,   ILLUMINANT_O = ID50
    ,   none = NONE
    ,   D50_2 = ID50
    ,   D55 = F12
    ,   D75 = ID65
    };

    /// <summary>
    /// Only 1 and 2 are named, so a zero-initialised field of this type holds no defined observer.
    /// </summary>
    public enum ColorimetricConditionObserverEnum : int
    {
        ANGLE2  = 1
    ,   ANGLE10 = 2
    ,   Obs2 = ANGLE2
    ,   Obs10 = ANGLE10
    ,   DEGREE_2 = ANGLE2
    ,   DEGREE_10 = ANGLE10
    };

    /// <summary>
    /// Codes 0 to 6 select what a display slot shows and match CUR_DispCondItemEnum and
    /// CUS_DispCondItemEnum. The colour-space codes 101 to 106 have no member in those internal
    /// enums.
    /// </summary>
    public enum CustomDiplayDispCondItemEnum : int
    {
        NONE                            = 0
    ,   ILLUMINANT1_MEASURED_VALUE      = 1
    ,   ILLUMINANT1_STANDARD_VALUE      = 2
    ,   ILLUMINANT1_COLOR_EQUATION      = 3
    ,   ILLUMINANT2_MEASURED_VALUE      = 4
    ,   ILLUMINANT2_STANDARD_VALUE      = 5
    ,   ILLUMINANT2_COLOR_EQUATION      = 6
    ,   SMP_DATA_ILLUMINANT1 = ILLUMINANT1_MEASURED_VALUE
    ,   TAGET_DATA_ILLUMINANT1 = ILLUMINANT1_STANDARD_VALUE
    ,   COLOR_DIFF_ILLUMINANT1 = ILLUMINANT1_COLOR_EQUATION
    ,   SMP_DATA_ILLUMINANT2 = ILLUMINANT2_MEASURED_VALUE
    ,   TAGET_DATA_ILLUMINANT2 = ILLUMINANT2_STANDARD_VALUE
    ,   COLOR_DIFF_ILLUMINANT2 = ILLUMINANT2_COLOR_EQUATION
    ,   L_a_b = 101
    ,   L_u_v = 102
    ,   Yxy = 103
    ,   L_a_b_CR1 = 104
    ,   L_u_v_CR1 = 105
    ,   Yxy_CR1 = 106
    ,   INACTIVE = NONE
    ,   MEAS_DATA = ILLUMINANT1_MEASURED_VALUE
    ,   BASIC_TOL = ILLUMINANT1_STANDARD_VALUE
    ,   TOTAL_TOL = ILLUMINANT1_COLOR_EQUATION
    ,   TOTAL_TOL_R = ILLUMINANT2_MEASURED_VALUE
    ,   DELTA_DATA = ILLUMINANT2_STANDARD_VALUE
    ,   DELTA_DATA_R = ILLUMINANT2_COLOR_EQUATION
    };

    // These enums are defined by CM-5 or CR-5/CR-5i Command List

    #region CR5 Enum (runtime)
    internal enum CRR_DispCondColorSpaceEnum : int
    {
        /// <summary>
        /// Values 1 to 12 equal the primary members of ColorimetricConditionColorSpaceEnum one for
        /// one, so an int cast between the two keeps the meaning.
        /// </summary>
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL_G = 6,
        MANCEL_D65 = 7,
        GARDNER = 8,
        IODINE = 9,
        HAZEN_APHA = 10,
        PHAMA_EU = 11,
        US_PHAMA = 12,
    };

    internal enum CRR_DispCondIllEnum : int
    {
        /// <summary>
        /// Mirrors the primary members 0 to 13 of ColorimetricConditionIlluminantEnum. The public
        /// aliases D55 and D75 have no name of their own here and read back as F12 and ID65.
        /// </summary>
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
    };

    internal enum CRR_DispCondIndexEnum : int
    {
        /// <summary>
        /// Matches ColorimetricConditionColorIndexEnum from 0 to 18. Every code here also appears
        /// in CUR_ColorValueEnum, but under a different number.
        /// </summary>
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        YELLOWNESS_E313_96 = 5,
        BLUE_REFLECTANCE_WB_E313_73 = 6,
        ISO_BRIGHTNESS = 7,
        USER_INDEX1 = 8,
        USER_INDEX2 = 9,
        USER_INDEX3 = 10,
        HUNTER_WI = 11,
        USER_INDEX4 = 12,
        USER_INDEX5 = 13,
        USER_INDEX6 = 14,
        USER_INDEX7 = 15,
        USER_INDEX8 = 16,
        USER_INDEX9 = 17,
        USER_INDEX10 = 18,
    };

    internal enum CRR_DispCondObsEnum : int
    {
        ANGLE2 = 1,
        ANGLE10 = 2,
    };

    internal enum CRR_DispCondEquationEnum : int
    {
        /// <summary>
        /// Values 1 to 5 reappear in CUR_ColorValueEnum as 35 to 39, in the same order.
        /// </summary>
        NONE = 0,
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        HUNTER_LAB_DE = 5,
    };
    #endregion
    #region CR5 Enum (custom)
    /// <summary>
    /// The custom block repeats the runtime block value for value. Keeping each CRS_ enum equal to
    /// its CRR_ twin is what lets a plain int cast move settings between them.
    /// </summary>
    internal enum CRS_DispCondColorSpaceEnum : int
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL_G = 6,
        MANCEL_D65 = 7,
        GARDNER = 8,
        IODINE = 9,
        HAZEN_APHA = 10,
        PHAMA_EU = 11,
        US_PHAMA = 12,
    };

    internal enum CRS_DispCondIllEnum : int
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
    };

    internal enum CRS_DispCondIndexEnum : int
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        YELLOWNESS_E313_96 = 5,
        BLUE_REFLECTANCE_WB_E313_73 = 6,
        ISO_BRIGHTNESS = 7,
        USER_INDEX1 = 8,
        USER_INDEX2 = 9,
        USER_INDEX3 = 10,
        HUNTER_WI = 11,
        USER_INDEX4 = 12,
        USER_INDEX5 = 13,
        USER_INDEX6 = 14,
        USER_INDEX7 = 15,
        USER_INDEX8 = 16,
        USER_INDEX9 = 17,
        USER_INDEX10 = 18,
    };

    internal enum CRS_DispCondObsEnum : int
    {
        ANGLE2 = 1,
        ANGLE10 = 2,
    };

    internal enum CRS_DispCondEquationEnum : int
    {
        NONE = 0,
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4,
        HUNTER_LAB_DE = 5,
    };
    #endregion
    #region CM5 Enum (runtime)
    /// <summary>
    /// Only 1 and 3 are named, while 2 and 4 are the transmittance modes of CPR_MeasCondModeEnum.
    /// Casting a transmittance mode into this type therefore yields an unnamed value.
    /// </summary>
    internal enum CDR_MeasCondModeEnum : int
    {
        REFLECTANCE = 1,
        REFLECTANCE_PLATE = 3,
    };

    internal enum CDR_MeasCondAreaEnum : int
    {
        /// <summary>
        /// The same area codes 1 to 3 appear in CPR_, CPS_ and CDS_MeasCondAreaEnum.
        /// </summary>
        LAV = 1,
        MAV = 2,
        SAV = 3,
    };

    internal enum CDR_SpecularComponentEnum : int
    {
        SCI = 1,
        SCE = 2,
    };
    #endregion
    #region CM5 Enum (custom)
    internal enum CDS_MeasCondModeEnum : int
    {
        REFLECTANCE = 1,
        REFLECTANCE_PLATE = 3,
    };

    internal enum CDS_MeasCondAreaEnum : int
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    };

    internal enum CDS_SpecularComponentEnum : int
    {
        SCI = 1,
        SCE = 2,
    };
    #endregion
    #region CM5 Enum (runtime)
    /// <summary>
    /// CMR_ and CIR_WhiteCalTypeEnum use different names for the same codes 1 and 2. A cast between
    /// them pairs WHITE_CALIBRATION with BUILT_IN_WHITECAL_PLATE and USER_CALIBRATION with
    /// USERCAL_WHITECAL_PLATE.
    /// </summary>
    internal enum CMR_WhiteCalTypeEnum : int
    {
        WHITE_CALIBRATION = 1,
        USER_CALIBRATION = 2
    }

    internal enum CIR_WhiteCalTypeEnum : int
    {
        BUILT_IN_WHITECAL_PLATE = 1,
        USERCAL_WHITECAL_PLATE = 2,
    }

    /// <summary>
    /// Superset of CDR_MeasCondModeEnum: the shared names keep the numbers 1 and 3, and the
    /// transmittance modes fill 2 and 4.
    /// </summary>
    internal enum CPR_MeasCondModeEnum : int
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    internal enum CPR_MeasCondAreaEnum : int
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }


    internal enum CPR_SpecularComponentEnum : int
    {
        SCI = 1,
        SCE = 2,
    }
    #endregion
    #region CM5 Enum (custom)
    internal enum CIS_WhiteCalTypeEnum : int
    {
        BUILT_IN_WHITECAL_PLATE = 1,
        USERCAL_WHITECAL_PLATE = 2,
    }

    internal enum CMS_WhiteCalTypeEnum : int
    {
        /// <summary>
        /// Members are listed in a different order than in CMR_WhiteCalTypeEnum, but the explicit
        /// values keep the two equal. Dropping the initialisers would renumber them by position,
        /// giving USER_CALIBRATION the value 0.
        /// </summary>
        USER_CALIBRATION = 2,
        WHITE_CALIBRATION = 1,
    }

    internal enum CPS_MeasCondModeEnum : int
    {
        REFLECTANCE = 1,
        TRANSMITTANCE = 2,
        REFLECTANCE_PLATE = 3,
        TRANSMITTANCE_LIQUID = 4,
    }

    internal enum CPS_MeasCondAreaEnum : int
    {
        LAV = 1,
        MAV = 2,
        SAV = 3,
    }

    internal enum CPS_SpecularComponentEnum : int
    {
        /// <summary>
        /// Listed as SCE then SCI, but the explicit values keep SCI at 1 and SCE at 2, as in
        /// CPR_SpecularComponentEnum.
        /// </summary>
        SCE = 2,
        SCI = 1,
    }
    #endregion
    #region CM5 Enum (runtime)
    /// <summary>
    /// In each on/off enum 0 is OFF, so a zero-initialised field reads as OFF.
    /// </summary>
    internal enum APR_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    internal enum APS_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    internal enum CER_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    internal enum AWR_OnOffAttributeEnum : int
    {
        /// <summary>
        /// Uses the same 0 and 1 as the other on/off enums, named INVALID and VALID instead, so a
        /// zero default means INVALID.
        /// </summary>
        INVALID = 0,
        VALID = 1,
    }

    internal enum CAR_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    internal enum ATR_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// Matches codes 0 to 6 of CustomDiplayDispCondItemEnum and CUS_DispCondItemEnum.
    /// </summary>
    internal enum CUR_DispCondItemEnum : int
    {
        NONE = 0,
        ILLUMINANT1_MEASURED_VALUE = 1,
        ILLUMINANT1_STANDARD_VALUE = 2,
        ILLUMINANT1_COLOR_EQUATION = 3,
        ILLUMINANT2_MEASURED_VALUE = 4,
        ILLUMINANT2_STANDARD_VALUE = 5,
        ILLUMINANT2_COLOR_EQUATION = 6,
    }

    /// <summary>
    /// Numbers here do not follow the index or equation enums by a fixed offset. WHITENESS_E313_73
    /// is 1 as an index and 20 here (offset 19), USER_INDEX1 is 8 and 32 (offset 24), and HUNTER_WI
    /// is 11 and 40 (offset 29). Conversions therefore need a per-member mapping rather than
    /// arithmetic.
    /// </summary>
    internal enum CUR_ColorValueEnum : int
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
        /// <summary>
        /// The difference equations follow CRR_DispCondEquationEnum order with an offset of 34; for
        /// example, DE2000 is 4 there and 38 here.
        /// </summary>
        DE1976 = 35,
        CMC = 36,
        DE1994 = 37,
        DE2000 = 38,
        DE_HUNTER = 39,
        /// <summary>
        /// HUNTER_WI and user indexes 4 to 10 come after the equation block here, as 40 to 47,
        /// whereas the index enums place them at 11 to 18.
        /// </summary>
        HUNTER_WI = 40,
        USER_INDEX4 = 41,
        USER_INDEX5 = 42,
        USER_INDEX6 = 43,
        USER_INDEX7 = 44,
        USER_INDEX8 = 45,
        USER_INDEX9 = 46,
        USER_INDEX10 = 47,
    }

    internal enum ATS_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    internal enum AWS_OnOffAttributeEnum : int
    {
        /// <summary>
        /// Declared VALID before INVALID, with the same values as AWR_OnOffAttributeEnum.
        /// </summary>
        VALID = 1,
        INVALID = 0,
    }

    internal enum CAS_OnOffAttributeEnum : int
    {
        OFF = 0,
        ON = 1,
    }

    internal enum CES_OnOffAttributeEnum : int
    {
        /// <summary>
        /// The order differs from CER_OnOffAttributeEnum, but the values match.
        /// </summary>
        ON = 1,
        OFF = 0,
    }

    internal enum CUS_DispCondItemEnum : int
    {
        NONE = 0,
        ILLUMINANT1_MEASURED_VALUE = 1,
        ILLUMINANT1_STANDARD_VALUE = 2,
        ILLUMINANT1_COLOR_EQUATION = 3,
        ILLUMINANT2_MEASURED_VALUE = 4,
        ILLUMINANT2_STANDARD_VALUE = 5,
        ILLUMINANT2_COLOR_EQUATION = 6,
    }

    /// <summary>
    /// Repeats CUR_ColorValueEnum value for value, so any change to one list must also be made in
    /// the other to keep int casts between them meaningful.
    /// </summary>
    internal enum CUS_ColorValueEnum : int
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
    }
    #endregion
}
