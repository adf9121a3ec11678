// Stand-in for the vendor framework's colour difference weights (DradeVio.Hathor.Libs.Core.QC.CalcColorParameterCollection).
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Libs.Core.QC
{
    public class CalcColorParameterCollection
    {
        public CalcColorParameterCollection(IEnumerable<CalcColorParameter> parameters)
        {
            Parameters = parameters.ToList();
        }

        public IReadOnlyList<CalcColorParameter> Parameters { get; }
    }
}
