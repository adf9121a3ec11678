// Stand-in for the vendor framework's sensor exception HathorCalibrationUnexecutedInTriggerModeException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    /// <summary>Trigger mode was asked for before the instrument was calibrated.</summary>
    public class HathorCalibrationUnexecutedInTriggerModeException : HathorSensorException
    {
        public HathorCalibrationUnexecutedInTriggerModeException() : base("Calibration is not performed; trigger mode cannot start.")
        {
        }
    }
}
