// Stand-in for the vendor framework's value set of Geometry (DradeVio.Hathor.Libs.Core.Property.GeometryEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum GeometryEnum
    {
        Geo_Applicable,
        Geo_de8,
        Geo_di8,
        Geo_di0,
    }
}
