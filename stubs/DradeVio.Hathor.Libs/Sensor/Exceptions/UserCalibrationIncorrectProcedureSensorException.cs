// Stand-in for the vendor framework's sensor exception UserCalibrationIncorrectProcedureSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class UserCalibrationIncorrectProcedureSensorException : HathorSensorException
    {
        public UserCalibrationIncorrectProcedureSensorException()
        {
        }

        public UserCalibrationIncorrectProcedureSensorException(string message) : base(message)
        {
        }

        public UserCalibrationIncorrectProcedureSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
