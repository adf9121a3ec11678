// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Sensor.SensorCustomIndexEnum).
namespace DradeVio.Hathor.Libs.Sensor
{
    public enum SensorCustomIndexEnum
    {
        BLUE_REFLECTANCE_WB_E313_73,
        HUNTER_WI,
        ISO_BRIGHTNESS,
        NONE,
        WHITENESS_E313_73,
        WHITENESS_E313_96,
        YELLOWNESS_D1925,
        YELLOWNESS_E313_73,
        YELLOWNESS_E313_96,
    }
}
