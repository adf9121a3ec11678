// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Core.Property.ColorSpaceEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum ColorSpaceEnum
    {
        Hunter,
        HunterLab,
        LAB,
        Lab,
        XYZ,
    }
}
