// Stand-in for the vendor framework's instrument warnings (DradeVio.Hathor.Libs.Sensor.SensorWarningStatus).
namespace DradeVio.Hathor.Libs.Sensor
{
    public class SensorWarningStatus : ISensorWarningStatus
    {
        public SensorWarning BatteryLow { get; set; }

        public SensorWarning LampPowerForColorIsLow { get; set; }

        public SensorWarning SpecifiedReflectanceOver { get; set; }

        /// <summary>The warnings now occurring, one bit each (1 battery, 2 lamp, 4 reflectance), for a measured-data property.</summary>
        public int ToDataPropertyValue()
        {
            return (BatteryLow == SensorWarning.Occuring ? 1 : 0)
                   | (LampPowerForColorIsLow == SensorWarning.Occuring ? 2 : 0)
                   | (SpecifiedReflectanceOver == SensorWarning.Occuring ? 4 : 0);
        }
    }
}
