// Stand-in for the vendor framework's condition-dependent capabilities (DradeVio.Hathor.Libs.Sensor.SensorCapabilityOnDeviceCondition).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>Capabilities that change with the instrument's condition; the CM-5 series declares none.</summary>
    public class SensorCapabilityOnDeviceCondition : ISensorCapabilityOnDeviceCondition
    {
    }
}
