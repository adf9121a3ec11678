// Stand-in for the vendor framework's calibration state (DradeVio.Hathor.Libs.Sensor.SensorCalibrationStatus).
namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>How far an instrument is calibrated; a fresh value (0) is Unknown.</summary>
    public enum SensorCalibrationStatus
    {
        Unknown,
        NotCalibrated,
        DarkCalibratied,
        WhiteCalibratied,
        UserCalibratied,
        All_Calibration_Before,
        White_Calibration_Before,
        DarkCalibrationSucceeded,
        WhiteCalibrationRequired,
        MeasurementPossible,
        FactoryCal,
        Measure,
        NON,
    }
}
