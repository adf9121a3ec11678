// Stand-in for the vendor framework's spectral data (DradeVio.Hathor.Libs.Core.SpectrumBank).
namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>Spectral reflectance: Size values from From nm in steps of Pitch nm.</summary>
    public class SpectrumBank : MeasuredDataComponent
    {
        public int From { get; set; }

        public int Pitch { get; set; }

        public int Size { get; set; }

        public double[] Data { get; set; } = new double[0];
    }
}
