// Stand-in for the vendor framework's measurement condition editor (DradeVio.Hathor.Libs.Sensor.IMeasurementConditionControlViewModel).
using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface IMeasurementConditionControlViewModel
    {
    }
}
