// Stand-in for the vendor framework's value set of DevicePolarization (DradeVio.Hathor.Libs.Core.Property.DevicePolarizationEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum DevicePolarizationEnum
    {
        None,
        Polarized,
    }
}
