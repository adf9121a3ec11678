// Stand-in for the vendor framework's measured-data property SensorWavelengthPitch (DradeVio.Hathor.Libs.Core.Property.SensorWavelengthPitch).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class SensorWavelengthPitch : PropertyBase<int>
    {
        public SensorWavelengthPitch(int value) : base(PropertyCode.SensorWavelengthPitch, value)
        {
        }
    }
}
