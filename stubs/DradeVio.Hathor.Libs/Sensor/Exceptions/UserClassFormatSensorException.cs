// Stand-in for the vendor framework's sensor exception UserClassFormatSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class UserClassFormatSensorException : HathorSensorException
    {
        public UserClassFormatSensorException()
        {
        }

        public UserClassFormatSensorException(string message) : base(message)
        {
        }

        public UserClassFormatSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
