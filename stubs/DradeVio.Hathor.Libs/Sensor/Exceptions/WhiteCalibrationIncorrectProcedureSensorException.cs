// Stand-in for the vendor framework's sensor exception WhiteCalibrationIncorrectProcedureSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class WhiteCalibrationIncorrectProcedureSensorException : HathorSensorException
    {
        public WhiteCalibrationIncorrectProcedureSensorException()
        {
        }

        public WhiteCalibrationIncorrectProcedureSensorException(string message) : base(message)
        {
        }

        public WhiteCalibrationIncorrectProcedureSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
