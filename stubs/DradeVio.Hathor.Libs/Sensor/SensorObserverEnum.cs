// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorObserverEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorObserverEnum
    {
        _10_angle,
        _2_angle,
    }
}
