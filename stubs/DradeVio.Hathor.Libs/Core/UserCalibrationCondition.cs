// Stand-in for the vendor framework's user calibration condition (DradeVio.Hathor.Libs.Core.UserCalibrationCondition).
using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>The measuring condition a set of user calibration data belongs to.</summary>
    public class UserCalibrationCondition
    {
        public SensorMeasModeEnum MeasMode { get; set; }

        public SensorMeasAreaEnum MeasArea { get; set; }

        public SensorSpecularComponentEnum SpecularComponent { get; set; }
    }
}
