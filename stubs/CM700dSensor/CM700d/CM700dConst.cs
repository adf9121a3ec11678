// Stand-in for the CM-700d driver's constants (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dConst).
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Setting values of the CM-700d series. The project names several members in two spellings
    /// (short in CM700dIDResourceConverterAdapter, long in CM700dInstrumentHandler); both are
    /// given here with the same value.
    /// </summary>
    public static class CM700dConst
    {
        public enum CM700dDateFormatEnum
        {
            YMD = 0,
            MDY = 1,
            CM700dDateFormatEnumMonYD = YMD,
            CM700dDateFormatEnumMDY = MDY,
        }

        public enum CM700dLanguageEnum
        {
            US = 0,
            JP = 1,
            DE = 2,
            FR = 3,
            ES = 4,
            IT = 5,
            CH = 6,
            CM700dLanguageEnumEnglish = US,
            CM700dLanguageEnumJapanese = JP,
            CM700dLanguageEnumGerman = DE,
            CM700dLanguageEnumFrench = FR,
            CM700dLanguageEnumSpanish = ES,
            CM700dLanguageEnumItalian = IT,
            CM700dLanguageEnumChinese = CH,
        }

        public enum CM700dOnOffAttributeEnum
        {
            Off = 0,
            On = 1,
        }

        /// <summary>Same values as DefaultToleranceMeasCondModeEnum.</summary>
        public enum CM700dMeasCondModeEnum
        {
            CM700dMeasCondModeEnumSciSpin = 0,
            CM700dMeasCondModeEnumSce = 1,
        }

        /// <summary>The 8 mm area is MAV to the settings tables and LAV to the calibration calls.</summary>
        public enum CM700dMeasurementAreaEnum
        {
            MAV = 0,
            SAV = 1,
            CM700dMeasurementAreaEnumMAV = MAV,
            CM700dMeasurementAreaEnumLAV = MAV,
            CM700dMeasurementAreaEnumSAV = SAV,
        }

        public enum CM700dMeasurementModeEnum
        {
            UNDEFINED = 0,
            SCI = 1,
            SCE = 2,
            SCIE = 3,
            SCI_SCE = SCIE,
        }
    }
}
