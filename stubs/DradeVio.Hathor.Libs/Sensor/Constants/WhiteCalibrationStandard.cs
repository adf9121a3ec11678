// Stand-in for the vendor framework's white plate standard (DradeVio.Hathor.Libs.Sensor.Constants.WhiteCalibrationStandard).
namespace DradeVio.Hathor.Libs.Sensor.Constants
{
    public enum WhiteCalibrationStandard
    {
        Master,
        Slave,
    }
}
