// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorCalibrationStatus).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorCalibrationStatus
    {
        All_Calibration_Before,
        DarkCalibratied,
        FactoryCal,
        Measure,
        NON,
        NotCalibrated,
        Unknown,
        UserCalibratied,
        WhiteCalibratied,
        DarkCalibrationSucceeded,
        MeasurementPossible,
        WhiteCalibrationRequired,
        White_Calibration_Before,
    }
}
