using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// A CM-5 instrument, real (CM5Core) or demo (DemoCM5Core).
    /// </summary>
    public interface ICM5Core : ISensor
    {
    }
}
