// Stand-in for the vendor framework's interface (DradeVio.Hathor.Libs.Sensor.ICalibrationDateTable).
namespace DradeVio.Hathor.Libs.Sensor
{
    public interface ICalibrationDateTable
    {
    }
}
