// Stand-in for the vendor framework's measured-data property DeviceVariation (DradeVio.Hathor.Libs.Core.Property.DeviceVariation).
namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>The product code an instrument reports (e.g. "500").</summary>
    public class DeviceVariation : PropertyBase<string>
    {
        public DeviceVariation(string value) : base(PropertyCode.DeviceVariation, value)
        {
        }

        public bool IsMatched(string variation)
        {
            return Value != null && Value.Trim() == variation;
        }
    }
}
