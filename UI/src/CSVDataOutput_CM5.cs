/*
 * Writes sample or target measurements to a CSV file, one row per measured bank, separated by the
 * current culture's list separator. Both public entry points pass their list to OutputFile.
 * OutputFile sizes the wavelength columns from the first spectral bank found across all items,
 * writes the header, and then calls DataOutput once for each bank. MakeHeader and DataOutput write
 * through the shared _writer field, so they work only while OutputFile's using block holds the
 * file open. Measurement conditions become localized text through the adapter's lookup tables, and
 * "---" stands in for any value missing from a table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using System.Globalization;
using System.IO;
using Control;
using DradeVio.Hathor.Libs.Core.Property;

namespace UI
{
	/// <summary>
	/// Class for CSV output
	/// </summary>
	public class CSVDataOutput_CM5
	{
		public CSVDataOutput_CM5(CM5IDResourceConverterAdapter converter, string instName)
		{
			_myConverter = converter;
			// This value separates the columns and is also checked when deciding whether to quote
			// a name, so the column separator changes with the user's regional settings.
			_sepatator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			_instName = instName;
		}

		/// <summary>
		/// サンプルデータをファイルに出力します。例外を発生させる可能性があるので、呼び出し元は例外を処理してください。
		/// </summary>
		public void SampleDataOutput(string fileName, List<Sample> data)
		{
			OutputFile(fileName, data);
		}

		/// <summary>
		/// ターゲットデータをファイルに出力します。例外を発生させる可能性があるので、呼び出し元は例外を処理してください。
		/// </summary>
		public void TargetDataOutput(string fileName, List<Target> data)
		{
			// A null list stays null through the ?. operator and reaches the no-data check in
			// OutputFile.
			OutputFile(fileName, data?.Cast<Sample>().ToList());
		}

		/// <summary>
		/// One row per spectral bank of each item, and one row of "---" values for an item held
		/// as colour values only. An empty list throws with the no-data resource ID.
		/// </summary>
		private void OutputFile(string fileName, List<Sample> data)
		{
			// The message is a resource ID, and the view model rethrows this one unchanged so the
			// caller can show it.
			if (data == null || data.Count == 0)
			{
				throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");
			}
			// The file is overwritten rather than appended to, and it is written as UTF-8. The
			// writer sits in a field so that MakeHeader and DataOutput can reach it until the
			// block disposes it.
			using (_writer = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				// The column count comes from the first spectral bank of any item, and every row
				// writes exactly this many values. With no spectral bank anywhere the count is 0,
				// so only the six condition columns appear.
				SpectrumBank first = data.SelectMany(x => x.Data.Spectrums).FirstOrDefault();
				int dataCount = first != null ? first.Data.Length : 0;
				_writer.WriteLine(MakeHeader(dataCount));
				foreach (Sample item in data)
				{
					IEnumerable<MeasuredDataComponent> banks = item.Data.Spectrums;
					// Items without spectra fall back to all their banks. For these, (bank as
					// SpectrumBank) gives null, so DataOutput fills the value columns with "---".
					if (!item.Data.HasSpectrumData())
					{
						banks = item.Data.Banks.OfType<MeasuredDataComponent>();
					}
					foreach (MeasuredDataComponent bank in banks)
					{
						// A bank without a measured date is written as default(DateTimeOffset).
						DataOutput(dataCount,
							item.Name?.Value ?? string.Empty,
							((MeasuredDate)bank.Property(PropertyCode.MeasuredDate))?.Value ?? default(DateTimeOffset),
							(MeasurementArea)bank.Property(PropertyCode.MeasurementArea),
							(MeasuredType)bank.Property(PropertyCode.MeasuredType),
							(SpecularComponent)bank.Property(PropertyCode.SpecularComponent),
							(bank as SpectrumBank)?.Data);
					}
				}
			}
		}

		private void DataOutput(int refDataCount, string data_name, DateTimeOffset data_date,
			MeasurementArea measurementArea, MeasuredType measuredType,
			SpecularComponent specularComponent, double[] specdata = null)
		{
			string specDataString = string.Empty;
			// Each value is prefixed with the separator. For example, with 3 values and "," the
			// result is ",v1,v2,v3", which attaches directly after the group column.
			for (int j = 0; j < refDataCount; j++)
			{
				if (specdata == null)
				{
					specDataString += _sepatator + "---";
				}
				else
				{
					// Each value is formatted through the numeric converter with the parameter "2"
					// under the current culture.
					specDataString += _sepatator + _numericStyleConverter.Convert(specdata[j], typeof(double), "2", CultureInfo.CurrentCulture).ToString();
				}
			}

			string measCond_Area = (_myConverter.MeasAreaResourceTable.ContainsKey(measurementArea)) ?
				ResourceConverter.LocalResourceConvert(_myConverter.MeasAreaResourceTable[measurementArea]) : "---";

			string measCond_Type = (_myConverter.MeasTypeResourceTable.ContainsKey(measuredType)) ?
				ResourceConverter.LocalResourceConvert(_myConverter.MeasTypeResourceTable[measuredType]) : "---";

			string DataOutput_MeasCond_SC = (_myConverter.MeasCodModeResourceTable.ContainsKey(specularComponent)) ?
				ResourceConverter.LocalResourceConvert(_myConverter.MeasCodModeResourceTable[specularComponent]) : "---";

			// The group column gets the same text as the specular-component column.
			string group = DataOutput_MeasCond_SC;
			// Only the name is quoted when needed. The date and condition texts are written as
			// they are.
			data_name = EncloseDoubleQuotesIfNeed(data_name);
			// Only the DateTime part of the date is written, formatted with the current culture's
			// default pattern, so the offset is dropped.
			_writer.WriteLine(data_name + _sepatator + data_date.DateTime.ToString() + _sepatator
				+ measCond_Area + _sepatator + measCond_Type + _sepatator + DataOutput_MeasCond_SC + _sepatator + group
				+ specDataString);
		}

		/// <summary>
		/// The header has six localized fixed titles, then one column per value. Wavelengths start
		/// at minwave and step by 10, so i=0 gives "360[nm]" and i=2 gives "380[nm]".
		/// </summary>
		private string MakeHeader(int datacount)
		{
			string addition = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_NAME") + _sepatator
				+ ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_DATE") + _sepatator
				+ ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_AREA") + _sepatator
				+ ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE") + _sepatator
				+ ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_SC") + _sepatator
				+ ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_GROUPNAME");
			for (int i = 0; i < datacount; i++)
			{
				int wave = minwave + 10 * i;
				addition += _sepatator + wave.ToString() + "[nm]";
			}

			return addition;
		}

		private string EncloseDoubleQuotesIfNeed(string field)
		{
			if (NeedEncloseDoubleQuotes(field))
				return EncloseDoubleQuotes(field);

			return field;
		}

		private bool NeedEncloseDoubleQuotes(string field)
		{
			// A field is quoted when it contains a double quote, the separator, CR or LF, or when
			// it starts or ends with a space or tab. The field must be non-null, which is why the
			// caller passes string.Empty in place of a missing name.
			return field.IndexOf('"') > -1 || field.IndexOf(_sepatator) > -1 || field.IndexOf('\r') > -1 || field.IndexOf('\n') > -1 ||
				field.StartsWith(" ") || field.StartsWith("\t") || field.EndsWith(" ") || field.EndsWith("\t");
		}

		private string EncloseDoubleQuotes(string field)
		{
			// Embedded quotes are doubled, so a"b becomes "a""b".
			if (field.IndexOf('"') > -1)
				field = field.Replace("\"", "\"\"");

			return "\"" + field + "\"";
		}

		/// <summary>
		/// This writer is usable only inside OutputFile's using block.
		/// </summary>
		private StreamWriter _writer;

		NumericStyleConverter _numericStyleConverter = new NumericStyleConverter();

		/// <summary>
		/// 最小波長
		/// </summary>
		private int minwave = 360;
		private CM5IDResourceConverterAdapter _myConverter;
		private string _sepatator;

		private string _instName;
	}
}
