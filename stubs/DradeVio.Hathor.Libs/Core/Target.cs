// Stand-in for the vendor framework's target (DradeVio.Hathor.Libs.Core.Target).
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>A reference measurement with the tolerances samples are judged against.</summary>
    public class Target : Sample
    {
        public MeasuredDate CreatedDate { get; set; }

        public BankToleranceCollection Tolerances { get; set; } = new BankToleranceCollection();

        public IMeasurementCondition SampleMeasurementCondition { get; set; }
    }
}
