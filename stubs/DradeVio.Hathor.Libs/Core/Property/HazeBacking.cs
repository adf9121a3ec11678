// Stand-in for the vendor framework's measured-data property HazeBacking (DradeVio.Hathor.Libs.Core.Property.HazeBacking).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class HazeBacking : PropertyBase<HazeBackingValueEnum>
    {
        public static readonly HazeBacking BlackBack = new HazeBacking(HazeBackingValueEnum.BlackBack);

        public static readonly HazeBacking WhiteBack = new HazeBacking(HazeBackingValueEnum.WhiteBack);

        public HazeBacking(HazeBackingValueEnum value) : base(PropertyCode.HazeBacking, value)
        {
        }
    }
}
