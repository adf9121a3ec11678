// Stand-in for the vendor framework's value set of MeasurementArea (DradeVio.Hathor.Libs.Core.Property.MeasurementAreaEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum MeasurementAreaEnum
    {
        Area30mm,
        Area24mm,
        Area20mm,
        Area8mm,
        Area4mm,
        Area3mm,
        MAV_8mm = Area8mm,
        SAV_3mm = Area3mm,
        MeasurementArea_31 = Area8mm,
        MeasurementArea_3 = Area3mm,
    }
}
