// Stand-in for the vendor framework's upper/lower tolerance builder (DradeVio.Hathor.Libs.Core.QC.UpperLowerToleranceBuilder).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class UpperLowerToleranceBuilder : IToleranceBuilder
    {
        public ToleranceValue Upper { get; } = new ToleranceValue();

        public ToleranceValue Lower { get; } = new ToleranceValue();

        public ITolerance Build()
        {
            return new UpperLowerTolerance
            {
                Upper = new ToleranceValue { Enabled = Upper.Enabled, Value = Upper.Value },
                Lower = new ToleranceValue { Enabled = Lower.Enabled, Value = Lower.Value },
            };
        }
    }
}
