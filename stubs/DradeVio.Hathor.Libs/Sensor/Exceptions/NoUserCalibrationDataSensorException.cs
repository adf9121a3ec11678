// Stand-in for the vendor framework's sensor exception NoUserCalibrationDataSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class NoUserCalibrationDataSensorException : HathorSensorException
    {
        public NoUserCalibrationDataSensorException()
        {
        }

        public NoUserCalibrationDataSensorException(string message) : base(message)
        {
        }

        public NoUserCalibrationDataSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
