// Stand-in for the vendor framework's measurement condition editor (DradeVio.Hathor.Libs.Sensor.IMeasurementConditionControlViewModel).
using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface IMeasurementConditionControlViewModel
    {
        IMeasurementCondition GetMeasurementCondition();

        void SetMeasurementCondition(IMeasurementCondition condition);

        bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause);
    }
}
