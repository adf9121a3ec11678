// Stand-in for the vendor framework's instrument identity (DradeVio.Hathor.Libs.Sensor.SensorInfo).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>Model name, serial number and firmware version an instrument reports.</summary>
    public class SensorInfo : ISensorInfo
    {
        public string Name { get; set; }

        public DeviceSerial Serial { get; set; }

        public DeviceFirmwareVersion FirmwareVersion { get; set; }
    }
}
