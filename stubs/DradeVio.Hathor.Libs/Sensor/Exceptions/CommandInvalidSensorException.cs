// Stand-in for the vendor framework's sensor exception CommandInvalidSensorException (DradeVio.Hathor.Libs.Sensor.Exceptions).
namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    public class CommandInvalidSensorException : HathorSensorException
    {
        public CommandInvalidSensorException()
        {
        }

        public CommandInvalidSensorException(string message) : base(message)
        {
        }

        public CommandInvalidSensorException(string message, string messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
