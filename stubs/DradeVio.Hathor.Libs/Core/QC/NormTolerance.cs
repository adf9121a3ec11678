// Stand-in for the vendor framework's distance tolerance (DradeVio.Hathor.Libs.Core.QC.NormTolerance).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class NormTolerance : ITolerance
    {
        public ToleranceValue Distance { get; set; } = new ToleranceValue();
    }
}
