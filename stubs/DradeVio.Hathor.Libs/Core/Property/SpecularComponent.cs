// Stand-in for the vendor framework's specular component property (DradeVio.Hathor.Libs.Core.Property.SpecularComponent).
namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>Specular component included (SCI) or excluded (SCE).</summary>
    public enum SpecularComponent
    {
        SCI,
        SCE,
    }
}
