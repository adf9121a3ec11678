// Stand-in for the vendor framework's message window request (DradeVio.Hathor.Libs.Infrastructure.Request.MessageWindowRequest).
namespace DradeVio.Hathor.Libs.Infrastructure.Request
{
    public class MessageWindowRequest
    {
        public string Title { get; set; }

    }
}
