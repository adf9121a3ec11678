// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_DispCondType.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>Display flags; each one is a decimal digit of the display-type number.</summary>
    public enum EnvironmentCondition_DispCondType
    {
        EnvironmentCondition_DispCondTypeAbs = 1,
        EnvironmentCondition_DispCondTypeDif = 10,
        EnvironmentCondition_DispCondTypeAbsDif = 100,
        EnvironmentCondition_DispCondTypePF = 1000,
        EnvironmentCondition_DispCondTypeSpecGraph = 10000,
        EnvironmentCondition_DispCondTypeDifGraph = 100000,
        EnvironmentCondition_DispCondTypePseudoColor = 1000000,
        EnvironmentCondition_DispCondTypeAssessments = 10000000,
    }
}
