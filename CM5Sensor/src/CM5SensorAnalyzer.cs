/*
 * Provides a single shared analyzer for CM5 measured data, passing property lookups, the maximum
 * spectral value and text checks to a GeneralMeasuredDataAnalyzer. GetMeasurementCondition reads
 * the type, area and specular properties back out of a MeasuredData and maps them onto CM5 enums.
 * This reverses the conversions done when the data was built, with fixed fallbacks when a property
 * is absent or unknown. Text checks allow at most 20 characters, all drawn from the listed
 * pattern.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Analyzer;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public class CM5SensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// Created on first access through Instance and reused afterwards; the private constructor
        /// keeps other code from making more.
        /// </summary>
        static private CM5SensorAnalyzer _this;
        private ISensor _sensor;

        //SensorAnalyzerBaseは他で使う予定なので、
        //SensorAnalyzerBaseを使っているのに、生成するのが面倒なので、内部的にSensorAnalyzerBaseを使用しない
        private GeneralMeasuredDataAnalyzer _generalAnalyzer;

        public static CM5SensorAnalyzer Instance
        {
            get
            {
                return GetInstance();
            }
        }

        private static CM5SensorAnalyzer GetInstance()
        {
            if (_this == null)
            {
                _this = new CM5SensorAnalyzer();
            }
            return _this;
        }

        private CM5SensorAnalyzer()
        {
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }
        public string UsableCharactorsPattern => @" !""#%&'\(\)\*\+,\-\.\/0-9:;<=>\?A-Z\[\\\]\^_`a-z|";
        /// <summary>
        /// Stores the sensor and returns the same instance, so the call can be chained onto
        /// Instance.
        /// </summary>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            _sensor = realSensor;
            return this;
        }
        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return _generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // Only the first type and area properties are used; if none is present, FirstOrDefault
            // yields null, which the converters turn into REFLECTANCE and LAV.
            var type = _generalAnalyzer.GetProperties<MeasuredType>(measuredData, PropertyCode.Measured_Type).FirstOrDefault();
            var area = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.Measured_Area).FirstOrDefault();
            // Distinct collapses repeated values, since each entry of a measurement carries its
            // own specular property; for example SCI, SCE, SCI becomes SCI, SCE.
            var specCompos = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.Measured_Specular).Distinct();
            var condition = new CM5MeasurementCondition
            {
                MeasCondMode = ConvertMeasCondMode(type),
                MeasurementArea = ConvertMeasurementArea(area),
            };
            // When no entry has a specular property, SpecularComponent on the condition is left as
            // CM5MeasurementCondition initialises it.
            if (specCompos.Any())
            {
                condition.SpecularComponent = ConvertSpecularComponent(specCompos);
            }
            return condition;
        }

        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            return _generalAnalyzer.GetMaxSpectralValue(measuredData);
        }

        public bool IsValidText(string text)
        {
            // A new validator is built on each call, with a 20 character limit and the pattern
            // above as the set of allowed characters.
            var validator = new TextValidator
            {
                MaxLength = 20,
                UsableCharactorsPattern = UsableCharactorsPattern
            };
            return _generalAnalyzer.IsValidText(validator, text);
        }

        private CM5Const.CM5MeasCondModeEnum ConvertMeasCondMode(MeasuredType measuredType)
        {
            if (measuredType == null)
            {
                return CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
            }

            switch (measuredType.Value)
            {
                case MeasuredTypeEnum.Reflectance:
                    return CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
                case MeasuredTypeEnum.Transmittance:
                    return CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE;
                case MeasuredTypeEnum.PetriDish:
                    return CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE;
                case MeasuredTypeEnum.Liquid:
                    return CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID;
                default:
                    return CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
            }
        }

        private CM5Const.CM5MeasurementAreaEnum ConvertMeasurementArea(MeasurementArea measurementArea)
        {
            if (measurementArea == null)
            {
                return CM5Const.CM5MeasurementAreaEnum.LAV;
            }

            // Only MAV_8mm and SAV_3mm map to their own CM5 areas; LAV_30mm and every other area
            // map to LAV, whereas the builder falls back to SAV for unknown CM5 areas.
            switch (measurementArea.Value)
            {
                case MeasurementAreaEnum.MAV_8mm:
                    return CM5Const.CM5MeasurementAreaEnum.MAV;
                case MeasurementAreaEnum.SAV_3mm:
                    return CM5Const.CM5MeasurementAreaEnum.SAV;
                default:
                    return CM5Const.CM5MeasurementAreaEnum.LAV;
            }
        }

        private CM5Const.CM5SpecularComponentEnum ConvertSpecularComponent(IEnumerable<SpecularComponent> specularComponents)
        {
            // Only the first distinct value decides, so data holding both SCI and SCE is reported
            // as whichever came first; SCI is also the fallback.
            if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
            {
                return CM5Const.CM5SpecularComponentEnum.SCI;
            }
            else if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
            {
                return CM5Const.CM5SpecularComponentEnum.SCE;
            }
            return CM5Const.CM5SpecularComponentEnum.SCI;
        }
    }
}
