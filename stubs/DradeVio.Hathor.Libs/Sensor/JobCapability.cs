// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Sensor.JobCapability).
namespace DradeVio.Hathor.Libs.Sensor
{
    public class JobCapability
    {
    }
}
