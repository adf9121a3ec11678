// Stand-in for the vendor framework's instrument identity (DradeVio.Hathor.Libs.Sensor.ISensorInfo).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorInfo
    {
        DeviceModel Name { get; }

        DeviceVariation Variation { get; }

        DeviceSerial Serial { get; }

        DeviceFirmwareVersion FirmwareVersion { get; }

        SensorWavelengthFrom WavelengthFrom { get; }

        SensorWavelengthTo WavelengthTo { get; }

        SensorWavelengthPitch WavelengthPitch { get; }

        SensorWavelengthSize WavelengthSize { get; }
    }
}
