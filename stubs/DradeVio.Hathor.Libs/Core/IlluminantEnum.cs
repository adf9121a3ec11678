// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Core.IlluminantEnum).
namespace DradeVio.Hathor.Libs.Core
{
    public enum IlluminantEnum
    {
        A,
        C,
        D50,
        D50CutoffUV,
        D65,
        D65CutoffUV,
        F10,
        F11,
        F12,
        F2,
        F6,
        F7,
        F8,
        IlluminantEnum_Default,
        None,
    }
}
