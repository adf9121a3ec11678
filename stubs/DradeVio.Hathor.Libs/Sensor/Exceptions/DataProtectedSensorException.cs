// Stand-in for the vendor framework's sensor exception DataProtectedSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class DataProtectedSensorException : HathorSensorException
    {
        public DataProtectedSensorException()
        {
        }

        public DataProtectedSensorException(string message) : base(message)
        {
        }

        public DataProtectedSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
