// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorColorSpaceEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorColorSpaceEnum
    {
        HUNTER_LAB,
        LAB,
        LCH,
        Undefined,
        XYZ,
        YXY,
    }
}
