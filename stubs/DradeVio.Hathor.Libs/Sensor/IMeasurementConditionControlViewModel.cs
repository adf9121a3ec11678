// Stand-in for the vendor framework's measurement condition editor (DradeVio.Hathor.Libs.Sensor.IMeasurementConditionControlViewModel).

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface IMeasurementConditionControlViewModel
    {
    }
}
