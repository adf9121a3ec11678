// Stand-in for the vendor framework's tolerance limit (DradeVio.Hathor.Libs.Core.QC.ToleranceValue).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class ToleranceValue
    {
        public bool Enabled { get; set; }

        public double Value { get; set; }
    }
}
