// Stand-in for the vendor framework's demo measurement generator (DradeVio.Hathor.Libs.DemoLegacySDK.TestMeasurement).
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    /// <summary>Makes the demo instrument's readings: a smooth reflectance curve that depends on the settings.</summary>
    public class TestMeasurement
    {
        private MeasArea _area;
        private MeasType _type;
        private MeasScie _scie;

        public TestMeasCapability Capability { get; private set; }

        public bool IsInitialized { get; private set; }

        public void Initialize(Dictionary<string, string> parameters, TestMeasCapability capability, MeasArea area, MeasType type, MeasScie scie, bool enabled)
        {
            Capability = capability;
            _area = area;
            _type = type;
            _scie = scie;
            IsInitialized = enabled;
        }

        /// <summary>Reflectance (%) at count wavelengths; SCE readings lie a little below SCI ones.</summary>
        public List<double> Reflectance(int count, int specularComponent)
        {
            var offset = 5.0 * (_type?.Data ?? 1) + 2.0 * (_area?.Data ?? 1) - (specularComponent == 2 ? 4.0 : 0.0);
            return Enumerable.Range(0, count).Select(i => Math.Round(30.0 + offset + 25.0 * Math.Sin(i / 7.0), 2)).ToList();
        }
    }
}
