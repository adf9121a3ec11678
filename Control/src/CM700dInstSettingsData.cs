/*
 * Holds the instrument-wide settings plus two keyed collections: up to eight measurement
 * conditions and eight default tolerance areas. It also holds static lookup tables that map
 * colour-space, equation and colour-index resource IDs to tolerance-list label IDs. Modifies
 * carries the per-property change flags. CM700dInstSettingsDataImport fills these flags when it
 * compares two instances. It matches each public property here to a flag on
 * CM700dInstSettingsDataModifies by name.
 */
using System.Collections.Generic;
using System;

namespace Control
{
    public class CM700dInstSettingsData : ILegacyInstSettingsData
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor and exposed without a setter, so an instance keeps the
        /// same flag object for its whole life and callers change flags through it rather than
        /// replace it.
        /// </summary>
        private CM700dInstSettingsDataModifies _modifies;

        #endregion

        #region Properties

        public CM700dInstSettingsDataModifies Modifies
        {
            get
            {
                return _modifies;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both dictionaries start empty rather than null, so callers can add entries straight
        /// away; the difference routine later replaces them through their setters with freshly
        /// built dictionaries.
        /// </summary>
        public CM700dInstSettingsData()
        {
            _modifies = new CM700dInstSettingsDataModifies();
            CM700dConditionDataDictionary = new Dictionary<CM700dConditionDataKeyEnum, CM700dConditionData>();
            DefaultToleranceDataDictionary = new Dictionary<DefaultAreaKeyEnum, DefaultToleranceData>();
        }

        #endregion

        #region Members

        public string Language { get; set; }

        public string DateFormat { get; set; }

        /// <summary>
        /// Has no IsModified counterpart and is not a primitive type, so the difference routine
        /// skips it by name instead of comparing it.
        /// </summary>
        public DateTimeOffset DateAndTime { get; set; }

        public bool IsApplyPCDate { get; set; }

        public int LowPowerMin { get; set; }

        public bool IsTargetDataOptionOn { get; set; }

        /// <summary>
        /// Keyed by CM700dConditionDataKeyEnum, whose members run from Number1 = 1 to Number8 = 8,
        /// so at most eight conditions can be held.
        /// </summary>
        public IDictionary<CM700dConditionDataKeyEnum, CM700dConditionData> CM700dConditionDataDictionary { get; set; }

        public IDictionary<DefaultAreaKeyEnum, DefaultToleranceData> DefaultToleranceDataDictionary { get; set; }

        #endregion

        #region Constants

        /// <summary>
        /// Equals the count of members in each of the two key enums below, eight apiece.
        /// </summary>
        public static readonly int ToleranceDataMax = 8;

        public enum CM700dConditionDataKeyEnum
        {
            Number1 = 1,

            Number2 = 2,

            Number3 = 3,

            Number4 = 4,

            Number5 = 5,

            Number6 = 6,

            Number7 = 7,

            Number8 = 8,
        }

        public enum DefaultAreaKeyEnum
        {
            DefaultArea1 = 1,

            DefaultArea2 = 2,

            DefaultArea3 = 3,

            DefaultArea4 = 4,

            DefaultArea5 = 5,

            DefaultArea6 = 6,

            DefaultArea7 = 7,

            DefaultArea8 = 8,
        }

        public static readonly double DefaultToleranceValue = 1.5;

        public static readonly double Parametric = 1;

        /// <summary>
        /// Maps a colour-space ID to three label IDs, one per component, in display order. For
        /// example, "ID_COLORSPACE_XYZ" yields the X, Y and Z labels. Looking up an ID not listed
        /// here through the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string[]> ToleranceColorSpaceLabel = new Dictionary<string, string[]>()
        {
            { "ID_COLORSPACE_LAB", new [] { "ID_TOLERANCE_LIST_LABEL_LST_700d", "ID_TOLERANCE_LIST_LABEL_SAST_700d", "ID_TOLERANCE_LIST_LABEL_SBST_700d" } },
            { "ID_COLORSPACE_LCH", new [] { "ID_TOLERANCE_LIST_LABEL_LST_700d", "ID_TOLERANCE_LIST_LABEL_CST_700d", "ID_TOLERANCE_LIST_LABEL_SH_700d" } },
            { "ID_COLORSPACE_LABH", new [] { "ID_TOLERANCE_LIST_LABEL_L_700d", "ID_TOLERANCE_LIST_LABEL_SA_700d", "ID_TOLERANCE_LIST_LABEL_SB_700d" } },
            { "ID_COLORSPACE_YXY", new [] { "ID_TOLERANCE_LIST_LABEL_Y_700d", "ID_TOLERANCE_LIST_LABEL_SX_700d", "ID_TOLERANCE_LIST_LABEL_SY_700d" } },
            { "ID_COLORSPACE_XYZ", new [] { "ID_TOLERANCE_LIST_LABEL_X_700d", "ID_TOLERANCE_LIST_LABEL_Y_700d", "ID_TOLERANCE_LIST_LABEL_Z_700d" } },
            { "ID_COLORSPACE_MUNC", new [] { "ID_TOLERANCE_LIST_LABEL_H_700d", "ID_TOLERANCE_LIST_LABEL_V_700d", "ID_TOLERANCE_LIST_LABEL_C_700d" } }
        };

        /// <summary>
        /// One label ID per colour-difference equation ID; the same KeyNotFoundException rule
        /// applies to unknown equation IDs.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> ToleranceEquationLabel = new Dictionary<string, string>()
        {
            { "ID_EQUATION_EAB", "ID_TOLERANCE_LIST_LABEL_DESTSASB_700d" },
            { "ID_EQUATION_CMC", "ID_TOLERANCE_LIST_LABEL_CMC_700d" },
            { "ID_EQUATION_E94", "ID_TOLERANCE_LIST_LABEL_DEST94_700d" },
            { "ID_EQUATION_E00", "ID_TOLERANCE_LIST_LABEL_DE00_700d" },
            { "ID_EQUATION_EHUN", "ID_TOLERANCE_LIST_LABEL_DEHUN_700d" }
        };


        /// <summary>
        /// Maps each colour-index ID, including the "none" choice, to a single label ID; exposing
        /// it as IReadOnlyDictionary keeps callers from adding entries through this field.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> ToleranceColorIndexLabel = new Dictionary<string, string>()
        {
            { "ID_COLORINDEX_NONE", "ID_TOLERANCE_LIST_LABEL_NONE_700d" },
            { "ID_COLORINDEX_WI_E313_73", "ID_TOLERANCE_LIST_LABEL_WIE313_73_700d" },
            { "ID_COLORINDEX_WI_E313_96", "ID_TOLERANCE_LIST_LABEL_WIE313_96_700d" },
            { "ID_COLORINDEX_YI_E313_73", "ID_TOLERANCE_LIST_LABEL_YIE313_73_700d" },
            { "ID_COLORINDEX_YI_D1925", "ID_TOLERANCE_LIST_LABEL_YID1925_700d" },
            { "ID_COLORINDEX_ISO_BRIGHTNESS", "ID_TOLERANCE_LIST_LABEL_ISO_B_700d" },
            { "ID_COLORINDEX_ANGLE8_GLOSS", "ID_TOLERANCE_LIST_LABEL_ANGLE8_GU_700d" }
        };

        #endregion
    }
}
