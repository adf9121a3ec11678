// Stand-in for the vendor framework's demo instrument identity (DradeVio.Hathor.Libs.DemoLegacySDK.InstrumentInfo).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class InstrumentInfo
    {
        public InstrumentInfo(string variation, int serial, int firmVersionMajor, int firmVersionMinor, int firmVersionFree,
            int waveLengthStart, int waveLengthEnd, int waveLengthPitch)
        {
            Variation = variation;
            Serial = serial;
            FirmVersionMajor = firmVersionMajor;
            FirmVersionMinor = firmVersionMinor;
            FirmVersionFree = firmVersionFree;
            WaveLengthStart = waveLengthStart;
            WaveLengthEnd = waveLengthEnd;
            WaveLengthPitch = waveLengthPitch;
        }

        public string Variation { get; }

        public int Serial { get; }

        public int FirmVersionMajor { get; }

        public int FirmVersionMinor { get; }

        public int FirmVersionFree { get; }

        public int WaveLengthStart { get; }

        public int WaveLengthEnd { get; }

        public int WaveLengthPitch { get; }

        public int SpectrumDataCount
        {
            get { return (WaveLengthEnd - WaveLengthStart) / WaveLengthPitch + 1; }
        }
    }
}
