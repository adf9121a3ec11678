// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.DefaultToleranceEquationEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum DefaultToleranceEquationEnum
    {
        EA = 0,
        CMC = 1,
        E94 = 2,
        E00 = 3,
        DefaultToleranceEquationEnumDE = EA,
    }
}
