// Stand-in for the vendor framework's instrument capabilities (DradeVio.Hathor.Libs.Sensor.SensorCapability).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>What an instrument model can do.</summary>
    public class SensorCapability : ISensorCapability
    {
        public bool DarkCalibration { get; set; }

        public bool WhiteCalibration { get; set; }

        public bool UserCalibration { get; set; }

        public bool MeasureReflectance { get; set; }

        public bool MeasureTransmittance { get; set; }

        public bool RemoteMeasurement { get; set; }

        public bool MeasurementCondition { get; set; }

        public bool ReadTarget { get; set; }

        public bool WriteTarget { get; set; }

        public bool ReadSample { get; set; }

        public bool DeleteSample { get; set; }

        public bool PeriodicalCalibrationSetting { get; set; }

        public bool CanOperateInTriggerMode { get; set; }

        public bool SetUserCalibrationID { get; set; }

        public bool TriggerModeOption { get; set; }
    }
}
