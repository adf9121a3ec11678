// Stand-in for the vendor framework's sensor exception NoDataSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class NoDataSensorException : HathorSensorException
    {
        public NoDataSensorException()
        {
        }

        public NoDataSensorException(string message) : base(message)
        {
        }

        public NoDataSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
