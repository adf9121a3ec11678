/*
 * Holds one CM5 instrument's settings as a set of freely settable properties, together with static
 * lookup tables that translate between string IDs, numeric codes and the program's colorimetric
 * condition enums. The tables come in pairs: each Export table maps a string ID (or, for color
 * index, an enum) to an integer code, and the matching Import table maps that code back to an
 * enum. The constructor only prepares the two list properties and the change tracker, so every
 * other property starts at its type default. The classes after the settings class are plain rows
 * held in or built alongside those lists: tolerances, user indexes and user classes.
 */
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Every setting is an auto-property with no validation, so range and format checks must happen
    /// wherever values are filled in or read out.
    /// </summary>
    public class CM5InstSettingsData : ILegacyInstSettingsData
    {
        /// <summary>
        /// Members start at 1, so a ToleranceTableCM5 built without an explicit type holds 0, which
        /// matches neither named value.
        /// </summary>
        public enum ToleranceTypeEnum
        {
            COLOR_VALUE = 1,
            COLOR_EQUATION = 2,
        }

        /// <summary>
        /// Two different caps on the number of user indexes are kept side by side; nothing in this
        /// class chooses between them or checks UserIndexDataList against either.
        /// </summary>
        public static readonly int UserIndexMax = 10;
        public static readonly int UserIndexMaxBeforV1_1 = 3;
        public static readonly string UserIndexName = "USER_INDEX";
        /// <summary>
        /// The prefix and separator below are joined by AddUserIndexNamePrefix, so changing either
        /// one changes every name it builds.
        /// </summary>
        public static readonly string UserIndexNamePrefix = "UI";
        public static readonly string UserIndexNameSeparater = ":";
        /// <summary>
        /// Matches the nine CustomColorSpaceItem properties declared further down; raising it alone
        /// adds no storage.
        /// </summary>
        public static readonly int CustomDisplayColorMax = 9;

        public static readonly ushort ImportDefaultToleranceValue = 15;

        /// <summary>
        /// Both bounds are stored as dotted strings of the same shape; this class never compares
        /// them against anything.
        /// </summary>
        public static readonly string FirmwareMinVersion = "1.21.0000";
        public static readonly string FirmwareMaxVersion = "1.24.9999";

        /// <summary>
        /// Created once in the constructor and only exposed through a getter, so the reference
        /// never changes, though its contents may.
        /// </summary>
        private CM5InstSettingsDataModifies _modifies;
        public CM5InstSettingsDataModifies Modifies { get { return _modifies; } }

        public string Language { get; set; }
        public string DateFormat { get; set; }
        /// <summary>
        /// DateTimeOffset keeps the UTC offset along with the local time, unlike a plain DateTime.
        /// </summary>
        public DateTimeOffset DateAndTime { get; set; }
        public bool IsApplyPCDate { get; set; }
        public int Brightness { get; set; }
        public string UsbMemoryFileFormat { get; set; }
        public bool IsAutoPrintOn { get; set; }
        public string Baudrate { get; set; }
        public bool IsSimpleWizardScreenOn { get; set; }
        public bool IsAutoWhiteCalibrationOn { get; set; }
        public bool IsPeriodicMessageOn { get; set; }
        public bool IsKeySettingMeasurement { get; set; }
        public bool IsKeySettingPrint { get; set; }
        public bool IsKeySettingCalibration { get; set; }
        public bool IsKeySettingTargetSample { get; set; }
        public bool IsKeySettingDetailList { get; set; }
        public bool IsKeySettingMenu { get; set; }
        public bool IsKeySettingCursor { get; set; }
        public bool IsKeySettingEnterEdit { get; set; }
        public bool IsKeySettingBack { get; set; }
        public bool IsAutoTargetOn { get; set; }
        public bool IsTargetProtectOn { get; set; }
        public string MeasurementType { get; set; }
        public string MeasurementArea { get; set; }
        public string SpecularComponent { get; set; }
        public string ShutterSetatus { get; set; }
        public string CalibrationMode { get; set; }
        public int MeasurementAutoAverage { get; set; }
        public int MeasurementManualAverage { get; set; }
        public string Observer { get; set; }
        public string Illuminant1 { get; set; }
        public string Illuminant2 { get; set; }
        public string ColorSpace { get; set; }
        public string Equation { get; set; }
        public string ColorIndex { get; set; }
        public string HueMode { get; set; }
        /// <summary>
        /// CMC has two parametric factors here (l, c), while E94 and E00 have three each (l, c, h).
        /// </summary>
        public double ParametricCMCl { get; set; }
        public double ParametricCMCc { get; set; }
        public double ParametricE94l { get; set; }
        public double ParametricE94c { get; set; }
        public double ParametricE94h { get; set; }
        public double ParametricE00l { get; set; }
        public double ParametricE00c { get; set; }
        public double ParametricE00h { get; set; }

        public bool IsCustomDataDisplay { get; set; }
        /// <summary>
        /// Nine separate properties rather than a collection, so code that walks them must name
        /// each one.
        /// </summary>
        public string CustomColorSpaceItem1 { get; set; }
        public string CustomColorSpaceItem2 { get; set; }
        public string CustomColorSpaceItem3 { get; set; }
        public string CustomColorSpaceItem4 { get; set; }
        public string CustomColorSpaceItem5 { get; set; }
        public string CustomColorSpaceItem6 { get; set; }
        public string CustomColorSpaceItem7 { get; set; }
        public string CustomColorSpaceItem8 { get; set; }
        public string CustomColorSpaceItem9 { get; set; }

        public string CustomDataSettingItem1 { get; set; }
        public string CustomDataSettingItem2 { get; set; }
        public string CustomDataSettingItem3 { get; set; }

        public bool IsSpectralWavelengthDataTarget { get; set; }
        public string SpectralDataDisplay { get; set; }
        public string SpectralWavelength1 { get; set; }
        public string SpectralWavelength2 { get; set; }
        public string SpectralWavelength3 { get; set; }

        public bool IsColorAssesment { get; set; }
        /// <summary>
        /// The constructor leaves both lists empty rather than null, but the public setters still
        /// let a caller replace them with null.
        /// </summary>
        public List<ToleranceTableCM5> DefaultTolerance { get; set; }
        public List<UserIndexTable> UserIndexDataList { get; set; }

        /// <summary>
        /// No explicit values, so these are 0, 1 and 2 in declaration order.
        /// </summary>
        public enum UsbDataFileFormatEnum : int
        {
            CM_S100W_FORMAT,
            CSV_FORMAT_1,
            CSV_FORMAT_2,
        }

        /// <summary>
        /// Keyed on the pair of file format and delimiter, and only three pairs exist. For example,
        /// (CM5_CSV_STYLE_1_FILE, CM5_SEMICOLON_DELI_FILE) gives CSV_FORMAT_2. A pair such as
        /// CM_S100W with semicolon has no entry, so the indexer would throw KeyNotFoundException;
        /// TryGetValue avoids that.
        /// </summary>
        public static readonly IReadOnlyDictionary<(CM5Const.CM5FileFormatEnum, CM5Const.CM5CsvDelimiterEnum), UsbDataFileFormatEnum> UsbDataFileFormatDatToUsbDataFileFormat
            = new Dictionary<(CM5Const.CM5FileFormatEnum, CM5Const.CM5CsvDelimiterEnum), UsbDataFileFormatEnum>() {
                { (CM5Const.CM5FileFormatEnum.CM_S100W_FILE_FORMAT, CM5Const.CM5CsvDelimiterEnum.CM5_COMMA_DELI_FILE), UsbDataFileFormatEnum.CM_S100W_FORMAT },
                { (CM5Const.CM5FileFormatEnum.CM5_CSV_STYLE_1_FILE, CM5Const.CM5CsvDelimiterEnum.CM5_COMMA_DELI_FILE), UsbDataFileFormatEnum.CSV_FORMAT_1 },
                { (CM5Const.CM5FileFormatEnum.CM5_CSV_STYLE_1_FILE, CM5Const.CM5CsvDelimiterEnum.CM5_SEMICOLON_DELI_FILE), UsbDataFileFormatEnum.CSV_FORMAT_2 },
        };

        /// <summary>
        /// Feeds the table above: "ID_USB_DATA_FILE_FORMAT_CSV_2" gives (CM5_CSV_STYLE_1_FILE,
        /// CM5_SEMICOLON_DELI_FILE), which then gives CSV_FORMAT_2. Both CSV IDs share the same
        /// file style and differ only in delimiter.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, (CM5Const.CM5FileFormatEnum, CM5Const.CM5CsvDelimiterEnum)> UsbMemoryDataFileFormatToFileFormatCsvDelimiter
            = new Dictionary<string, (CM5Const.CM5FileFormatEnum, CM5Const.CM5CsvDelimiterEnum)>() {
                { "ID_USB_DATA_FILE_FORMAT_CM_S100W", (CM5Const.CM5FileFormatEnum.CM_S100W_FILE_FORMAT, CM5Const.CM5CsvDelimiterEnum.CM5_COMMA_DELI_FILE) },
                { "ID_USB_DATA_FILE_FORMAT_CSV_1", (CM5Const.CM5FileFormatEnum.CM5_CSV_STYLE_1_FILE, CM5Const.CM5CsvDelimiterEnum.CM5_COMMA_DELI_FILE) },
                { "ID_USB_DATA_FILE_FORMAT_CSV_2", (CM5Const.CM5FileFormatEnum.CM5_CSV_STYLE_1_FILE, CM5Const.CM5CsvDelimiterEnum.CM5_SEMICOLON_DELI_FILE) },
        };

        /// <summary>
        /// Illuminant codes run 1 to 13 in sequence; they are plain ordinals, not bit flags like
        /// the color space and color index codes.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> ExportColorimetricIlluminant = new Dictionary<string, int>() {
            {"ID_ILLM_A", 1 },
            {"ID_ILLM_C", 2 },
            {"ID_ILLM_D50", 3 },
            {"ID_ILLM_D65", 4 },
            {"ID_ILLM_ID50", 5 },
            {"ID_ILLM_ID65", 6 },
            {"ID_ILLM_F2", 7 },
            {"ID_ILLM_F6", 8 },
            {"ID_ILLM_F7", 9 },
            {"ID_ILLM_F8", 10 },
            {"ID_ILLM_F10", 11 },
            {"ID_ILLM_F11", 12 },
            {"ID_ILLM_F12", 13 },
        };

        /// <summary>
        /// Not a strict inverse of the export table, because codes 5 and 6 both map to
        /// ILLUMINANT_O. Exporting "ID_ILLM_ID50" and importing the result therefore gives
        /// ILLUMINANT_O, and the distinction between the two IDs is lost.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, ColorimetricConditionIlluminantEnum> ImportColorimetricIlluminant = new Dictionary<int, ColorimetricConditionIlluminantEnum>() {
            {1, ColorimetricConditionIlluminantEnum.ILLUMINANT_A },
            {2, ColorimetricConditionIlluminantEnum.ILLUMINANT_C },
            {3, ColorimetricConditionIlluminantEnum.ILLUMINANT_D50 },
            {4, ColorimetricConditionIlluminantEnum.ILLUMINANT_D65 },
            {5, ColorimetricConditionIlluminantEnum.ILLUMINANT_O },
            {6, ColorimetricConditionIlluminantEnum.ILLUMINANT_O },
            {7, ColorimetricConditionIlluminantEnum.ILLUMINANT_F2 },
            {8, ColorimetricConditionIlluminantEnum.ILLUMINANT_F6 },
            {9, ColorimetricConditionIlluminantEnum.ILLUMINANT_F7 },
            {10, ColorimetricConditionIlluminantEnum.ILLUMINANT_F8 },
            {11, ColorimetricConditionIlluminantEnum.ILLUMINANT_F10 },
            {12, ColorimetricConditionIlluminantEnum.ILLUMINANT_F11 },
            {13, ColorimetricConditionIlluminantEnum.ILLUMINANT_F12 },
        };

        /// <summary>
        /// Codes are single powers of two with gaps: nothing between 64 and 65536, and 262144 is
        /// skipped between Hazen APHA and Iodine. Each ID maps to exactly one bit.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> ExportColorimetricColorSpace = new Dictionary<string, int>() {
            {"ID_COLORSPACE_LAB", 1 },
            {"ID_COLORSPACE_LCH", 2 },
            {"ID_COLORSPACE_LABH", 4 },
            {"ID_COLORSPACE_YXY", 8 },
            {"ID_COLORSPACE_XYZ", 16 },
            {"ID_COLORSPACE_MUNC", 32 },
            {"ID_COLORSPACE_MUND65", 64 },
            {"ID_COLORSPACE_GARDNER", 65536 },
            {"ID_COLORSPACE_HAZEN_APHA", 131072 },
            {"ID_COLORSPACE_IODINE", 524288 },
            {"ID_COLORSPACE_PHAMA_EU", 1048576 },
            {"ID_COLORSPACE_US_PHAMA", 2097152 },
        };

        /// <summary>
        /// Holds only single-bit keys, so a combined value such as 3 (LAB plus LCH) finds no entry.
        /// Combined values must be split into single bits before lookup.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, ColorimetricConditionColorSpaceEnum> ImportColorimetricColorSpace = new Dictionary<int, ColorimetricConditionColorSpaceEnum>() {
            {1, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_LAB },
            {2, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_LCH },
            {4, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_LABH },
            {8, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_YXY },
            {16, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_XYZ },
            {32, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_MUNC },
            {64, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_MUND65 },
            {65536, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_GARDNER },
            {131072, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_HAZEN_APHA },
            {524288, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_IODINE },
            {1048576, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_PHAMA_EU },
            {2097152, ColorimetricConditionColorSpaceEnum.COLOR_SPACE_US_PHAMA },
        };

        /// <summary>
        /// Unlike the other export tables this one is keyed by enum, not by string ID.
        /// COLOR_INDEX_MIN maps to 0, and the rest are powers of two with 32, 64, 1024 and 2048
        /// unused.
        /// </summary>
        public static readonly IReadOnlyDictionary<ColorimetricConditionColorIndexEnum, int> ExportColorimetricColorIndex = new Dictionary<ColorimetricConditionColorIndexEnum, int>() {
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_MIN, 0 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WI_CIE, 1 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WIFL_CIE, 2 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WI_ASTM, 4 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_YI_ASTM, 8 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WIE313_ASTM, 16 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WILAB_HUNTER, 128 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WILCH_HUNTER, 256 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_WIXYZD65_SPHERE, 512 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_YI_AFNOR, 4096 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_IY1_SRAMEK, 8192 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_IY2_SRAMEK, 16384 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_TI10_AOA, 32768 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_GY1_AOA, 65536 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_GY2_AOA, 131072 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_GY3_AOA, 262144 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_B_PRINTING, 524288 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_B_TAPPI, 1048576 },
            {ColorimetricConditionColorIndexEnum.COLOR_INDEX_B_BRISTOW, 2097152 },
        };

        /// <summary>
        /// Exact inverse of the export table above, including 0 back to COLOR_INDEX_MIN; as with
        /// color space, combined bit values have no entry.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, ColorimetricConditionColorIndexEnum> ImportColorimetricColorIndex = new Dictionary<int, ColorimetricConditionColorIndexEnum>() {
            {0, ColorimetricConditionColorIndexEnum.COLOR_INDEX_MIN },
            {1, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WI_CIE },
            {2, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WIFL_CIE },
            {4, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WI_ASTM },
            {8, ColorimetricConditionColorIndexEnum.COLOR_INDEX_YI_ASTM },
            {16, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WIE313_ASTM },
            {128, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WILAB_HUNTER },
            {256, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WILCH_HUNTER },
            {512, ColorimetricConditionColorIndexEnum.COLOR_INDEX_WIXYZD65_SPHERE },
            {4096, ColorimetricConditionColorIndexEnum.COLOR_INDEX_YI_AFNOR },
            {8192, ColorimetricConditionColorIndexEnum.COLOR_INDEX_IY1_SRAMEK },
            {16384, ColorimetricConditionColorIndexEnum.COLOR_INDEX_IY2_SRAMEK },
            {32768, ColorimetricConditionColorIndexEnum.COLOR_INDEX_TI10_AOA },
            {65536, ColorimetricConditionColorIndexEnum.COLOR_INDEX_GY1_AOA },
            {131072, ColorimetricConditionColorIndexEnum.COLOR_INDEX_GY2_AOA },
            {262144, ColorimetricConditionColorIndexEnum.COLOR_INDEX_GY3_AOA },
            {524288, ColorimetricConditionColorIndexEnum.COLOR_INDEX_B_PRINTING },
            {1048576, ColorimetricConditionColorIndexEnum.COLOR_INDEX_B_TAPPI },
            {2097152, ColorimetricConditionColorIndexEnum.COLOR_INDEX_B_BRISTOW },
        };

        /// <summary>
        /// NONE is 0 and each real equation is one power of two from 1 to 16.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> ExportColorimetricEquation = new Dictionary<string, int>() {
            {"ID_EQUATION_NONE", 0 },
            {"ID_EQUATION_EAB", 1 },
            {"ID_EQUATION_CMC", 2 },
            {"ID_EQUATION_E94", 4 },
            {"ID_EQUATION_E00", 8 },
            {"ID_EQUATION_EAB_HUNTER", 16 },
        };

        /// <summary>
        /// Exact inverse of the export equation codes, one entry per code.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, ColorimetricConditionEquationEnum> ImportColorimetricEquation = new Dictionary<int, ColorimetricConditionEquationEnum>() {
            {0, ColorimetricConditionEquationEnum.EQUATION_NONE },
            {1, ColorimetricConditionEquationEnum.EQUATION_EAB },
            {2, ColorimetricConditionEquationEnum.EQUATION_CMC },
            {4, ColorimetricConditionEquationEnum.EQUATION_E94 },
            {8, ColorimetricConditionEquationEnum.EQUATION_E00 },
            {16, ColorimetricConditionEquationEnum.EQUATION_EAB_HUNTER },
        };

        /// <summary>
        /// Lists start empty so callers can Add at once; strings stay null, numbers 0 and flags
        /// false until set.
        /// </summary>
        public CM5InstSettingsData()
        {
            DefaultTolerance = new List<ToleranceTableCM5>();
            UserIndexDataList = new List<UserIndexTable>();
            _modifies = new CM5InstSettingsDataModifies();
        }

        /// <summary>
        /// Joins the prefix, number, separator and name; for example (2, "Gloss") gives
        /// "UI2:Gloss". The number is not checked against UserIndexMax, and a null name yields
        /// "UI2:" because string.Format writes null arguments as empty.
        /// </summary>
        public static string AddUserIndexNamePrefix(int userIndexNo, string userIndexName)
			=> string.Format("{0}{1}{2}{3}", UserIndexNamePrefix, userIndexNo, UserIndexNameSeparater, userIndexName);
    }

    /// <summary>
    /// One tolerance row per item code. Each row carries an upper and a lower limit, each with its
    /// own active flag, plus the tolerance type.
    /// </summary>
    public class ToleranceTableCM5
    {
        public ToleranceTableCM5()
        {
        }

        /// <summary>
        /// Sets only the code, leaving both limits at 0, both flags false and ToleranceType at 0.
        /// </summary>
        public ToleranceTableCM5(string code)
        {
            ItemCode = code;
        }

        /// <summary>
        /// Stores every argument unchanged; nothing checks that lower does not exceed upper.
        /// </summary>
        public ToleranceTableCM5(string code, double upper, double lower, bool isUpperActive, bool isLowerActive, CM5InstSettingsData.ToleranceTypeEnum toleranceType)
        {
            ItemCode = code;
            UpperLimit = upper;
            LowerLimit = lower;
            IsUpperActive = isUpperActive;
            IsLowerActive = isLowerActive;
            ToleranceType = toleranceType;
        }

        public string ItemCode { get; set; }
        public double UpperLimit { get; set; }
        public double LowerLimit { get; set; }
        public bool IsUpperActive { get; set; }
        public bool IsLowerActive { get; set; }
        public CM5InstSettingsData.ToleranceTypeEnum ToleranceType { get; set; }
    }

    /// <summary>
    /// One user index row: its number, name, two formula strings and two flags. Names are used as
    /// they stand.
    /// </summary>
    public class UserIndexTable
    {
        public UserIndexTable()
        {
        }

        /// <summary>
        /// Copies the arguments as given, with no check of the number's range or the formulas'
        /// content.
        /// </summary>
        public UserIndexTable(int userIndexNo, string userIndexName, string userIndexDifinitionFormula, string userClassDifinitionFormula, bool isUserIndexData, bool isUserClassData)
        {
            UserIndexNo = userIndexNo;
            UserIndexName = userIndexName;
            UserIndexDifinitionFormula = userIndexDifinitionFormula;
            UserClassDifinitionFormula = userClassDifinitionFormula;
            IsUserIndexData = isUserIndexData;
            IsUserClassData = isUserClassData;
        }

        public int UserIndexNo { get; set; }
        public string UserIndexName { get; set; }
        public string UserIndexDifinitionFormula { get; set; }
        public string UserClassDifinitionFormula { get; set; }
        public bool IsUserIndexData { get; set; }
        public bool IsUserClassData { get; set; }
    }

    /// <summary>
    /// Read-only after construction because every setter is private; a change means building a new
    /// instance.
    /// </summary>
    public class UserClassDataCM5
    {
        /// <summary>
        /// isModified defaults to false, so rows built without it count as unmodified.
        /// </summary>
        public UserClassDataCM5(int num, string threshold, string comment, bool isModified = false)
        {
            Num = num;
            Threshold = threshold;
            Comment = comment;
            IsModified = isModified;
        }

        public int Num { get; private set; }
        public string Threshold { get; private set; }
        public string Comment { get; private set; }
        public bool IsModified { get; private set; }
    }
}
