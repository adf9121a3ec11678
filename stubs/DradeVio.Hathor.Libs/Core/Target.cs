// Stand-in for the vendor framework's stored target (DradeVio.Hathor.Libs.Core.Target).
namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>A target (standard colour) stored in an instrument.</summary>
    public class Target
    {
    }
}
