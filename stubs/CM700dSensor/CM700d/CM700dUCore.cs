// Stand-in for the CM-700d-U driver (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dUCore).
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public class CM700dUCore : AbstractCM700dSeries
    {
        private CM700dUCore(string port) : base("CM-700d-U", port)
        {
        }

        /// <summary>Opens the simulated CM-700d-U on the port.</summary>
        public static CM700dUCore Connect(string port, int timeout, bool dtrEnable)
        {
            return new CM700dUCore(port);
        }
    }
}
