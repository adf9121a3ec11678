// Stand-in for the vendor framework's serial number property (DradeVio.Hathor.Libs.Core.Property.DeviceSerial).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceSerial
    {
        public DeviceSerial(string serial)
        {
            DispString = serial;
        }

        public string DispString { get; }
    }
}
