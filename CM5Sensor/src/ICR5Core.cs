using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// A CR-5 instrument, real (CR5Core) or demo (DemoCR5Core).
    /// </summary>
    public interface ICR5Core : ISensor
    {
    }
}
