// Stand-in for the vendor framework's view request channel (DradeVio.Hathor.Libs.Infrastructure.HathorInteractionRequest<T>).

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Lets a view model ask its view for something (e.g. a message window).</summary>
    public class HathorInteractionRequest<T>
    {
    }
}
