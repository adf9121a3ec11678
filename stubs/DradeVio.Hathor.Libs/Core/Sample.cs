// Stand-in for the vendor framework's sample (DradeVio.Hathor.Libs.Core.Sample).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>A named measurement.</summary>
    public class Sample
    {
        public DataName Name { get; set; }

        public MeasuredData Data { get; set; }
    }
}
