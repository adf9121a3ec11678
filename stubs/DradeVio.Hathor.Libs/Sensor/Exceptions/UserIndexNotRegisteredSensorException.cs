// Stand-in for the vendor framework's sensor exception UserIndexNotRegisteredSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class UserIndexNotRegisteredSensorException : HathorSensorException
    {
        public UserIndexNotRegisteredSensorException()
        {
        }

        public UserIndexNotRegisteredSensorException(string message) : base(message)
        {
        }

        public UserIndexNotRegisteredSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
