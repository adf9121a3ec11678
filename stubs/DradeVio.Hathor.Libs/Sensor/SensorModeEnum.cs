// Stand-in for the vendor framework's sensor mode (DradeVio.Hathor.Libs.Sensor.SensorModeEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorModeEnum
    {
        NormalMode,
        DemoMode,
    }
}
