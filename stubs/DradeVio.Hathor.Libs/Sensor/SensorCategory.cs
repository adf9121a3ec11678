// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorCategory).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorCategory
    {
        SensorCategory_d8,
    }
}
