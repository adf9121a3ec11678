// Stand-in for the vendor framework's warning state (DradeVio.Hathor.Libs.Sensor.SensorWarning).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorWarning
    {
        NON,
        NORMAL,
        NotOccured,
        Occuring,
        Occured,
    }
}
