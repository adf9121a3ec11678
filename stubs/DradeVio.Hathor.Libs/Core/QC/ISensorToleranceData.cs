// Stand-in for the vendor framework's interface (DradeVio.Hathor.Libs.Core.QC.ISensorToleranceData).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public interface ISensorToleranceData
    {
    }
}
