// Stand-in for the vendor framework's observer/illuminant setting (DradeVio.Hathor.Libs.Sensor.SensorObserverIlluminant).
namespace DradeVio.Hathor.Libs.Sensor
{
    public class SensorObserverIlluminant
    {
        public SensorObserverIlluminant(ObservationCondition condition, SensorObserverEnum observer, SensorIlluminantEnum illuminant)
        {
            Condition = condition;
            Observer = observer;
            Illuminant = illuminant;
        }

        public ObservationCondition Condition { get; }

        public SensorObserverEnum Observer { get; }

        public SensorIlluminantEnum Illuminant { get; }
    }
}
