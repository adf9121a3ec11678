// Stand-in for the vendor framework's value set of SensorUserCalibrationMode (DradeVio.Hathor.Libs.Core.Property.SensorUserCalibrationModeEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum SensorUserCalibrationModeEnum
    {
        False,
        True,
    }
}
