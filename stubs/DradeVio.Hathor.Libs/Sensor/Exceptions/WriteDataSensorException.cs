// Stand-in for the vendor framework's sensor exception WriteDataSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class WriteDataSensorException : HathorSensorException
    {
        public WriteDataSensorException()
        {
        }

        public WriteDataSensorException(string message) : base(message)
        {
        }

        public WriteDataSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
