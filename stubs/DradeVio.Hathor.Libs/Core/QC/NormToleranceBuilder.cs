// Stand-in for the vendor framework's distance tolerance builder (DradeVio.Hathor.Libs.Core.QC.NormToleranceBuilder).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class NormToleranceBuilder : IToleranceBuilder
    {
        public ToleranceValue Distance { get; } = new ToleranceValue();

        public ITolerance Build()
        {
            return new NormTolerance { Distance = new ToleranceValue { Enabled = Distance.Enabled, Value = Distance.Value } };
        }
    }
}
