// Stand-in for the vendor framework's value set of UvCondition (DradeVio.Hathor.Libs.Core.Property.UvConditionEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum UvConditionEnum
    {
        Full,
        Cut400,
        Cut420,
    }
}
