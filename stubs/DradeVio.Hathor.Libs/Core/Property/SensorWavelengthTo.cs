// Stand-in for the vendor framework's measured-data property SensorWavelengthTo (DradeVio.Hathor.Libs.Core.Property.SensorWavelengthTo).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class SensorWavelengthTo : PropertyBase<int>
    {
        public SensorWavelengthTo(int value) : base(PropertyCode.SensorWavelengthTo, value)
        {
        }
    }
}
