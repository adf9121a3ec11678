// Stand-in for the vendor framework's sensor exception CommunicationSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class CommunicationSensorException : HathorSensorException
    {
        public CommunicationSensorException()
        {
        }

        public CommunicationSensorException(string message) : base(message)
        {
        }

        public CommunicationSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
