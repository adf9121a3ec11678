// Stand-in for the vendor framework's value set of MeasuredDataStatus (DradeVio.Hathor.Libs.Core.Property.MeasuredDataStatusEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum MeasuredDataStatusEnum
    {
        InWarrantRange,
        OutofWarrantRange,
    }
}
