/*
 * Classifies a CM5 device variation by its variation code and tells whether a sensor firmware
 * version is older than 1.10 or 1.20. Each version check asks the fixed reference constant to
 * compare itself with the given version and requires a positive result, so a version equal to the
 * constant does not count as before it.
 */
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CM5(SensorRev1)のデバイスバリエーション情報を検証するためのユーティリティクラスです
    /// </summary>
    internal class CM5DeviceVariationUtils
    {
        private static readonly DeviceFirmwareVersion SENSOR_FIRMWARE_VERSION_1_10 = new DeviceFirmwareVersion(1, 10, 0, "{0:0}.{1:00}");
        private static readonly DeviceFirmwareVersion SENSOR_FIRMWARE_VERSION_1_20 = new DeviceFirmwareVersion(1, 20, 0, "{0:0}.{1:00}");

        public static bool IsCM5(DeviceVariation variation)
        {
            return variation.IsMatched("500");
        }

        public static bool IsCR5(DeviceVariation variation)
        {
            return variation.IsMatched("510");
        }

        public static bool IsFirmwareVersionBeforeV1_10(DeviceFirmwareVersion firmwareVersion)
        {
            return SENSOR_FIRMWARE_VERSION_1_10.CompareTo(firmwareVersion) > 0;
        }

        public static bool IsFirmwareVersionBeforeV1_20(DeviceFirmwareVersion firmwareVersion)
        {
            return SENSOR_FIRMWARE_VERSION_1_20.CompareTo(firmwareVersion) > 0;
        }
    }
}
