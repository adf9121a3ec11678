// Stand-in for the vendor framework's value set of BandPassCorrection (DradeVio.Hathor.Libs.Core.Property.BandPassCorrectionEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum BandPassCorrectionEnum
    {
        HasCorrection,
        NoCorrection,
    }
}
