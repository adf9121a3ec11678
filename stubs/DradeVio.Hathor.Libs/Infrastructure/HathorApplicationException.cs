// Stand-in for the vendor framework's application exception (DradeVio.Hathor.Libs.Infrastructure.HathorApplicationException).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public class HathorApplicationException : HathorRuntimeException
    {
        public HathorApplicationException(string message, string messageId) : base(message, messageId)
        {
        }
    }
}
