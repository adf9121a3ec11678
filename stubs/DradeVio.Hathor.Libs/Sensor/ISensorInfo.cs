// Stand-in for the vendor framework's instrument identity (DradeVio.Hathor.Libs.Sensor.ISensorInfo).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorInfo
    {
        DeviceModel Name { get; }

        DeviceSerial Serial { get; }

        DeviceFirmwareVersion FirmwareVersion { get; }

        SensorWavelengthSize WavelengthSize { get; }
    }
}
