// Stand-in for the vendor framework's measured-data property DataName (DradeVio.Hathor.Libs.Core.Property.DataName).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DataName : PropertyBase<string>
    {
        public DataName(string value) : base(PropertyCode.DataName, value)
        {
        }
    }
}
