// Stand-in for the vendor framework's value set of MeasuredType (DradeVio.Hathor.Libs.Core.Property.MeasuredTypeEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum MeasuredTypeEnum
    {
        Reflectance,
        Transmittance,
        ReflectancePlate,
        TransmittanceLiquid,
        PetriDish = ReflectancePlate,
        Liquid = TransmittanceLiquid,
        REFLECTANCE = Reflectance,
        TRANSMITTANCE = Transmittance,
        REFLECTANCE_PICKUP = ReflectancePlate,
        TRANSMITTANCE_LIQUID = TransmittanceLiquid,
    }
}
