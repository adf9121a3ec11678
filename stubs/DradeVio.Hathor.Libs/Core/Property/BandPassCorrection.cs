// Stand-in for the vendor framework's measured-data property BandPassCorrection (DradeVio.Hathor.Libs.Core.Property.BandPassCorrection).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class BandPassCorrection : PropertyBase<BandPassCorrectionEnum>
    {
        public static readonly BandPassCorrection HasCorrection = new BandPassCorrection(BandPassCorrectionEnum.HasCorrection);

        public BandPassCorrection(BandPassCorrectionEnum value) : base(PropertyCode.BandPassCorrection, value)
        {
        }
    }
}
