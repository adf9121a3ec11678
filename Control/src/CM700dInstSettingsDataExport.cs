/*
 * Turns settings into an export object and writes that object to disk as XML. GetExportData
 * creates the export object for a 700d-series instrument and lets it copy the connection info and
 * settings into itself. ExportFile builds a serializer for the instrument name stored in that
 * object and writes the file. Both steps reject instruments outside the 700d series. The static
 * CreateXmlSerializer is also used by CM700dInstSettingsDataImport, so writing and reading go
 * through the same serializer type.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Control
{
    public class CM700dInstSettingsDataExport
    {
        #region Constructors
        public CM700dInstSettingsDataExport()
        {
        }
        #endregion

        #region Public

        /// <summary>
        /// Shared by export and import, and it only ever builds a serializer for
        /// CM700dInstSettingsExportData; any other instrument name throws NotSupportedException
        /// carrying the name.
        /// </summary>
        public static XmlSerializer CreateXmlSerializer(string instName)
        {
            XmlSerializer mySerializer = null;

            if (CM700dInstrumentHandler.Is700dSeries(instName))
            {
                mySerializer = new XmlSerializer(typeof(CM700dInstSettingsExportData));
            }
            else
            {
                throw new NotSupportedException("Unsupported instrument.InstrumentName:" + instName);
            }

            return mySerializer;
        }

        public void ExportFile(CM700dInstSettingsExportData instSettingsExportData, string filename)
        {
            try
            {
                XmlSerializer mySerializer = CreateXmlSerializer(instSettingsExportData.InstrumentName);

                // StreamWriter creates the file or overwrites an existing one, and the using block
                // closes it even when serialization throws.
                using (StreamWriter myWriter = new StreamWriter(filename))
                {
                    mySerializer.Serialize(myWriter, instSettingsExportData);
                }
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_SAVEFILE");
            }
        }

        public CM700dInstSettingsExportData GetExportData(string appVersion, ConnectableInstInfo connectableInstInfo, CM700dInstSettingsData instSettingsData)
        {
            // The instrument name comes from connectableInstInfo here, whereas ExportFile reads it
            // back from the export object itself.
            CM700dInstSettingsExportData instSettingsExportData = CreateInstSettingsExportData(connectableInstInfo.InstName, appVersion);

            instSettingsExportData.SetExportData(connectableInstInfo, instSettingsData);

            return instSettingsExportData;
        }
        #endregion

        #region Private

        private static CM700dInstSettingsExportData CreateInstSettingsExportData(string instName, string appVersion)
        {
            CM700dInstSettingsExportData returnInstSettingsExportData = null;

            if (CM700dInstrumentHandler.Is700dSeries(instName))
            {
                returnInstSettingsExportData = new CM700dInstSettingsExportData(appVersion);
            }
            else
            {
                // Uses a different message ID from CreateXmlSerializer, which throws
                // NotSupportedException for the same condition.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            return returnInstSettingsExportData;
        }
        #endregion
    }
}
