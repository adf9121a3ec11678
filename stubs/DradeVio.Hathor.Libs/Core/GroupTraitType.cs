// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Core.GroupTraitType).
namespace DradeVio.Hathor.Libs.Core
{
    public enum GroupTraitType
    {
        Component,
        Haze,
        J_Value,
        NoDetail,
        Opacity,
        SCI,
        TestPieceMaterial,
        WI,
    }
}
