// Stand-in for the vendor framework's measured-data property MeasuredType (DradeVio.Hathor.Libs.Core.Property.MeasuredType).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class MeasuredType : PropertyBase<MeasuredTypeEnum>
    {
        public static readonly MeasuredType Reflectance = new MeasuredType(MeasuredTypeEnum.Reflectance);

        public static readonly MeasuredType Transmittance = new MeasuredType(MeasuredTypeEnum.Transmittance);

        public static readonly MeasuredType PetriDish = new MeasuredType(MeasuredTypeEnum.ReflectancePlate);

        public static readonly MeasuredType Liquid = new MeasuredType(MeasuredTypeEnum.TransmittanceLiquid);

        public MeasuredType(MeasuredTypeEnum value) : base(PropertyCode.MeasuredType, value)
        {
        }
    }
}
