// Stand-in for the vendor framework's demo instrument choice list (DradeVio.Hathor.Libs.DemoLegacySDK.CapabilityList).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    /// <summary>The values a demo setting accepts.</summary>
    public class CapabilityList
    {
        private readonly List<int> _values = new List<int>();

        public IReadOnlyList<int> Values
        {
            get { return _values; }
        }

        public void SetProperty(List<int> values)
        {
            _values.Clear();
            _values.AddRange(values);
        }

        public bool Accepts(int value)
        {
            return _values.Count == 0 || _values.Contains(value);
        }
    }
}
