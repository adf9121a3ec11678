// Stand-in for the vendor framework's measurement type property (DradeVio.Hathor.Libs.Core.Property.MeasuredType).
namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>What was measured: a reflective surface, a transmissive sample, a petri dish or a liquid.</summary>
    public enum MeasuredType
    {
        Reflectance,
        Transmittance,
        PetriDish,
        Liquid,
    }
}
