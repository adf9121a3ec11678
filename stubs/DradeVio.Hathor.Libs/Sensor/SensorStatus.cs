// Stand-in for the vendor framework's instrument state (DradeVio.Hathor.Libs.Sensor.SensorStatus).
using System;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.CalibrationHistory;

namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>What the driver last learnt of the instrument: link, calibration, modes.</summary>
    public class SensorStatus : ISensorStatus
    {
        public bool CanCommunicate { get; set; }

        public bool CanMeasure { get; set; }

        public bool EmitLightStatus { get; set; }

        public bool IsRemoteTriggerMode { get; set; }

        public bool IsUserCalibrationMode { get; set; }

        public SensorCalibrationStatus CalibrationStatus { get; set; }

        public DateTimeOffset? LastDarkCalibration { get; set; }

        public DateTimeOffset? LastWhiteCalibration { get; set; }

        public DateTimeOffset? LastUserCalibration { get; set; }

        public DateTime LastAnnualCalibrationDate { get; set; }

        public DateTime? NextAnnualCalibrationDate { get; set; }

        public int MaximumTargetCount { get; set; }

        public WhiteCalibrationPlateId WhiteCalibrationPlateID { get; set; }

        public UserCalibrationPlateId UserCalibrationPlateID { get; set; }

        public ICalibrationHistories CalibrationHistories { get; set; } = new CalibrationHistories();
    }
}
