// Stand-in for the vendor framework's sensor exception (DradeVio.Hathor.Libs.Sensor.Exceptions.HathorSensorException).
using DradeVio.Hathor.Libs.Infrastructure;

namespace DradeVio.Hathor.Libs.Sensor.Exceptions
{
    /// <summary>An instrument error: a refused reply or an error code the instrument sent (ErrorCode, e.g. "ER03").</summary>
    public class HathorSensorException : HathorRuntimeException
    {
        public HathorSensorException()
        {
        }

        public HathorSensorException(string message) : base(message)
        {
        }

        public HathorSensorException(string message, string messageId, string errorCode) : base(message, messageId)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }
}
