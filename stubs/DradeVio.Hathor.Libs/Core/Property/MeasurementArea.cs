// Stand-in for the vendor framework's measured-data property MeasurementArea (DradeVio.Hathor.Libs.Core.Property.MeasurementArea).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class MeasurementArea : PropertyBase<MeasurementAreaEnum>
    {
        public static readonly MeasurementArea LAV_30mm = new MeasurementArea(MeasurementAreaEnum.Area30mm);

        public static readonly MeasurementArea USAV_24mm = new MeasurementArea(MeasurementAreaEnum.Area24mm);

        public static readonly MeasurementArea _20mm = new MeasurementArea(MeasurementAreaEnum.Area20mm);

        public static readonly MeasurementArea MAV_8mm = new MeasurementArea(MeasurementAreaEnum.Area8mm);

        public static readonly MeasurementArea SAV_3mm = new MeasurementArea(MeasurementAreaEnum.Area3mm);

        public MeasurementArea(MeasurementAreaEnum value) : base(PropertyCode.MeasurementArea, value)
        {
        }
    }
}
