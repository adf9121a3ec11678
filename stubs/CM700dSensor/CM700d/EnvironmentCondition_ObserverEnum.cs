// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_ObserverEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum EnvironmentCondition_ObserverEnum
    {
        _2 = 0,
        _10 = 1,
        EnvironmentCondition_ObserverEnum2Deg = _2,
        EnvironmentCondition_ObserverEnum10Deg = _10,
    }
}
