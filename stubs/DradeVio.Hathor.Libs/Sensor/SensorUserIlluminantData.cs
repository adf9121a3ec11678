// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Sensor.SensorUserIlluminantData).
namespace DradeVio.Hathor.Libs.Sensor
{
    public class SensorUserIlluminantData
    {
    }
}
