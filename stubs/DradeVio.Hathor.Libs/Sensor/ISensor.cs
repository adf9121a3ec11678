// Stand-in for the vendor framework's instrument connection (DradeVio.Hathor.Libs.Sensor.ISensor).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>An open connection to an instrument.</summary>
    public interface ISensor
    {
        ISensorInfo Info { get; }
    }
}
