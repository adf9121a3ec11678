// Stand-in for the vendor framework's sensor exception ClockAbnormalSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class ClockAbnormalSensorException : HathorSensorException
    {
        public ClockAbnormalSensorException()
        {
        }

        public ClockAbnormalSensorException(string message) : base(message)
        {
        }

        public ClockAbnormalSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
