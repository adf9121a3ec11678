// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorColorDifferenceEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorColorDifferenceEnum
    {
        CMC,
        DE1976,
        DE1994,
        DE2000,
        HUNTER_LAB,
        Undefined,
    }
}
