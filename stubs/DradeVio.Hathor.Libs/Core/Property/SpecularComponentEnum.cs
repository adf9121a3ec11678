// Stand-in for the vendor framework's value set of SpecularComponent (DradeVio.Hathor.Libs.Core.Property.SpecularComponentEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum SpecularComponentEnum
    {
        SCI,
        SCE,
    }
}
