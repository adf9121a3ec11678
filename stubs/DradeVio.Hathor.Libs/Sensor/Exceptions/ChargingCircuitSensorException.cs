// Stand-in for the vendor framework's sensor exception ChargingCircuitSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class ChargingCircuitSensorException : HathorSensorException
    {
        public ChargingCircuitSensorException()
        {
        }

        public ChargingCircuitSensorException(string message) : base(message)
        {
        }

        public ChargingCircuitSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
