// Stand-in for the vendor framework's target builder (DradeVio.Hathor.Libs.Core.DataBuilder.TargetBuilder).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    public class TargetBuilder
    {
        private readonly MeasuredDataBuilder _builder;
        private DataName _name;

        public TargetBuilder(MeasuredDataBuilder builder)
        {
            _builder = builder;
        }

        public TargetBuilder Name(string name)
        {
            _name = new DataName(name);
            return this;
        }

    }
}
