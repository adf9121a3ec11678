/*
 * Reads a wireless settings file written by WirelessSettingsDataExport back into a
 * WirelessSettingsData, and compares two settings sets to mark which values differ. Import checks
 * the extension, parses the XML into an XmlDocument, deserializes it and refuses a mismatched file
 * version, turning every failure into a message ID. The comparison walks each settings group and,
 * by reflection, sets the flag named "IsModified" plus the property name on the primary's Modifies
 * object whenever the primary and secondary values differ.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using DradeVio.Hathor.Libs.Infrastructure;
using Dradevio;

namespace Control
{
    public class WirelessSettingsDataImport
    {
        #region Variable

        /// <summary>
        /// Must equal the version the exporter writes; a file whose FileVersion is different or
        /// absent (null) is refused.
        /// </summary>
        private readonly string _fileVersion = "1";

        #endregion

        #region Constructor

        public WirelessSettingsDataImport()
        {
        }

        #endregion

        #region Method

        /// <summary>Get the Import file.</summary>
        /// <param name="filename"> file path </param>
        public WirelessSettingsData GetImportSettingFileData(string filename)
        {
            WirelessSettingsDataExport wirelessSettingFileData;
            WirelessSettingsData wirelessSettingsData = new WirelessSettingsData();
            // This runs outside the try, so a wrong extension reaches the caller with its own
            // message ID rather than the generic read error.
            this.CheckFileExt(filename);
            try
            {
                // FileMode.Open throws FileNotFoundException when the file does not exist, which
                // the first catch turns into the not-found message.
                using (FileStream myFileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    wirelessSettingFileData =
                        WirelessSettingsDataImport.Deserialize(new XmlSerializer(typeof(WirelessSettingsDataExport)),
                            myFileStream);
                }

                // Thrown inside the try, so the general catch below replaces it with a new
                // exception carrying the same message ID.
                if (this._fileVersion != wirelessSettingFileData.FileVersion)
                {
                    throw new Exception("ID_ERROR_READSETTINGFILE"); //Use Common Error Message: Error Message ID
                }

                // Only the settings groups are carried over; the instrument name, serial number
                // and versions stored in the file are dropped, and Modifies starts with every flag
                // false.
                wirelessSettingsData.AdHocInfo = wirelessSettingFileData.AdHocInfo;
                wirelessSettingsData.InfrastructureInfo = wirelessSettingFileData.InfrastructureInfo;
                wirelessSettingsData.InstrumentInfo = wirelessSettingFileData.InstrumentInfo;
                wirelessSettingsData.PrinterInfo = wirelessSettingFileData.PrinterInfo;
                wirelessSettingsData.ScannerInfo = wirelessSettingFileData.ScannerInfo;
            }
            catch (FileNotFoundException)
            {
                throw new Exception("ID_ERROR_READ_NOTHING_FILE");
            }
            catch (Exception)
            {
                // Covers XML parse errors, deserialization errors and the version check; the
                // original exception is discarded.
                throw new Exception("ID_ERROR_READSETTINGFILE"); //Use Common Error Message: Error Message ID
            }

            return wirelessSettingsData;
        }

        // Deserialization of data
        private static WirelessSettingsDataExport Deserialize(XmlSerializer mySerializer,
            FileStream myFileStream)
        {
            // With XmlResolver set to null, external resources referenced by the file are not
            // resolved while loading; PreserveWhitespace keeps whitespace nodes as read.
            XmlDocument xmlDocument = new XmlDocument()
            {
                PreserveWhitespace = true,
                XmlResolver = null
            };
            xmlDocument.Load(myFileStream);
            // Deserializing from the document element starts the serializer at the root element
            // that ExportFile wrote.
            XmlNodeReader xmlNodeReader = new XmlNodeReader(xmlDocument.DocumentElement);
            return (WirelessSettingsDataExport)mySerializer.Deserialize(xmlNodeReader);
        }

        // File check
        private void CheckFileExt(string pFileName)
        {
            // ToLower makes the check case-insensitive, so "Settings.WCSF" passes while
            // "settings.xml" is refused.
            if (!(Path.GetExtension(pFileName).ToLower() == ".wcsf"))
            {
                throw new Exception(
                    "ID_WIRELESS_SETTINGS_ERROR_SELECT_FILE"); //Use Common Error Message: Error Message ID
            }
        }

        /// <summary>Extract the difference between the wireless set data.</summary>
        public void ExtractInstSettingsDataDifference(WirelessSettingsData primary, WirelessSettingsData secondary)
        {
            // Properties are found by reflection with Modifies excluded, so a settings property
            // added to WirelessSettingsData lands in the assertion branch until it gets its own
            // case here.
            foreach (PropertyInfo property in typeof(WirelessSettingsData).GetProperties(BindingFlags.Instance |
                BindingFlags.Public).Where<PropertyInfo>(x => x.Name != "Modifies"))
            {
                if (property.Name.Equals("AdHocInfo"))
                {
                    // Flags are written only to primary.Modifies; secondary is only read.
                    this.SetModified(primary.AdHocInfo, secondary.AdHocInfo, primary.Modifies.IsModifiedAdHocInfo);
                }
                else if (property.Name.Equals("InfrastructureInfo"))
                {
                    // Both lists are walked by the primary list's count; entries beyond the end of
                    // the secondary list get a flag entry but are not compared. Each call appends new
                    // flag entries, so calling twice for the same primary grows the flag list
                    // beyond the data list.
                    for (int index = 0; index < primary.InfrastructureInfo.Count; ++index)
                    {
                        primary.Modifies.IsModifiedInfrastructureInfo.Add(new IsModifiedInfrastructureInfo());
                        if (index < secondary.InfrastructureInfo.Count)
                        {
                            this.SetModified(primary.InfrastructureInfo[index], secondary.InfrastructureInfo[index],
                                primary.Modifies.IsModifiedInfrastructureInfo[index]);
                        }
                    }
                }
                else if (property.Name.Equals("InstrumentInfo"))
                {
                    this.SetModified(primary.InstrumentInfo, secondary.InstrumentInfo,
                        primary.Modifies.IsModifiedInstrumentInfo);
                }
                else if (property.Name.Equals("PrinterInfo"))
                {
                    this.SetModified(primary.PrinterInfo, secondary.PrinterInfo,
                        primary.Modifies.IsModifiedPrinterInfo);
                }
                else if (property.Name.Equals("ScannerInfo"))
                {
                    this.SetModified(primary.ScannerInfo, secondary.ScannerInfo,
                        primary.Modifies.IsModifiedScannerInfo);
                }
                else
                {
                    // Reached only for a public property that none of the branches above names.
                    HathorAssert.Assert2(false,
                        string.Format("Unchecked Type {0}", property.Name));
                }
            }
        }

        /// <summary>Setting whether a change has been made to each setting values.</summary>
        /// <param name="pData">primary data</param>
        /// <param name="sData">secondary data</param>
        /// <param name="modified">reference data</param>
        private void SetModified(object pData, object sData, object modified)
        {
            // Each public property of pData's runtime type is read from both objects, so sData
            // must have the same properties, and modified needs a matching "IsModified" property
            // for each one. Flags are only ever set to true here, never cleared, so a flag stays
            // set across repeated calls.
            foreach (PropertyInfo property in pData.GetType().GetProperties())
            {
                object obj1 = property.GetValue(pData);
                object obj2 = property.GetValue(sData);
                // ComIP values are compared element by element, and all other values through
                // IsSame. For example, a PassKey of "abc" against "abd" compares nonzero, so
                // IsModifiedPassKey becomes true.
                if (obj1 is ComIP && !this.IsSameComIP(obj1, obj2) || !(obj1 is ComIP) && !this.IsSame(obj1, obj2))
                {
                    modified.GetType().GetProperty("IsModified" + property.Name,
                        BindingFlags.Instance | BindingFlags.Public).SetValue(modified, true);
                }
            }
        }

        /// <summary>Comparing value.</summary>
        /// <returns>When the data in the array, the comparison results for all data</returns>
        private bool IsSame(object value1, object value2)
        {
            // Two nulls count as equal and a single null counts as different, both decided before
            // any CompareTo call.
            if (value1 == null && value2 == null)
            {
                return true;
            }

            if (value1 == null || value2 == null)
            {
                return false;
            }

            // Strings, numbers, bools and enums implement IComparable, so equality means CompareTo
            // returns 0; for example, 5 against 5 gives 0 and counts as the same.
            IComparable comparable = value1 as IComparable;
            if (comparable != null)
            {
                return comparable.CompareTo(value2) == 0;
            }

            // A value that is not IComparable triggers the assertion and is then reported as
            // unchanged.
            HathorAssert.Assert2(false, string.Format("[{0}]/[{1}]", value1, value2));
            return true;
        }

        /// <summary>Determining of IP addresses and arrays.</summary>
        /// <param name="value1">address 1</param>
        /// <param name="value2">address 2</param>
        /// <returns>Is the same or not</returns>
        private bool IsSameComIP(object value1, object value2)
        {
            if (value1 == null && value2 == null)
            {
                return true;
            }

            if (value1 == null || value2 == null)
            {
                return false;
            }

            ComIP comIp1 = (ComIP)value1;
            ComIP comIp2 = (ComIP)value2;
            // Elements are compared in order, up to the first value's count. For example,
            // 192,168,0,1 against 192,168,0,2 matches the first three elements and returns false
            // at index 3.
            for (int index = 0; index < comIp1.IpAddress.Count; ++index)
            {
                if (!this.IsSame(comIp1.IpAddress.ElementAt<int>(index),
                        comIp2.IpAddress.ElementAt<int>(index)))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
