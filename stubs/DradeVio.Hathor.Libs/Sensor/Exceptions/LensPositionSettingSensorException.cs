// Stand-in for the vendor framework's sensor exception LensPositionSettingSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class LensPositionSettingSensorException : HathorSensorException
    {
        public LensPositionSettingSensorException()
        {
        }

        public LensPositionSettingSensorException(string message) : base(message)
        {
        }

        public LensPositionSettingSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
