// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_MeasCondModeEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum EnvironmentCondition_MeasCondModeEnum
    {
        SCI = 0,
        SCE = 1,
        SCIE = 2,
        EnvironmentCondition_MeasCondModeEnumSciSpin = SCI,
        EnvironmentCondition_MeasCondModeEnumSce = SCE,
        EnvironmentCondition_MeasCondModeEnumSciSpex = SCIE,
    }
}
