// Stand-in for the vendor framework's tolerance (DradeVio.Hathor.Libs.Core.QC.ITolerance).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public interface ITolerance
    {
    }
}
