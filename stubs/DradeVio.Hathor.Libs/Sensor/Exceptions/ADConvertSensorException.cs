// Stand-in for the vendor framework's sensor exception ADConvertSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class ADConvertSensorException : HathorSensorException
    {
        public ADConvertSensorException()
        {
        }

        public ADConvertSensorException(string message) : base(message)
        {
        }

        public ADConvertSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
