// Stand-in for the vendor framework's stored sample measurement (DradeVio.Hathor.Libs.Core.Sample).
namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>A sample measurement stored in an instrument.</summary>
    public class Sample
    {
    }
}
