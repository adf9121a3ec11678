// Stand-in for the vendor framework's measured-data property SpecularComponent (DradeVio.Hathor.Libs.Core.Property.SpecularComponent).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class SpecularComponent : PropertyBase<SpecularComponentEnum>
    {
        public static readonly SpecularComponent SCI = new SpecularComponent(SpecularComponentEnum.SCI);

        public static readonly SpecularComponent SCE = new SpecularComponent(SpecularComponentEnum.SCE);

        public SpecularComponent(SpecularComponentEnum value) : base(PropertyCode.SpecularComponent, value)
        {
        }
    }
}
