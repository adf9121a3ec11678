// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorMeasModeEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorMeasModeEnum
    {
        NONE,
        REFLECTANCE,
        REFLECTANCE_PLATE,
        SCI,
        TRANSMITTANCE,
        TRANSMITTANCE_LIQUID,
    }
}
