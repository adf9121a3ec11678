/*
 * Adds the CM-5 mode, measurement area, specular component and auto-average count to the version
 * and sensor ID from IMeasurementConditionDTO; ICR5MeasurementConditionDTO builds on it.
 */
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    /// <summary>
    /// A stored CM-5 measurement condition.
    /// </summary>
    public interface ICM5MeasurementConditionDTO : IMeasurementConditionDTO
    {
        CM5Const.CM5MeasCondModeEnum MeasCondMode { get; set; }

        CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        CM5Const.CM5SpecularComponentEnum SpecularComponent { get; set; }

        int MeasCondAutoAverageTimes { get; set; }
    }
}
