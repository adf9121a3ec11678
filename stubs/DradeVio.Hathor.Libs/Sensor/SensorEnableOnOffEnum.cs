// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorEnableOnOffEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorEnableOnOffEnum
    {
        OFF,
        ON,
        Off,
    }
}
