// Stand-in for the vendor framework's sensor exception ConnectFailedSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class ConnectFailedSensorException : HathorSensorException
    {
        public ConnectFailedSensorException()
        {
        }

        public ConnectFailedSensorException(string message) : base(message)
        {
        }

        public ConnectFailedSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
