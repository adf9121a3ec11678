// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Core.QC.Evaluation).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class Evaluation
    {
    }
}
