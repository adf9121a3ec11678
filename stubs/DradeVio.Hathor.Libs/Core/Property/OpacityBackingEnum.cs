// Stand-in for the vendor framework's value set of OpacityBacking (DradeVio.Hathor.Libs.Core.Property.OpacityBackingEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum OpacityBackingEnum
    {
        BlackBack,
        WhiteBack,
    }
}
