// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_KeyNumberEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum EnvironmentCondition_KeyNumberEnum
    {
        CONDITION_1 = 1,
        CONDITION_2 = 2,
        CONDITION_3 = 3,
        CONDITION_4 = 4,
        CONDITION_5 = 5,
        CONDITION_6 = 6,
        CONDITION_7 = 7,
        CONDITION_8 = 8,
    }
}
