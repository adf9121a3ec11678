// Stand-in for the vendor framework's runtime exception (DradeVio.Hathor.Libs.Infrastructure.HathorRuntimeException).
using System;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>An error raised at run time, with the id of its localised message.</summary>
    public class HathorRuntimeException : Exception
    {
        public HathorRuntimeException()
        {
        }

        public HathorRuntimeException(string message) : base(message)
        {
        }

        public HathorRuntimeException(string message, string messageId) : base(message)
        {
            MessageId = messageId;
        }

        public string MessageId { get; }
    }
}
