// Stand-in for the vendor framework's sensor exception DarkCalibrationUnexecutedSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class DarkCalibrationUnexecutedSensorException : HathorSensorException
    {
        public DarkCalibrationUnexecutedSensorException()
        {
        }

        public DarkCalibrationUnexecutedSensorException(string message) : base(message)
        {
        }

        public DarkCalibrationUnexecutedSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
