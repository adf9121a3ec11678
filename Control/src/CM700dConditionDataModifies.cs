/*
 * Holds one boolean flag per CM-700d measurement condition item, each recording whether that item
 * has been changed. The class has no methods and nothing here sets or reads the flags, so every
 * flag is false until a caller assigns it.
 */
namespace Control
{
    /// <summary>
    /// CM-700dの測定条件データの変更フラグを保持するクラス
    /// </summary>
    public class CM700dConditionDataModifies
    {
        /// <summary>
        /// Each flag is an independent auto-property, so marking one item changed leaves all the
        /// others as they were.
        /// </summary>
        public bool IsModifiedMode { get; set; }
        public bool IsModifiedMeasWaitTime { get; set; }
        public bool IsModifiedMeasAutoAveTimes { get; set; }
        public bool IsModifiedMeasManualAveTimes { get; set; }
        public bool IsModifiedObserver { get; set; }
        public bool IsModifiedIlluminant1 { get; set; }
        public bool IsModifiedIlluminant2 { get; set; }
        public bool IsModifiedColorSpace { get; set; }
        public bool IsModifiedEquation { get; set; }
        public bool IsModifiedDispCondColorIndex { get; set; }
        /// <summary>
        /// Each IsModifiedIsDisplay flag tracks one display toggle, from IsDisplayAbs through
        /// IsDisplayAssessments.
        /// </summary>
        public bool IsModifiedIsDisplayAbs { get; set; }
        public bool IsModifiedIsDisplayDif { get; set; }
        public bool IsModifiedIsDisplayAbsDif { get; set; }
        public bool IsModifiedIsDisplayPassFail { get; set; }
        public bool IsModifiedIsDisplaySpecGraph { get; set; }
        public bool IsModifiedIsDisplayDifGraph { get; set; }
        public bool IsModifiedIsDisplayPseudoColor { get; set; }
        public bool IsModifiedIsDisplayAssessments { get; set; }
    }
}
