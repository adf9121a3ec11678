// Stand-in for the vendor framework's serial connection arguments (DradeVio.Hathor.Libs.Sensor.SerialSensorArg).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>Connects over a serial port, e.g. "COM3".</summary>
    public class SerialSensorArg : ISensorArg
    {
        public string ComPort { get; set; }
    }
}
