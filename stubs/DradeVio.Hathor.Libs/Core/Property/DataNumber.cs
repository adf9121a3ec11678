// Stand-in for the vendor framework's measured-data property DataNumber (DradeVio.Hathor.Libs.Core.Property.DataNumber).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DataNumber : PropertyBase<int>
    {
        public DataNumber(int value) : base(PropertyCode.DataNumber, value)
        {
        }
    }
}
