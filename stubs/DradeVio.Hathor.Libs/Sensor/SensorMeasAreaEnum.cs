// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorMeasAreaEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorMeasAreaEnum
    {
        LAV,
        MAV,
        NONE,
        SAV,
    }
}
