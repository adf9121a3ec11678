// Stand-in for the vendor framework's sensor exception BatteryVolLowSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class BatteryVolLowSensorException : HathorSensorException
    {
        public BatteryVolLowSensorException()
        {
        }

        public BatteryVolLowSensorException(string message) : base(message)
        {
        }

        public BatteryVolLowSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
