// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Core.QC.DefaultToleranceCollection).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class DefaultToleranceCollection
    {
    }
}
