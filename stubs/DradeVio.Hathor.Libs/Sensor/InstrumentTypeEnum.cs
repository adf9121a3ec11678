// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.InstrumentTypeEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum InstrumentTypeEnum
    {
        HARDWARE,
    }
}
