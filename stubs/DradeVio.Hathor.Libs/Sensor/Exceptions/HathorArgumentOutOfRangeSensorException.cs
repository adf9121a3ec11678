// Stand-in for the vendor framework's sensor exception HathorArgumentOutOfRangeSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class HathorArgumentOutOfRangeSensorException : HathorSensorException
    {
        public HathorArgumentOutOfRangeSensorException()
        {
        }

        public HathorArgumentOutOfRangeSensorException(string message) : base(message)
        {
        }

        public HathorArgumentOutOfRangeSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
