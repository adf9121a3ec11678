// Stand-in for the vendor framework's sample builder over built data (DradeVio.Hathor.Libs.Core.DataBuilder.SensorSampleBuilder).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    public class SensorSampleBuilder
    {
        private readonly MeasuredData _data;
        private DataName _name;

        public SensorSampleBuilder(MeasuredData data)
        {
            _data = data;
        }

        public SensorSampleBuilder Name(string name)
        {
            _name = new DataName(name);
            return this;
        }

        public Sample Build()
        {
            return new Sample { Name = _name, Data = _data };
        }
    }
}
