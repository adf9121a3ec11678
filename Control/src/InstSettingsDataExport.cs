/*
 * Builds per-instrument settings export objects and writes them to XML files. GetExportData picks
 * a concrete export class from the connected instrument's name, fills it from the settings data
 * and returns it. ExportFile then picks an XmlSerializer from that object's InstrumentName and
 * writes the object out. Both choices depend on the same eight names held in two separate
 * switches, so a model added to one must also be added to the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Control {
	public class InstSettingsDataExport {
		public InstSettingsDataExport() {
		}

		/// <summary>
		/// Names must match exactly, including case; any other value, null included, reaches the
		/// default branch and throws NotSupportedException.
		/// </summary>
		public static XmlSerializer CreateXmlSerializer(string pInstName) {
			XmlSerializer retVal;

			switch(pInstName) {
				case "CM-26dG":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_26dG));
					break;
				case "CM-26d":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_26d));
					break;
				case "CM-25d":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_25d));
					break;
				case "CM-23d":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_23d));
					break;
				case "CM-25cG":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_25cG));
					break;
				case "CM-M6":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_M6));
					break;
				case "CM-17d":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_17d));
					break;
				case "CM-16d":
					retVal = new XmlSerializer(typeof(InstSettingsExportData_16d));
					break;
				default:
					throw new NotSupportedException("Unsupported instrument.InstrumentName:" + pInstName);
			}

			return retVal;
		}


		/// <summary>
		/// The serializer is chosen by InstrumentName, not by the object's runtime type, so the two
		/// must agree for Serialize to succeed. StreamWriter replaces any existing file, and the
		/// using block closes it even if serialization fails, which can leave a partly written file
		/// behind.
		/// </summary>
		public void ExportFile(IInstSettingsExportData instSettingsExportData, string filename) {
			// Any failure, whether an unsupported name or an I/O error, is replaced by a plain
			// Exception carrying only the resource key, and the original exception is discarded.
			try {
				// SerializerİÌì¬¶Ń

				XmlSerializer serializer = CreateXmlSerializer(instSettingsExportData.InstrumentName);

				// XML‚Éźo—Í‚·‚éStream¶¬
				using(StreamWriter sw = new StreamWriter(filename)) {
					// źŽ”s
					serializer.Serialize(sw, instSettingsExportData);
				}
			}
			catch(Exception) {
				// ID_ERROR_SAVEFILE	ID:20003	Unable to save the item.
				throw new Exception("ID_ERROR_SAVEFILE");
			}
		}


		public IInstSettingsExportData GetExportData(ConnectedInstInfo connectedInstInfo, 
		                                              string appVersion, 
		                                              List<FunctionID> capabilityofFunctionList, 
		                                              InstSettingsData instSettingsData, 
		                                              IDResourceConverter iDResourceConverter) {
			// ÉCÉìÉXÉ^ÉìÉXÇ…ÇÊÇ¡ÇƒInstSettingsExportDataÇç\ízÇ∑ÇÈ
			IInstSettingsExportData instSettingsExportData = CreateInstSettingsExportData(connectedInstInfo.InstName,
			                                                                                      iDResourceConverter,
			                                                                                      appVersion);
			instSettingsExportData.SetExportData(connectedInstInfo, capabilityofFunctionList, instSettingsData);

			return instSettingsExportData;
		}


		/// <summary>
		/// An unmatched name falls through the switch and returns null instead of throwing;
		/// GetExportData calls SetExportData on the result without checking it.
		/// </summary>
		private static IInstSettingsExportData CreateInstSettingsExportData(string pInstName, IDResourceConverter pIDResourceConverter, string appVersion) {
			IInstSettingsExportData retVal = null;

			switch(pInstName) {
				case "CM-23d":
					retVal = new InstSettingsExportData_23d(pIDResourceConverter, appVersion);
					break;
				case "CM-25d":
					retVal = new InstSettingsExportData_25d(pIDResourceConverter, appVersion);
					break;
				case "CM-26d":
					retVal = new InstSettingsExportData_26d(pIDResourceConverter, appVersion);
					break;
				case "CM-26dG":
					retVal = new InstSettingsExportData_26dG(pIDResourceConverter, appVersion);
					break;
				case "CM-25cG":
					retVal = new InstSettingsExportData_25cG(pIDResourceConverter, appVersion);
					break;
				case "CM-M6":
					retVal = new InstSettingsExportData_M6(pIDResourceConverter, appVersion);
					break;
				case "CM-17d":
					retVal = new InstSettingsExportData_17d(pIDResourceConverter, appVersion);
					break;
				case "CM-16d":
					retVal = new InstSettingsExportData_16d(pIDResourceConverter, appVersion);
					break;
			}
			return retVal;
		}
	}
}
