// Stand-in for the vendor framework's target builder over built data (DradeVio.Hathor.Libs.Core.DataBuilder.SensorTargetBuilder).
namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    public class SensorTargetBuilder
    {
        private MeasuredData _data;
        private IMeasurementCondition _condition;

        public SensorTargetBuilder MeasuredData(MeasuredData data)
        {
            _data = data;
            return this;
        }

        public SensorTargetBuilder SampleMeasurementCondition(IMeasurementCondition condition)
        {
            _condition = condition;
            return this;
        }

        public Target Build()
        {
            return new Target { Data = _data, SampleMeasurementCondition = _condition };
        }
    }
}
