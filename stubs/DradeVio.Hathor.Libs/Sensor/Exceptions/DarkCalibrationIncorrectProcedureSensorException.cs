// Stand-in for the vendor framework's sensor exception DarkCalibrationIncorrectProcedureSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class DarkCalibrationIncorrectProcedureSensorException : HathorSensorException
    {
        public DarkCalibrationIncorrectProcedureSensorException()
        {
        }

        public DarkCalibrationIncorrectProcedureSensorException(string message) : base(message)
        {
        }

        public DarkCalibrationIncorrectProcedureSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
