// Stand-in for the vendor framework's colour difference weight (DradeVio.Hathor.Libs.Core.QC.CalcColorParameter).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class CalcColorParameter
    {
        public CalcColorParameter(CalcColorParameterEnum kind, double value)
        {
            Kind = kind;
            Value = value;
        }

        public CalcColorParameterEnum Kind { get; }

        public double Value { get; }
    }
}
