// Stand-in for the vendor framework's interface (DradeVio.Hathor.Libs.Core.IJobStep).
namespace DradeVio.Hathor.Libs.Core
{
    public interface IJobStep
    {
    }
}
