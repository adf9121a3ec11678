// Stand-in for the vendor framework's colour difference weights of a target (DradeVio.Hathor.Libs.Core.QC.LegacyParametricCoefficient).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class LegacyParametricCoefficient
    {
        public double ParametricCoefficientL { get; set; }

        public double ParametricCoefficientC { get; set; }

        public double ParametricCoefficientH { get; set; }
    }
}
