/*
 * Holds a serializable snapshot of an instrument's settings for export. SetExportData fills it
 * from the connected instrument's identity and its CM700dInstSettingsData, and the data contract
 * members carry the values out. Both dictionaries are flattened into key-value lists through
 * ImportExportKeyValueList, and the bool option is stored as a byte.
 * ConvertImportDataToInstSettingData_700d_Ver1 reads the same settings members back.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using System.Xml.Serialization;
using DradeVio.Hathor.Libs.Core;

namespace Control
{
    [DataContract]
    public class CM700dInstSettingsExportData
    {
        /// <summary>
        /// Leaves AppVersion and every other member at its default value.
        /// </summary>
        public CM700dInstSettingsExportData()
        {
        }

        /// <summary>
        /// AppVersion is set only here, because SetExportData does not assign it.
        /// </summary>
        public CM700dInstSettingsExportData(string appVersion)
        {
            this.AppVersion = appVersion;
        }

        public void SetExportData(ConnectableInstInfo connectableInstInfo, CM700dInstSettingsData instSettingsData)
        {
            // Stamps the format version, which matches the "1" reported by
            // ConvertImportDataToInstSettingData_700d_Ver1.
            this.FileVersion = _fileVersion;

            this.FirmwareVersion = connectableInstInfo.Version;
            this.InstrumentName = connectableInstInfo.InstName;
            this.SerialNum = connectableInstInfo.SerialNum;

            this.Language = instSettingsData.Language;
            this.DateFormat = instSettingsData.DateFormat;
            this.LowPowerMin = instSettingsData.LowPowerMin;
            // Stored as 1 for true and 0 for false. The importer turns it back with
            // Convert.ToBoolean, where any nonzero byte reads as true.
            this.IsTargetDataOptionOn = System.Convert.ToByte(instSettingsData.IsTargetDataOptionOn);
            // Both dictionaries are written as key-value lists, and the importer rebuilds them
            // with ConvertListToDictionary.
            this.CM700dConditionDataDictionary = ImportExportKeyValueList.ConvertDictionaryToList<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>(instSettingsData.CM700dConditionDataDictionary);
            this.DefaultToleranceDataDictionary = ImportExportKeyValueList.ConvertDictionaryToList<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>(instSettingsData.DefaultToleranceDataDictionary);
        }

        static readonly string _fileVersion = "1";

        [DataMember]
        public string FileVersion { set; get; }

        [DataMember]
        public string AppVersion { set; get; }

        [DataMember]
        public string FirmwareVersion { set; get; }

        [DataMember]
        public int SerialNum { set; get; }

        [DataMember]
        public string InstrumentName { set; get; }

        [DataMember]
        public string Language { set; get; }
        [DataMember]
        public string DateFormat { set; get; }
        [DataMember]
        public int LowPowerMin { set; get; }
        [DataMember]
        public byte IsTargetDataOptionOn { set; get; }
        [DataMember]
        public List<ImportExportKeyValueList.KeyValue<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>> CM700dConditionDataDictionary { set; get; }
        [DataMember]
        public List<ImportExportKeyValueList.KeyValue<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>> DefaultToleranceDataDictionary { set; get; }
    }
}
