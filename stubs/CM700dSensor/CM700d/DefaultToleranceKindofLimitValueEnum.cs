// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.DefaultToleranceKindofLimitValueEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum DefaultToleranceKindofLimitValueEnum
    {
        DEF = 0,
        DefaultToleranceKindofLimitValueEnumNormal = DEF,
    }
}
