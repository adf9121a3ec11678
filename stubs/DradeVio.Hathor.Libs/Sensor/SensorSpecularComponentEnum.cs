// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorSpecularComponentEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorSpecularComponentEnum
    {
        NONE,
        SCE,
        SCI,
    }
}
