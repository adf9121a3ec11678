// Stand-in for the vendor framework's sensor exception MeasuringSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class MeasuringSensorException : HathorSensorException
    {
        public MeasuringSensorException()
        {
        }

        public MeasuringSensorException(string message) : base(message)
        {
        }

        public MeasuringSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
