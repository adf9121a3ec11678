// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.DefaultToleranceMeasCondModeEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>Same values as CM700dConst.CM700dMeasCondModeEnum.</summary>
    public enum DefaultToleranceMeasCondModeEnum
    {
        SCI = 0,
        SCE = 1,
        DefaultToleranceMeasCondModeEnumSciSpin = SCI,
        DefaultToleranceMeasCondModeEnumSce = SCE,
    }
}
