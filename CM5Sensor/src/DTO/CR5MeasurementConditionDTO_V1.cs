/*
 * Holds one CR-5 measurement condition, with the CM-5 fields plus observer and illuminant, and
 * Version fixed at 1. CR5MeasurementConditionDTOSubBinder maps only the exact name
 * CR5MeasurementConditionDTO_V1 to this class.
 */
using System;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    [JsonObject("CR5MeasurementCondition")]
    public class CR5MeasurementConditionDTO_V1 : ICR5MeasurementConditionDTO
    {
        /// <summary>
        /// Unlike the CM-5 defaults, this one uses SCE and adds ANGLE10 and D65, with one average.
        /// Json.NET starts from these values when fields are absent.
        /// </summary>
        public CR5MeasurementConditionDTO_V1() : this(CM5Const.CM5MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasurementAreaEnum.LAV, CM5Const.CM5SpecularComponentEnum.SCE, 1, ObserverEnum.ANGLE10, IlluminantEnum.D65)
        {
        }
        public CR5MeasurementConditionDTO_V1(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverageTimes, ObserverEnum observer, IlluminantEnum illuminant)
        {
            MeasCondMode = measCondMode;
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondAutoAverageTimes = measCondAutoAverageTimes;
            Observer = observer;
            Illuminant = illuminant;
            // SensorId comes from the CR-5 instrument name id rather than the CM-5 one, and a
            // deserialised value overwrites it.
            SensorId = TheGlobalization.Default.T(Libs.Infrastructure.IDs.IDS_SENSORS_PLUGIN_CR5_INSTRUMENTNAME);
            Version = 1;
        }

        [JsonProperty("MeasCondMode")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CM5Const.CM5MeasCondModeEnum MeasCondMode { get; set; }

        [JsonProperty("MeasurementArea")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        [JsonProperty("SpecularComponent")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; set; }

        [JsonProperty("MeasCondAutoAverageTimes")]
        public int MeasCondAutoAverageTimes { get; set; }

        /// <summary>
        /// Observer and Illuminant are stored by member name through StringEnumConverter, like the
        /// CM5Const enums.
        /// </summary>
        [JsonProperty("Observer")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ObserverEnum Observer { get; set; }

        [JsonProperty("Illuminant")]
        [JsonConverter(typeof(StringEnumConverter))]
        public IlluminantEnum Illuminant { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }
 
        /// <summary>
        /// Not serialised and has no setter, so Version stays 1.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
