/*
 * Captures the connected instrument's identity, the application version and the current wireless
 * settings into this object's public properties, then writes the whole object to disk as XML with
 * XmlSerializer. GetExportData must run before ExportFile, or the written file carries empty
 * values. The file version written here is the value the import side checks before it accepts a
 * file.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Dradevio;

namespace Control
{
    public class WirelessSettingsDataExport
    {
        #region Variable

        /// <summary>
        /// Copied into FileVersion on every GetExportData call; the importer refuses any file whose
        /// FileVersion differs from its own value, so the two must change together.
        /// </summary>
        private readonly string _fileVersion = "1";

        #endregion

        #region Constructor

        public WirelessSettingsDataExport()
        {
        }

        #endregion

        #region Method

        /// <summary>Data of the wireless settings file export acquisition.</summary>
        /// <param name="connectedInstInfo">Instrument Information</param>
        /// <param name="appVersion">application version</param>
        /// <param name="settingsData">wireless settings data</param>
        public void GetExportData(ConnectedInstInfo connectedInstInfo, string appVersion,
            WirelessSettingsData settingsData)
        {
            this.FileVersion = this._fileVersion;
            // connectedInstInfo and settingsData are dereferenced without checks, so both must be
            // non-null.
            this.InstrumentName = connectedInstInfo.InstName;
            this.SerialNum = connectedInstInfo.SerialNum;
            this.FirmwareVersion = connectedInstInfo.Version;
            this.AppVersion = appVersion;
            this.AdHocInfo = settingsData.AdHocInfo;
            this.InfrastructureInfo = settingsData.InfrastructureInfo;
            this.InstrumentInfo = settingsData.InstrumentInfo;
            this.PrinterInfo = settingsData.PrinterInfo;
            this.ScannerInfo = settingsData.ScannerInfo;
        }

        /// <summary>Export File.</summary>
        /// <param name="filename"> file path </param>
        public void ExportFile(string filename)
        {
            try
            {
                // The serializer writes the public read/write properties, under a root element
                // named after this type; the importer deserializes against the same type.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(WirelessSettingsDataExport));
                // StreamWriter creates or overwrites the file at filename, and the using block
                // flushes and closes it before the method returns.
                using (StreamWriter streamWriter = new StreamWriter(filename))
                {
                    xmlSerializer.Serialize(streamWriter, this);
                }
            }
            catch (Exception)
            {
                // A bad path, denied access or a serialization error all reach the caller only as
                // this message ID; the inner exception is not kept.
                throw new Exception("ID_ERROR_SAVEFILE");
            }
        }

        [DataMember]
        public string FileVersion { get; set; }

        [DataMember]
        public string InstrumentName { get; set; }

        [DataMember]
        public int SerialNum { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string AppVersion { get; set; }

        [DataMember]
        public AdHocInfo AdHocInfo { get; set; }

        [DataMember]
        public System.Collections.Generic.List<InfrastructureInfo> InfrastructureInfo { get; set; }

        [DataMember]
        public BluetoothInfo InstrumentInfo { get; set; }

        [DataMember]
        public BluetoothInfo PrinterInfo { get; set; }

        [DataMember]
        public BluetoothInfo ScannerInfo { get; set; }

        #endregion
    }
}
