/*
 * Holds one CM-5 measurement condition (mode, area, specular component and auto-average count) as
 * a Newtonsoft.Json object, with Version fixed at 1. CM5MeasurementConditionDTOSubBinder maps only
 * the exact type name CM5MeasurementConditionDTO_V1 to this class.
 */
using System;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    [JsonObject("CM5MeasurementCondition")]
    public class CM5MeasurementConditionDTO_V1 : ICM5MeasurementConditionDTO
    {
        /// <summary>
        /// Json.NET uses this parameterless constructor, which chains to the full one with
        /// REFLECTANCE, LAV, SCI and one average. Properties missing from the JSON keep these
        /// values.
        /// </summary>
        public CM5MeasurementConditionDTO_V1() : this(CM5Const.CM5MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasurementAreaEnum.LAV, CM5Const.CM5SpecularComponentEnum.SCI, 1)
        {
        }
        public CM5MeasurementConditionDTO_V1(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverageTimes)
        {
            MeasCondMode = measCondMode;
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondAutoAverageTimes = measCondAutoAverageTimes;
            // Filled from the localised CM-5 instrument name, but because SensorId is serialised,
            // deserialising overwrites it with the stored text.
            SensorId = TheGlobalization.Default.T(Libs.Infrastructure.IDs.IDS_SENSORS_PLUGIN_CM5_INSTRUMENTNAME);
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

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }
 
        /// <summary>
        /// Get-only and ignored by JSON, so Version always comes from the constructor.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
