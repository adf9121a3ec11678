// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Core.QC.TargetInfo).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class TargetInfo
    {
    }
}
