// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorErrorCodeEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorErrorCodeEnum
    {
        Success,
    }
}
