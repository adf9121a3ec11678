// Stand-in for the vendor framework's measured-data property MeasuredDataStatus (DradeVio.Hathor.Libs.Core.Property.MeasuredDataStatus).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class MeasuredDataStatus : PropertyBase<MeasuredDataStatusEnum>
    {
        public static readonly MeasuredDataStatus InWarrantRange = new MeasuredDataStatus(MeasuredDataStatusEnum.InWarrantRange);

        public static readonly MeasuredDataStatus OutofWarrantRange = new MeasuredDataStatus(MeasuredDataStatusEnum.OutofWarrantRange);

        public MeasuredDataStatus(MeasuredDataStatusEnum value) : base(PropertyCode.MeasuredDataStatus, value)
        {
        }
    }
}
