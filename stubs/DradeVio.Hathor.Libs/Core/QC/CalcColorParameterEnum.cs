// Stand-in for the vendor framework's colour difference weights (DradeVio.Hathor.Libs.Core.QC.CalcColorParameterEnum).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public enum CalcColorParameterEnum
    {
        L,
        c,
        h,
    }
}
