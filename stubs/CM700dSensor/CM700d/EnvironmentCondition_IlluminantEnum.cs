// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_IlluminantEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// The handler lists its choices under long names; the four it names that the resource tables
    /// do not know (D55, D75, ClearA, ClearC) stand for the four they know that it does not name.
    /// </summary>
    public enum EnvironmentCondition_IlluminantEnum
    {
        _A = 0,
        _C = 1,
        _D50 = 2,
        _D65 = 3,
        _F2 = 4,
        _F6 = 5,
        _F7 = 6,
        _F8 = 7,
        _F10 = 8,
        _F11 = 9,
        _F12 = 10,
        _NONE = 11,
        EnvironmentCondition_IlluminantEnumA = _A,
        EnvironmentCondition_IlluminantEnumC = _C,
        EnvironmentCondition_IlluminantEnumD50 = _D50,
        EnvironmentCondition_IlluminantEnumD55 = _F6,
        EnvironmentCondition_IlluminantEnumD65 = _D65,
        EnvironmentCondition_IlluminantEnumD75 = _F8,
        EnvironmentCondition_IlluminantEnumF2 = _F2,
        EnvironmentCondition_IlluminantEnumF7 = _F7,
        EnvironmentCondition_IlluminantEnumF11 = _F11,
        EnvironmentCondition_IlluminantEnumClearA = _F10,
        EnvironmentCondition_IlluminantEnumClearC = _F12,
        EnvironmentCondition_IlluminantEnumNone = _NONE,
    }
}
