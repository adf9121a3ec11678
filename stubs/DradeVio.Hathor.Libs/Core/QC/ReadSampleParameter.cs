// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Core.QC.ReadSampleParameter).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class ReadSampleParameter
    {
    }
}
