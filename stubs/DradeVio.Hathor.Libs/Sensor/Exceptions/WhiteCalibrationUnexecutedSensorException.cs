// Stand-in for the vendor framework's sensor exception WhiteCalibrationUnexecutedSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class WhiteCalibrationUnexecutedSensorException : HathorSensorException
    {
        public WhiteCalibrationUnexecutedSensorException()
        {
        }

        public WhiteCalibrationUnexecutedSensorException(string message) : base(message)
        {
        }

        public WhiteCalibrationUnexecutedSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
