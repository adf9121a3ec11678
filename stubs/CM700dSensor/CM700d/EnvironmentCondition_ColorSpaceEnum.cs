// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_ColorSpaceEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum EnvironmentCondition_ColorSpaceEnum
    {
        LAB = 0,
        LCH = 1,
        LABH = 2,
        YXY = 3,
        XYZ = 4,
        MUNC = 5,
        EnvironmentCondition_ColorSpaceEnumLab = LAB,
        EnvironmentCondition_ColorSpaceEnumLCh = LCH,
        EnvironmentCondition_ColorSpaceEnumLabH = LABH,
        EnvironmentCondition_ColorSpaceEnumXyY = YXY,
        EnvironmentCondition_ColorSpaceEnumXYZ = XYZ,
        EnvironmentCondition_ColorSpaceEnumLuv = MUNC,
    }
}
