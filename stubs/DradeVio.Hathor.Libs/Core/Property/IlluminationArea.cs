// Stand-in for the vendor framework's measured-data property IlluminationArea (DradeVio.Hathor.Libs.Core.Property.IlluminationArea).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class IlluminationArea : PropertyBase<string>
    {
        public IlluminationArea(string value) : base(PropertyCode.IlluminationArea, value)
        {
        }
    }
}
