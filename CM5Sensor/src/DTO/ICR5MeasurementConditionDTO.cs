using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    /// <summary>
    /// A stored CR-5 measurement condition.
    /// </summary>
    public interface ICR5MeasurementConditionDTO : ICM5MeasurementConditionDTO
    {
        ObserverEnum Observer { get; set; }

        IlluminantEnum Illuminant { get; set; }
    }
}
