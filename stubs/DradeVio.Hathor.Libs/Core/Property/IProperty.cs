// Stand-in for the vendor framework's measured-data property (DradeVio.Hathor.Libs.Core.Property.IProperty).
namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>One attribute of measured data (device, condition, date, ...), known by its code.</summary>
    public interface IProperty
    {
        PropertyCode Code { get; }

    }
}
