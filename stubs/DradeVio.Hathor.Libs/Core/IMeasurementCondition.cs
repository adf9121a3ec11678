// Stand-in for the vendor framework's interface (DradeVio.Hathor.Libs.Core.IMeasurementCondition).
namespace DradeVio.Hathor.Libs.Core
{
    public interface IMeasurementCondition
    {
    }
}
