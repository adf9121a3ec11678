// Stand-in for the vendor framework's sensor exception XeLampFlashMissSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class XeLampFlashMissSensorException : HathorSensorException
    {
        public XeLampFlashMissSensorException()
        {
        }

        public XeLampFlashMissSensorException(string message) : base(message)
        {
        }

        public XeLampFlashMissSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
