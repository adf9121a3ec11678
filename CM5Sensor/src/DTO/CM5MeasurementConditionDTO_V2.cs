/*
 * Second layout of the CM-5 measurement condition: the V1 fields plus IsGetTransmittanceIndex,
 * with Version fixed at 2. CM5MeasurementConditionDTOSubBinder binds the unversioned
 * CM5MeasurementConditionDTO name, and every other name starting with it except _V1, to this
 * class.
 */
using System;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    [JsonObject("CM5MeasurementCondition")]
    public class CM5MeasurementConditionDTO_V2 : ICM5MeasurementConditionDTO
    {
        /// <summary>
        /// Defaults match V1 and add false for IsGetTransmittanceIndex, so JSON written by V1,
        /// which lacks that property, reads with it false.
        /// </summary>
        public CM5MeasurementConditionDTO_V2() : this(CM5Const.CM5MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasurementAreaEnum.LAV, CM5Const.CM5SpecularComponentEnum.SCI, 1, false)
        {
        }
        public CM5MeasurementConditionDTO_V2(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverageTimes, bool isGetTransmittanceIndex)
        {
            MeasCondMode = measCondMode;
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondAutoAverageTimes = measCondAutoAverageTimes;
            IsGetTransmittanceIndex = isGetTransmittanceIndex;
            // When an instance is deserialised, the stored SensorId replaces this localised CM-5
            // name.
            SensorId = TheGlobalization.Default.T(Libs.Infrastructure.IDs.IDS_SENSORS_PLUGIN_CM5_INSTRUMENTNAME);
            Version = 2;
        }

        /// <summary>
        /// StringEnumConverter writes enum member names, so saved conditions depend on the CM5Const
        /// member names staying as they are.
        /// </summary>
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

        [JsonProperty("IsGetTransmittanceIndex")]
        public bool IsGetTransmittanceIndex { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }
 
        [JsonIgnore]
        public int Version { get; }
    }
}
