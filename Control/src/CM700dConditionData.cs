/*
 * A plain bag of settings for one measurement condition, with no logic of its own.
 * ExtractInstConditionDataDifference reads every public property by reflection and needs each one
 * to be a string or a primitive type. It also needs a property named "IsModified" plus the same
 * name on CM700dConditionDataModifies.
 */
namespace Control
{
    public class CM700dConditionData
    {
        #region Constructors
        public CM700dConditionData()
        {
        }
        #endregion

        #region Members

        public string Mode { get; set; }

        /// <summary>
        /// The only non-integer numeric setting here; IsSame compares it by boxed double CompareTo,
        /// so 0.5 and 0.50 count as the same value.
        /// </summary>
        public double MeasWaitTime { get; set; }

        public int MeasAutoAveTimes { get; set; }

        public int MeasManualAveTimes { get; set; }

        public string Observer { get; set; }

        public string Illuminant1 { get; set; }

        public string Illuminant2 { get; set; }

        public string ColorSpace { get; set; }

        public string Equation { get; set; }

        public string DispCondColorIndex { get; set; }

        public bool IsDisplayAbs { get; set; }

        public bool IsDisplayDif { get; set; }

        public bool IsDisplayAbsDif { get; set; }

        public bool IsDisplayPassFail { get; set; }

        public bool IsDisplaySpecGraph { get; set; }

        public bool IsDisplayDifGraph { get; set; }

        public bool IsDisplayPseudoColor { get; set; }

        public bool IsDisplayAssessments { get; set; }

        #endregion
    }
}
