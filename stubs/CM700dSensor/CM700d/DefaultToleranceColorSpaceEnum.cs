// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.DefaultToleranceColorSpaceEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum DefaultToleranceColorSpaceEnum
    {
        LAB = 0,
        LCH = 1,
        LABH = 2,
        YXY = 3,
        XYZ = 4,
        MUNC = 5,
        DefaultToleranceColorSpaceEnumHunterLab = LABH,
    }
}
