// Stand-in for the vendor framework's instrument capabilities (DradeVio.Hathor.Libs.Sensor.ISensorCapability).
namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorCapability
    {
    }
}
