// Stand-in for the vendor framework's tolerance group (DradeVio.Hathor.Libs.Core.QC.BankTolerance).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>The tolerances of one group, by list item, and whether the group is judged.</summary>
    public class BankTolerance
    {
        public Dictionary<IListItem, ITolerance> Tolerances { get; } = new Dictionary<IListItem, ITolerance>();

        public bool IsJudgeable { get; set; }
    }
}
