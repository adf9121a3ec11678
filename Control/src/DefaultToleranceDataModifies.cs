/*
 * Holds change flags for the CM-700d default tolerance data. Single items, such as area, mode,
 * limit kind, color space, equation, color index and each parametric value, get one boolean each.
 * Tolerance entries get four string-keyed dictionaries of booleans instead. Nothing here fills or
 * reads any of them, so the booleans start false and the dictionaries start null.
 */
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// CM-700dの妥当判定デフォルト判定値データの変更フラグを保持するクラス
    /// </summary>
    public class DefaultToleranceDataModifies
    {
        public bool IsModifiedDefaultArea { get; set; }
        public bool IsModifiedMeasCondMode { get; set; }
        public bool IsModifiedKindOfLimitValue { get; set; }
        /// <summary>
        /// The SCI and SCE groups mirror each other, with one flag for each parametric component of
        /// the CMC, E94 and E00 equations: two for CMC and three each for E94 and E00.
        /// </summary>
        public bool IsModifiedSCIParametricCMCl { get; set; }
        public bool IsModifiedSCIParametricCMCc { get; set; }
        public bool IsModifiedSCIParametricE94l { get; set; }
        public bool IsModifiedSCIParametricE94c { get; set; }
        public bool IsModifiedSCIParametricE94h { get; set; }
        public bool IsModifiedSCIParametricE00l { get; set; }
        public bool IsModifiedSCIParametricE00c { get; set; }
        public bool IsModifiedSCIParametricE00h { get; set; }
        public bool IsModifiedSCEParametricCMCl { get; set; }
        public bool IsModifiedSCEParametricCMCc { get; set; }
        public bool IsModifiedSCEParametricE94l { get; set; }
        public bool IsModifiedSCEParametricE94c { get; set; }
        public bool IsModifiedSCEParametricE94h { get; set; }
        public bool IsModifiedSCEParametricE00l { get; set; }
        public bool IsModifiedSCEParametricE00c { get; set; }
        public bool IsModifiedSCEParametricE00h { get; set; }
        public bool IsModifiedColorSpace { get; set; }
        public bool IsModifiedEquation { get; set; }
        public bool IsModifiedColorIndex { get; set; }
        /// <summary>
        /// All four dictionaries are null until assigned, so a caller must create each one before
        /// reading or writing any key. Keys are free-form strings, and nothing here checks that the
        /// four dictionaries share the same keys.
        /// </summary>
        public IDictionary<string, bool> IsModifiedSCIDefaultToleranceData1 { get; set; }    
        public IDictionary<string, bool> IsModifiedSCIDefaultToleranceData2 { get; set; }    
        public IDictionary<string, bool> IsModifiedSCEDefaultToleranceData1 { get; set; }    
        public IDictionary<string, bool> IsModifiedSCEDefaultToleranceData2 { get; set; }    
    }
}
