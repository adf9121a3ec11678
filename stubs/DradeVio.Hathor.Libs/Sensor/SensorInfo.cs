// Stand-in for the vendor framework's instrument identity (DradeVio.Hathor.Libs.Sensor.SensorInfo).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>Name, product code, serial number, firmware version and wavelength range of an instrument.</summary>
    public class SensorInfo : ISensorInfo
    {
        public DeviceModel Name { get; set; }

        public DeviceVariation Variation { get; set; }

        public DeviceSerial Serial { get; set; }

        public DeviceFirmwareVersion FirmwareVersion { get; set; }

        public SensorWavelengthFrom WavelengthFrom { get; set; }

        public SensorWavelengthTo WavelengthTo { get; set; }

        public SensorWavelengthPitch WavelengthPitch { get; set; }

        public SensorWavelengthSize WavelengthSize { get; set; }
    }
}
