// Stand-in for the vendor framework's measured-data property SensorWavelengthSize (DradeVio.Hathor.Libs.Core.Property.SensorWavelengthSize).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class SensorWavelengthSize : PropertyBase<int>
    {
        public SensorWavelengthSize(int value) : base(PropertyCode.SensorWavelengthSize, value)
        {
        }

        public static explicit operator int(SensorWavelengthSize size)
        {
            return size.Value;
        }
    }
}
