// Stand-in for the vendor framework's value set of DeviceLightSource (DradeVio.Hathor.Libs.Core.Property.DeviceLightSourceEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum DeviceLightSourceEnum
    {
        Xenon,
        Led,
        Tungsten,
    }
}
