// Stand-in for the vendor framework's demo measurement options (DradeVio.Hathor.Libs.DemoLegacySDK.TestMeasCapability).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class TestMeasCapability
    {
        public TestMeasCapability(bool uv, bool gloss, bool spectral, bool image)
        {
            Uv = uv;
            Gloss = gloss;
            Spectral = spectral;
            Image = image;
        }

        public bool Uv { get; }

        public bool Gloss { get; }

        public bool Spectral { get; }

        public bool Image { get; }
    }
}
