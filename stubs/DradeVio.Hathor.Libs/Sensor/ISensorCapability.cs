// Stand-in for the vendor framework's instrument capabilities (DradeVio.Hathor.Libs.Sensor.ISensorCapability).
namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ISensorCapability
    {
        bool DarkCalibration { get; }

        bool WhiteCalibration { get; }

        bool UserCalibration { get; }

        bool MeasureReflectance { get; }

        bool MeasureTransmittance { get; }

        bool RemoteMeasurement { get; }

        bool MeasurementCondition { get; }

        bool ReadTarget { get; }

        bool WriteTarget { get; }

        bool ReadSample { get; }

        bool DeleteSample { get; }

        bool PeriodicalCalibrationSetting { get; }

        bool CanOperateInTriggerMode { get; }

        bool SetUserCalibrationID { get; }
    }
}
