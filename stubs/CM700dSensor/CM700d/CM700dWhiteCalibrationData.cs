// Stand-in for the CM-700d driver's white calibration record (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dWhiteCalibrationData).
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>Reflectance of the white calibration plate, one value per wavelength step.</summary>
    public class CM700dWhiteCalibrationData
    {
        public CM700dWhiteCalibrationData(double[] calData)
        {
            CalData = calData;
        }

        public double[] CalData { get; }
    }
}
