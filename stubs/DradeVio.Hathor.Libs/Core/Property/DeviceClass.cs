// Stand-in for the vendor framework's measured-data property DeviceClass (DradeVio.Hathor.Libs.Core.Property.DeviceClass).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceClass : PropertyBase<DeviceClassEnum>
    {
        public static readonly DeviceClass Spot = new DeviceClass(DeviceClassEnum.Spot);

        public DeviceClass(DeviceClassEnum value) : base(PropertyCode.DeviceClass, value)
        {
        }
    }
}
