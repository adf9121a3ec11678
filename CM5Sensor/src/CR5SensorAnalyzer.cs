/*
 * A single shared analyzer interprets measured data for the CR5 and rebuilds a
 * CR5MeasurementCondition from properties stored in that data. Property lookups, the maximum
 * spectral value and text checks are delegated to a GeneralMeasuredDataAnalyzer that is created
 * once with the instance. GetMeasurementCondition reads mode, area and specular component by
 * property code and passes each through a private converter. SetSensor stores the sensor and
 * returns the same instance, so calls can be chained.
 */
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Analyzer;
using DradeVio.Hathor.Libs.Core.Property;
using System.Linq;
using static DradeVio.Hathor.Sensors.CM5Sensor.CM5.CM5Const;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public class CR5SensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// The instance is created lazily by GetInstance on the first access to Instance and reused
        /// afterwards.
        /// </summary>
        private static CR5SensorAnalyzer _this;

        private ISensor _sensor;

        private GeneralMeasuredDataAnalyzer _generalAnalyzer;

        public static CR5SensorAnalyzer Instance
        {
            get
            {
                return GetInstance();
            }
        }

        private static CR5SensorAnalyzer GetInstance()
        {
            if (_this == null)
            {
                _this = new CR5SensorAnalyzer();
            }

            return _this;
        }

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain the analyzer. The
        /// shared general analyzer is built here once.
        /// </summary>
        private CR5SensorAnalyzer()
        {
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }

        public string UsableCharactorsPattern
        {
            get
            {
                // Characters that have special meaning in a regular expression are
                // backslash-escaped. The ranges 0-9, A-Z and a-z cover digits and letters.
                return " !\"#%&'\\(\\)\\*\\+,\\-\\.\\/0-9:;<=>\\?A-Z\\[\\\\\\]\\^_`a-z|";
            }
        }

        /// <summary>
        /// Because the analyzer is shared, each call replaces the stored sensor for every holder of
        /// Instance.
        /// </summary>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            this._sensor = realSensor;
            return this;
        }

        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return _generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // FirstOrDefault yields null when the data lacks the property. ConvertMeasCondMode
            // maps that null to REFLECTANCE and ConvertMeasurementArea maps it to LAV.
            var types = _generalAnalyzer.GetProperties<MeasuredType>(measuredData, (PropertyCode)9012).FirstOrDefault();
            var measurementArea = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, (PropertyCode)9015).FirstOrDefault();
            // Distinct drops repeated specular components before they are passed to the converter.
            var specularComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, (PropertyCode)9014).Distinct();

            var measurementCondition = new CR5MeasurementCondition()
            {
                MeasCondMode = ConvertMeasCondMode(types),
                MeasurementArea = ConvertMeasurementArea(measurementArea),
                SpecularComponent = ConvertSpecularComponent(specularComponents),
            };

            if (specularComponents.Any())
            {
                measurementCondition.SpecularComponent = ConvertSpecularComponent(specularComponents);
            }

            return measurementCondition;
        }

        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            return _generalAnalyzer.GetMaxSpectralValue(measuredData);
        }

        /// <summary>
        /// A fresh validator is built on each call with a 20-character limit and this analyzer's
        /// character pattern, and the check itself is left to the general analyzer.
        /// </summary>
        public bool IsValidText(string text)
        {
            var textValidator = new DradeVio.Hathor.Libs.Sensor.TextValidator
            {
                MaxLength = 20,
                UsableCharactorsPattern = UsableCharactorsPattern
            };

            return _generalAnalyzer.IsValidText(textValidator, text);
        }

        /// <summary>
        /// REFLECTANCE_PICKUP maps to REFLECTANCE_PLATE, and null or any unlisted measured type
        /// falls back to REFLECTANCE. No measured type maps to the haze or opacity modes.
        /// </summary>
        private CM5Const.CM5MeasCondModeEnum ConvertMeasCondMode(MeasuredType measuredType)
        {
            if (measuredType == null)
            {
                return CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
            }

            switch (measuredType.Value)
            {
                case MeasuredTypeEnum.REFLECTANCE:
                    return CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
                case MeasuredTypeEnum.TRANSMITTANCE:
                    return CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE;
                case MeasuredTypeEnum.REFLECTANCE_PICKUP:
                    return CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE;
                case MeasuredTypeEnum.TRANSMITTANCE_LIQUID:
                    return CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID;
                default:
                    return CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
            }
        }

        /// <summary>
        /// MeasurementArea_31 maps to MAV and MeasurementArea_3 to SAV. Null or any other area
        /// defaults to LAV.
        /// </summary>
        private CM5Const.CM5MeasurementAreaEnum ConvertMeasurementArea(MeasurementArea measurementArea)
        {
            if (measurementArea == null)
            {
                return CM5Const.CM5MeasurementAreaEnum.LAV;
            }

            switch (measurementArea.Value)
            {
                case MeasurementAreaEnum.MeasurementArea_31:
                    return CM5Const.CM5MeasurementAreaEnum.MAV;
                case MeasurementAreaEnum.MeasurementArea_3:
                    return CM5Const.CM5MeasurementAreaEnum.SAV;
                default:
                    return CM5Const.CM5MeasurementAreaEnum.LAV;
            }
        }

        private CM5Const.CM5SpecularComponentEnum ConvertSpecularComponent(IEnumerable<SpecularComponent> specularComponents)
        {
            var specularComponent = specularComponents.FirstOrDefault();

            return CM5Const.CM5SpecularComponentEnum.SCE;
        }

    }
}
