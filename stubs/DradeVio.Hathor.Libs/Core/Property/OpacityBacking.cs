// Stand-in for the vendor framework's measured-data property OpacityBacking (DradeVio.Hathor.Libs.Core.Property.OpacityBacking).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class OpacityBacking : PropertyBase<OpacityBackingEnum>
    {
        public static readonly OpacityBacking BlackBack = new OpacityBacking(OpacityBackingEnum.BlackBack);

        public static readonly OpacityBacking WhiteBack = new OpacityBacking(OpacityBackingEnum.WhiteBack);

        public OpacityBacking(OpacityBackingEnum value) : base(PropertyCode.OpacityBacking, value)
        {
        }
    }
}
