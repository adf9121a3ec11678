// Stand-in for the vendor framework's measured-data property DeviceSerial (DradeVio.Hathor.Libs.Core.Property.DeviceSerial).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceSerial : PropertyBase<string>
    {
        public DeviceSerial(string value) : base(PropertyCode.DeviceSerial, value)
        {
        }
    }
}
