/*
 * Describes one default tolerance area: its measurement mode, kind of limit value, SCI and SCE
 * parametric factors for the CMC, E94 and E00 equations, colour-space, equation and colour-index
 * IDs, and four lists of tolerance rows. The difference routine compares every property except
 * IsNoData, and for IsNoData it takes the secondary object's value. All properties must be int,
 * double, string or List of ToleranceTable700d, or the comparison asserts.
 */
using System.Collections.Generic;

namespace Control
{
    public class DefaultToleranceData
    {
        #region Constructors
        public DefaultToleranceData()
        {
        }
        #endregion

        #region Members

        public int DefaultArea { get; set; }

        public string MeasCondMode { get; set; }

        public string KindOfLimitValue { get; set; }

        public double SCIParametricCMCl { get; set; }

        public double SCIParametricCMCc { get; set; }

        public double SCIParametricE94l { get; set; }

        public double SCIParametricE94c { get; set; }

        public double SCIParametricE94h { get; set; }

        public double SCIParametricE00l { get; set; }

        public double SCIParametricE00c { get; set; }

        public double SCIParametricE00h { get; set; }

        public double SCEParametricCMCl { get; set; }

        public double SCEParametricCMCc { get; set; }

        public double SCEParametricE94l { get; set; }

        public double SCEParametricE94c { get; set; }

        public double SCEParametricE94h { get; set; }

        public double SCEParametricE00l { get; set; }

        public double SCEParametricE00c { get; set; }

        public double SCEParametricE00h { get; set; }

        public string ColorSpace { get; set; }

        public string Equation { get; set; }

        public string ColorIndex { get; set; }

        /// <summary>
        /// The constructor does not create these lists, so they stay null until assigned; the
        /// comparison asserts when either side's list is null.
        /// </summary>
        public List<ToleranceTable700d> SCIDefaultToleranceData1 { get; set; }

        public List<ToleranceTable700d> SCIDefaultToleranceData2 { get; set; }

        public List<ToleranceTable700d> SCEDefaultToleranceData1 { get; set; }

        public List<ToleranceTable700d> SCEDefaultToleranceData2 { get; set; }

        /// <summary>
        /// Left out of the per-property comparison, so it has no change flag of its own.
        /// </summary>
        public bool IsNoData { get; set; }

        #endregion
    }
}
