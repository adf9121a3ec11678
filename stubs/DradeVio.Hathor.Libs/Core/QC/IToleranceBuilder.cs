// Stand-in for the vendor framework's tolerance builder (DradeVio.Hathor.Libs.Core.QC.IToleranceBuilder).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public interface IToleranceBuilder
    {
        ITolerance Build();
    }
}
