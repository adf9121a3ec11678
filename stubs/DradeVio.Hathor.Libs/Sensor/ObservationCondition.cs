// Stand-in for the vendor framework's observation slot (DradeVio.Hathor.Libs.Sensor.ObservationCondition).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum ObservationCondition
    {
        Primary,
        Secondary,
    }
}
