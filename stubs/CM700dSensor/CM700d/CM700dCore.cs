// Stand-in for the CM-700d driver (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dCore).
using static DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial;

namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public class CM700dCore : AbstractCM700dSeries
    {
        private CM700dCore(string port) : base("CM-700d", port)
        {
        }

        /// <summary>Opens the simulated CM-700d on the port; the line settings are not used.</summary>
        public static CM700dCore Connect(string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int timeout, bool dtrEnable)
        {
            return new CM700dCore(port);
        }
    }
}
