/*
 * Second layout of the CR-5 measurement condition: the V1 fields plus IsGetTransmittanceIndex,
 * with Version fixed at 2. CR5MeasurementConditionDTOSubBinder binds the unversioned name, and any
 * other name starting with CR5MeasurementConditionDTO except _V1, to this class.
 */
using System;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO
{
    [JsonObject("CR5MeasurementCondition")]
    public class CR5MeasurementConditionDTO_V2 : ICR5MeasurementConditionDTO
    {
        /// <summary>
        /// Defaults equal CR5 V1 plus false for IsGetTransmittanceIndex, which V1 JSON leaves
        /// untouched.
        /// </summary>
        public CR5MeasurementConditionDTO_V2() : this(CM5Const.CM5MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasurementAreaEnum.LAV, CM5Const.CM5SpecularComponentEnum.SCE, 1, ObserverEnum.ANGLE10, IlluminantEnum.D65, false)
        {
        }
        public CR5MeasurementConditionDTO_V2(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverageTimes, ObserverEnum observer, IlluminantEnum illuminant, bool isGetTransmittanceIndex)
        {
            MeasCondMode = measCondMode;
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondAutoAverageTimes = measCondAutoAverageTimes;
            Observer = observer;
            Illuminant = illuminant;
            IsGetTransmittanceIndex = isGetTransmittanceIndex;
            // Set from the CR-5 instrument name after the other fields; deserialisation replaces
            // it with the stored SensorId.
            SensorId = TheGlobalization.Default.T(Libs.Infrastructure.IDs.IDS_SENSORS_PLUGIN_CR5_INSTRUMENTNAME);
            Version = 2;
        }

        [JsonProperty("MeasCondMode")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CM5Const.CM5MeasCondModeEnum MeasCondMode { get; set; }

        /// <summary>
        /// Declared second here, but after MeasCondAutoAverageTimes in the CM-5 V2 class. Json.NET
        /// writes properties in declaration order by default and reads them by name, so the order
        /// changes only the written text.
        /// </summary>
        [JsonProperty("IsGetTransmittanceIndex")]
        public bool IsGetTransmittanceIndex { get; set; }

        [JsonProperty("MeasurementArea")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        [JsonProperty("SpecularComponent")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; set; }

        [JsonProperty("MeasCondAutoAverageTimes")]
        public int MeasCondAutoAverageTimes { get; set; }

        [JsonProperty("Observer")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ObserverEnum Observer { get; set; }

        [JsonProperty("Illuminant")]
        [JsonConverter(typeof(StringEnumConverter))]
        public IlluminantEnum Illuminant { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }
 
        /// <summary>
        /// JsonIgnore and the missing setter keep Version at the constructor's 2.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
