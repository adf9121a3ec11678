// Stand-in for the vendor framework's sensor exception SensorTimeoutException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class SensorTimeoutException : HathorSensorException
    {
        public SensorTimeoutException()
        {
        }

        public SensorTimeoutException(string message) : base(message)
        {
        }

        public SensorTimeoutException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
