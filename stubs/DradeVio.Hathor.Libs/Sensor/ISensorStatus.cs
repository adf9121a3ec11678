// Stand-in for the vendor framework's instrument state (DradeVio.Hathor.Libs.Sensor.ISensorStatus).
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.CalibrationHistory;

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorStatus
    {
        bool CanCommunicate { get; set; }

        SensorCalibrationStatus CalibrationStatus { get; }

    }
}
