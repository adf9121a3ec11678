// Stand-in for the vendor framework's instrument warnings (DradeVio.Hathor.Libs.Sensor.ISensorWarningStatus).
namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorWarningStatus
    {
    }
}
