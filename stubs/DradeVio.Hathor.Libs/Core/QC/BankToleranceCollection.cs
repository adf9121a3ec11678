// Stand-in for the vendor framework's tolerance set (DradeVio.Hathor.Libs.Core.QC.BankToleranceCollection).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>The tolerance groups of a target, by group trait, and the total group.</summary>
    public class BankToleranceCollection : Dictionary<GroupTrait, BankTolerance>
    {
        public BankTolerance Total { get; set; } = new BankTolerance();
    }
}
