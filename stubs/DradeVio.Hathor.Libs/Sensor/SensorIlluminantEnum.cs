// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorIlluminantEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorIlluminantEnum
    {
        A,
        C,
        D50,
        D65,
        F10,
        F11,
        F12,
        F2,
        F6,
        F7,
        F8,
        ID50,
        ID65,
        Undefined,
    }
}
