// Stand-in for the vendor framework's character set of instrument strings (DradeVio.Hathor.Libs.Sensor.SerialCommand).
namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    public enum SensorStringCharSet
    {
        ASCII,
    }
}
