// Stand-in for the vendor framework's sensor mode (DradeVio.Hathor.Libs.Sensor.ISensorMode).
namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorMode
    {
        SensorModeEnum Mode { get; }
    }
}
