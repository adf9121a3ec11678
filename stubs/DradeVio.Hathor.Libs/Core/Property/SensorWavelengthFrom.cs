// Stand-in for the vendor framework's measured-data property SensorWavelengthFrom (DradeVio.Hathor.Libs.Core.Property.SensorWavelengthFrom).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class SensorWavelengthFrom : PropertyBase<int>
    {
        public SensorWavelengthFrom(int value) : base(PropertyCode.SensorWavelengthFrom, value)
        {
        }
    }
}
