// Stand-in for the vendor framework's upper/lower tolerance (DradeVio.Hathor.Libs.Core.QC.UpperLowerTolerance).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class UpperLowerTolerance : ITolerance
    {
        public ToleranceValue Upper { get; set; } = new ToleranceValue();

        public ToleranceValue Lower { get; set; } = new ToleranceValue();
    }
}
