// Stand-in for the vendor framework's sensor exception ReceivedDataEndFuncSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class ReceivedDataEndFuncSensorException : HathorSensorException
    {
        public ReceivedDataEndFuncSensorException()
        {
        }

        public ReceivedDataEndFuncSensorException(string message) : base(message)
        {
        }

        public ReceivedDataEndFuncSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
