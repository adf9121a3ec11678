// Stand-in for the vendor framework's value set of DeviceManufacture (DradeVio.Hathor.Libs.Core.Property.DeviceManufactureEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum DeviceManufactureEnum
    {
        DradeVio,
        Other,
    }
}
