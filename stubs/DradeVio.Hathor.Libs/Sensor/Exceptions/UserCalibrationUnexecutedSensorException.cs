// Stand-in for the vendor framework's sensor exception UserCalibrationUnexecutedSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class UserCalibrationUnexecutedSensorException : HathorSensorException
    {
        public UserCalibrationUnexecutedSensorException()
        {
        }

        public UserCalibrationUnexecutedSensorException(string message) : base(message)
        {
        }

        public UserCalibrationUnexecutedSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
