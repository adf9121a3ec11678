// Stand-in for the vendor framework's sensor mode (DradeVio.Hathor.Libs.Sensor.SensorMode).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>Whether the driver talks to a real instrument or to the demo one.</summary>
    public class SensorMode : ISensorMode
    {
        private SensorMode(SensorModeEnum mode)
        {
            Mode = mode;
        }

        public SensorModeEnum Mode { get; }

        public static SensorMode Sensor()
        {
            return new SensorMode(SensorModeEnum.NormalMode);
        }

        public static SensorMode Demo()
        {
            return new SensorMode(SensorModeEnum.DemoMode);
        }
    }
}
