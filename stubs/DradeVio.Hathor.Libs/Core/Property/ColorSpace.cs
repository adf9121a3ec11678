// Stand-in for the vendor framework's measured-data property ColorSpace (DradeVio.Hathor.Libs.Core.Property.ColorSpace).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class ColorSpace : PropertyBase<ColorSpaceEnum>
    {
        public static readonly ColorSpace Lab = new ColorSpace(ColorSpaceEnum.Lab);

        public static readonly ColorSpace Hunter_Lab = new ColorSpace(ColorSpaceEnum.HunterLab);

        public static readonly ColorSpace XYZ = new ColorSpace(ColorSpaceEnum.XYZ);

        public ColorSpace(ColorSpaceEnum value) : base(PropertyCode.ColorSpace, value)
        {
        }
    }
}
