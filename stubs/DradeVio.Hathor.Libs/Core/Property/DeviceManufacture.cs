// Stand-in for the vendor framework's measured-data property DeviceManufacture (DradeVio.Hathor.Libs.Core.Property.DeviceManufacture).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceManufacture : PropertyBase<DeviceManufactureEnum>
    {
        public static readonly DeviceManufacture DradeVio = new DeviceManufacture(DeviceManufactureEnum.DradeVio);

        public static readonly DeviceManufacture Other = new DeviceManufacture(DeviceManufactureEnum.Other);

        public DeviceManufacture(DeviceManufactureEnum value) : base(PropertyCode.DeviceManufacture, value)
        {
        }
    }
}
