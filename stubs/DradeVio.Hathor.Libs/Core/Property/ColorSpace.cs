// Stand-in for the vendor framework's colour space property (DradeVio.Hathor.Libs.Core.Property.ColorSpace).
namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>Colour space of measured colour data.</summary>
    public enum ColorSpace
    {
        Lab,
        Hunter_Lab,
        XYZ,
    }
}
