// Stand-in for the vendor framework's instrument state (DradeVio.Hathor.Libs.Sensor.ISensorStatus).
using System;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.CalibrationHistory;

namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorStatus
    {
        bool CanCommunicate { get; set; }

        bool CanMeasure { get; }

        bool EmitLightStatus { get; }

        bool IsRemoteTriggerMode { get; }

        bool IsUserCalibrationMode { get; }

        SensorCalibrationStatus CalibrationStatus { get; }

        DateTimeOffset? LastDarkCalibration { get; }

        DateTimeOffset? LastWhiteCalibration { get; }

        DateTimeOffset? LastUserCalibration { get; }

        DateTime LastAnnualCalibrationDate { get; }

        DateTime? NextAnnualCalibrationDate { get; }

        int MaximumTargetCount { get; }

        WhiteCalibrationPlateId WhiteCalibrationPlateID { get; }

        UserCalibrationPlateId UserCalibrationPlateID { get; }

        ICalibrationHistories CalibrationHistories { get; }
    }
}
