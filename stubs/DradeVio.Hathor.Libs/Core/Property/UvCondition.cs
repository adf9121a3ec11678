// Stand-in for the vendor framework's measured-data property UvCondition (DradeVio.Hathor.Libs.Core.Property.UvCondition).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class UvCondition : PropertyBase<UvConditionEnum>
    {
        public static readonly UvCondition Full = new UvCondition(UvConditionEnum.Full);

        public UvCondition(UvConditionEnum value) : base(PropertyCode.UvCondition, value)
        {
        }
    }
}
