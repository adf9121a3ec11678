// Stand-in for the vendor framework's sensor exception PreparingMeasurementSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class PreparingMeasurementSensorException : HathorSensorException
    {
        public PreparingMeasurementSensorException()
        {
        }

        public PreparingMeasurementSensorException(string message) : base(message)
        {
        }

        public PreparingMeasurementSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
