// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.DefaultToleranceDefaultAreaEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum DefaultToleranceDefaultAreaEnum
    {
        Default1 = 1,
        Default2 = 2,
        Default3 = 3,
        Default4 = 4,
        Default5 = 5,
        Default6 = 6,
        Default7 = 7,
        Default8 = 8,
    }
}
