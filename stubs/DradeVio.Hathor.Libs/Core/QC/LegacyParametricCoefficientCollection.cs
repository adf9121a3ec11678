// Stand-in for the vendor framework's colour difference weights by group (DradeVio.Hathor.Libs.Core.QC.LegacyParametricCoefficientCollection).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Core.QC
{
    public class LegacyParametricCoefficientCollection : Dictionary<GroupTrait, LegacyParametricCoefficient>
    {
    }
}
