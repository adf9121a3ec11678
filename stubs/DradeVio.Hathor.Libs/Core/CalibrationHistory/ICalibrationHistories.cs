// Stand-in for the vendor framework's calibration record list (DradeVio.Hathor.Libs.Core.CalibrationHistory.ICalibrationHistories).
using System;

namespace DradeVio.Hathor.Libs.Core.CalibrationHistory
{
    public interface ICalibrationHistories
    {
        /// <summary>The date of the latest calibration recorded for the condition, or null when there is none.</summary>
        DateTimeOffset? GetCaibrationDate(int measuredType, int measurementArea, int specularComponent, int calibrationType);
    }
}
