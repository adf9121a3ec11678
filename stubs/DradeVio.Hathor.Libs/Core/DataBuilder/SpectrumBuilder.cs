// Stand-in for the vendor framework's spectrum builder (DradeVio.Hathor.Libs.Core.DataBuilder.SpectrumBuilder).
namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    public class SpectrumBuilder : MeasuredDataComponentBuilder<SpectrumBuilder>
    {
        private readonly SpectrumBank _bank;

        public SpectrumBuilder() : this(new SpectrumBank())
        {
        }

        private SpectrumBuilder(SpectrumBank bank) : base(bank)
        {
            _bank = bank;
        }

        public SpectrumBuilder From(int from)
        {
            _bank.From = from;
            return this;
        }

        public SpectrumBuilder Pitch(int pitch)
        {
            _bank.Pitch = pitch;
            return this;
        }

        public SpectrumBuilder Size(int size)
        {
            _bank.Size = size;
            return this;
        }

        public SpectrumBuilder Data(double[] data)
        {
            _bank.Data = (double[])data.Clone();
            return this;
        }
    }
}
