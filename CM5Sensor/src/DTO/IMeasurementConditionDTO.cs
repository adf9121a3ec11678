namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    /// <summary>
    /// A stored measurement condition; Version tells which DTO class holds it.
    /// </summary>
    public interface IMeasurementConditionDTO
    {
        int Version { get; }

        string SensorId { get; set; }
    }
}
