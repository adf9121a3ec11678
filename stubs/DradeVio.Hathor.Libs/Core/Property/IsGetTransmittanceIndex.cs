// Stand-in for the vendor framework's measured-data property IsGetTransmittanceIndex (DradeVio.Hathor.Libs.Core.Property.IsGetTransmittanceIndex).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class IsGetTransmittanceIndex : PropertyBase<bool>
    {
        public IsGetTransmittanceIndex(bool value) : base(PropertyCode.IsGetTransmittanceIndex, value)
        {
        }
    }
}
