// Stand-in for the vendor framework's measured-data property Geometry (DradeVio.Hathor.Libs.Core.Property.Geometry).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class Geometry : PropertyBase<GeometryEnum>
    {
        public static readonly Geometry Geo_Applicable = new Geometry(GeometryEnum.Geo_Applicable);

        public static readonly Geometry Geo_de8 = new Geometry(GeometryEnum.Geo_de8);

        public static readonly Geometry Geo_di8 = new Geometry(GeometryEnum.Geo_di8);

        public static readonly Geometry Geo_di0 = new Geometry(GeometryEnum.Geo_di0);

        public Geometry(GeometryEnum value) : base(PropertyCode.Geometry, value)
        {
        }
    }
}
