// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.DefaultToleranceTargetIndexEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum DefaultToleranceTargetIndexEnum
    {
        NONE = 0,
        WI_E313_73 = 1,
        WI_E313_96 = 2,
        YI_E313 = 3,
        YI_D1925 = 4,
        BRIGHTNESS = 5,
        GLOSS = 6,
        DefaultToleranceTargetIndexEnumNoneColorIndex = NONE,
    }
}
