// Stand-in for the vendor framework's condition-dependent capabilities (DradeVio.Hathor.Libs.Sensor.ISensorCapabilityOnDeviceCondition).
namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorCapabilityOnDeviceCondition
    {
    }
}
