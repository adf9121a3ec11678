// Stand-in for the CM-700d driver's enum DradeVio.Hathor.Sensors.CM700dSensor.CM700d.EnvironmentCondition_DispCondColorIndexEnum.
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public enum EnvironmentCondition_DispCondColorIndexEnum
    {
        NONE = 0,
        WI_E313_73 = 1,
        WI_E313_96 = 2,
        YI_E313_73 = 3,
        YI_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6,
        EnvironmentCondition_DispCondColorIndexEnumNoColorIndex = NONE,
        EnvironmentCondition_DispCondColorIndexEnumWhiteness = WI_E313_73,
        EnvironmentCondition_DispCondColorIndexEnumTintIsD = WI_E313_96,
        EnvironmentCondition_DispCondColorIndexEnumYellowness = YI_E313_73,
        EnvironmentCondition_DispCondColorIndexEnumTintIsE = YI_D1925,
        EnvironmentCondition_DispCondColorIndexEnumTintAis = ISO_BRIGHTNESS,
        EnvironmentCondition_DispCondColorIndexEnumTintTis = ANGLE8_GLOSS,
    }
}
