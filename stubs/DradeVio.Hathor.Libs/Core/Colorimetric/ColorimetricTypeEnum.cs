// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Core.Colorimetric.ColorimetricTypeEnum).
namespace DradeVio.Hathor.Libs.Core.Colorimetric
{
    public enum ColorimetricTypeEnum
    {
        APHA,
        DENSITY_CONCENTRATION,
        EUROPEAN_PHARMACOPOEIA_AUTO,
        EUROPEAN_PHARMACOPOEIA_B,
        EUROPEAN_PHARMACOPOEIA_BY,
        EUROPEAN_PHARMACOPOEIA_GY,
        EUROPEAN_PHARMACOPOEIA_R,
        EUROPEAN_PHARMACOPOEIA_Y,
        GARDNER,
        HUNTER_L,
        HUNTER_a,
        HUNTER_b,
        IODINE,
        L_Star,
        MUNSELL_CHROMA,
        MUNSELL_HUE,
        MUNSELL_VALUE,
        USP_YI,
        a_Star,
        b_Star,
        DE2000,
        DE2000BFixed,
        DE2000BYFixed,
        DE2000YFixed,
        DE2000GYFixed,
        DE2000RFixed,
    }
}
