// Stand-in for the vendor framework's sensor exception InvalidParameterSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class InvalidParameterSensorException : HathorSensorException
    {
        public InvalidParameterSensorException()
        {
        }

        public InvalidParameterSensorException(string message) : base(message)
        {
        }

        public InvalidParameterSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
