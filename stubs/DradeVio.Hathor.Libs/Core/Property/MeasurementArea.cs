// Stand-in for the vendor framework's measurement area property (DradeVio.Hathor.Libs.Core.Property.MeasurementArea).
namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>Measurement aperture, named with its size.</summary>
    public enum MeasurementArea
    {
        LAV_30mm,
        MAV_8mm,
        SAV_3mm,
        USAV_24mm,
    }
}
