// Stand-in for the vendor framework's connection arguments (DradeVio.Hathor.Libs.Sensor.ISensorArg).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>What a handler needs to open a connection to an instrument.</summary>
    public interface ISensorArg
    {
    }
}
