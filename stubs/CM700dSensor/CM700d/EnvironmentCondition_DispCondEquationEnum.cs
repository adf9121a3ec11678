// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_DispCondEquationEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum EnvironmentCondition_DispCondEquationEnum
    {
        EAB = 0,
        CMC = 1,
        E94 = 2,
        E00 = 3,
        EnvironmentCondition_DispCondEquationEnumDE = EAB,
        EnvironmentCondition_DispCondEquationEnumDEcmc = CMC,
        EnvironmentCondition_DispCondEquationEnumDE94 = E94,
        EnvironmentCondition_DispCondEquationEnumDE00 = E00,
    }
}
