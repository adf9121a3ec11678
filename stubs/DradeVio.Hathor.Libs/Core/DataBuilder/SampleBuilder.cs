// Stand-in for the vendor framework's sample builder (DradeVio.Hathor.Libs.Core.DataBuilder.SampleBuilder).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    public class SampleBuilder
    {
        private readonly MeasuredDataBuilder _builder;
        private DataName _name;

        public SampleBuilder(MeasuredDataBuilder builder)
        {
            _builder = builder;
        }

        public SampleBuilder Name(string name)
        {
            _name = new DataName(name);
            return this;
        }

        public Sample BuildSample()
        {
            return new Sample { Name = _name, Data = _builder.Build() };
        }
    }
}
