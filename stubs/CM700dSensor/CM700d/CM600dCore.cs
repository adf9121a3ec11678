// Stand-in for the CM-600d driver (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM600dCore).
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public class CM600dCore : AbstractCM700dSeries
    {
        private CM600dCore(string port) : base("CM-600d", port)
        {
        }

        /// <summary>Opens the simulated CM-600d on the port.</summary>
        public static CM600dCore Connect(string port, int timeout, bool dtrEnable)
        {
            return new CM600dCore(port);
        }
    }
}
