/*
 * Writes measured colour data to a CSV file. The file starts with one header row of localized
 * column titles, followed by one row for every colour entry of every bank of every item.
 * OutputFile opens the file and keeps the writer in a field. MakeHeader's text and every
 * DataOutput call are written through that field, so DataOutput only works while OutputFile's
 * using block is open. Columns are separated by the current culture's list separator. Only the
 * name column is quoted or escaped, following CSV conventions.
 */
namespace UI
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.IO;
    using Control;
    using DradeVio.Hathor.Libs.Core;
    using DradeVio.Hathor.Libs.Core.Color;
    using DradeVio.Hathor.Libs.Core.Property;

    public class CSVDataOutput_CR5
    {
        /// <summary>
        /// Only assigned inside OutputFile's using block and disposed when that block ends;
        /// DataOutput writes through it and has no writer of its own.
        /// </summary>
        private StreamWriter _writer;
        private readonly CM5IDResourceConverterAdapter _myConverter;
        /// <summary>
        /// Taken once from the culture at construction, so a culture with ";" as list separator
        /// produces a semicolon-separated file; later culture changes do not affect an existing
        /// instance.
        /// </summary>
        private readonly string _sepatator;
        private readonly string _instName;
        private readonly NumericStyleConverter _numericStyleConverter = new NumericStyleConverter();
        /// <summary>
        /// Number of value columns written per row; DataOutput indexes specdata up to this count,
        /// so it must not exceed the three values OutputFile passes, and it matches the three value
        /// headers.
        /// </summary>
        private int _refDataCount = 3;

        public CSVDataOutput_CR5(CM5IDResourceConverterAdapter converter, string instName)
        {
            this._myConverter = converter;
            this._sepatator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            this._instName = instName;
        }

        /// <summary>
        /// サンプルデータをファイルに出力します。例外を発生させる可能性があるので、呼び出し元は例外を処理してください。
        /// </summary>
        public void SampleDataOutput(string fileName, List<Sample> data)
        {
            this.OutputFile(fileName, data);
        }

        /// <summary>
        /// ターゲットデータをファイルに出力します。例外を発生させる可能性があるので、呼び出し元は例外を処理してください。
        /// </summary>
        public void TargetDataOutput(string fileName, List<Target> data)
        {
            // A null list stays null through the null-conditional, so it reaches OutputFile's
            // no-data exception rather than failing here.
            this.OutputFile(fileName, data?.Cast<Sample>().ToList());
        }

        /// <summary>
        /// One row per tristimulus value of each item: X, Y and Z in the colour space the value
        /// came in. An empty list throws with the no-data resource ID.
        /// </summary>
        private void OutputFile(string fileName, List<Sample> data)
        {
            if (data == null || data.Count == 0)
            {
                // The message is a resource ID rather than readable text, so the caller can turn
                // it into a localized error.
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");
            }
            // false overwrites any existing file. If an exception occurs mid-loop, the using block
            // still closes the writer and leaves a partial file.
            using (this._writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                this._writer.WriteLine(this.MakeHeader());
                foreach (Sample item in data)
                {
                    foreach (ColorBank bank in item.Data.Colors)
                    {
                        for (int i = 0; i < bank.Count; i++)
                        {
                            ColorXYZ color = bank[i];
                            // Name, date and conditions come from the item and the bank, not from
                            // the colour, so every colour in one bank repeats the same values; a
                            // missing date falls back to default(DateTimeOffset), the minimum
                            // date.
                            this.DataOutput(this._refDataCount,
                                item.Name?.Value ?? string.Empty,
                                ((MeasuredDate)bank.Property(PropertyCode.MeasuredDate))?.Value ?? default(DateTimeOffset),
                                (MeasurementArea)bank.Property(PropertyCode.MeasurementArea),
                                (MeasuredType)bank.Property(PropertyCode.MeasuredType),
                                (SpecularComponent)bank.Property(PropertyCode.SpecularComponent),
                                new ColorSpace(color.OriginalColorSpace),
                                new[] { color.X, color.Y, color.Z });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds and writes one data row; with specdata null each of the refDataCount value
        /// columns becomes "---".
        /// </summary>
        private void DataOutput(
            int refDataCount,
            string data_name,
            DateTimeOffset data_date,
            MeasurementArea measurementArea,
            MeasuredType measuredType,
            SpecularComponent specularComponent,
            ColorSpace colorSpace,
            double[] specdata = null)
        {
            string datastring = string.Empty;

            // Each value is prefixed with the separator, so datastring attaches straight after the
            // colour-space column and the row ends without a trailing separator.
            for (int i = 0; i < refDataCount; i++)
            {
                if (null == specdata)
                {
                    datastring += this._sepatator + "---";
                }
                else
                {
                    datastring += this._sepatator + this._numericStyleConverter.Convert(specdata[i], typeof(double), "2", CultureInfo.CurrentCulture).ToString();
                }
            }

            // Each condition is looked up in the converter's tables and localized; a value missing
            // from its table is written as "---" instead of throwing on the dictionary lookup.
            string measAreaString = this._myConverter.MeasAreaResourceTable.ContainsKey(measurementArea) ? ResourceConverter.LocalResourceConvert(this._myConverter.MeasAreaResourceTable[measurementArea]) : "---";
            string measModeString = this._myConverter.MeasTypeResourceTable.ContainsKey(measuredType) ? ResourceConverter.LocalResourceConvert(this._myConverter.MeasTypeResourceTable[measuredType]) : "---";
            string sc = this._myConverter.MeasCodModeResourceTable.ContainsKey(specularComponent) ? ResourceConverter.LocalResourceConvert(this._myConverter.MeasCodModeResourceTable[specularComponent]) : "---";
            string measCodeString = sc;
            string colorString = this._myConverter.ColorSpaceTable.ContainsKey(colorSpace) ? ResourceConverter.LocalResourceConvert(this._myConverter.ColorSpaceTable[colorSpace]) : "---";

            // Only the name is made CSV-safe; the other columns are written as they are.
            data_name = this.EncloseDoubleQuotesIfNeed(data_name);
            // The date uses DateTimeOffset.DateTime, which drops the offset, and the current
            // culture's default format; the specular text fills both the fifth and sixth columns.
            this._writer.WriteLine(data_name + this._sepatator + data_date.DateTime.ToString() + this._sepatator + measAreaString + this._sepatator + measModeString + this._sepatator + sc + this._sepatator + measCodeString + this._sepatator + colorString + datastring);
        }

        /// <summary>
        /// Ten columns: name, date, area, type, specular component, group name, colour space and
        /// three values, matching the ten columns DataOutput writes.
        /// </summary>
        private string MakeHeader()
        {
            // Like the rows, the header does not end with a separator, so both have the same
            // number of columns.
            return ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_NAME") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_DATE") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_AREA") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_SC") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_GROUPNAME") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_DISPLAY_COLORSPACE") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_OUTPUT_MEASDATA_CSV_HEADER_TITLE_VALUE1") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_OUTPUT_MEASDATA_CSV_HEADER_TITLE_VALUE2") + this._sepatator + ResourceConverter.LocalResourceConvert("ID_OUTPUT_MEASDATA_CSV_HEADER_TITLE_VALUE3");
        }

        private string EncloseDoubleQuotesIfNeed(string @field)
        {
            if (NeedEncloseDoubleQuotes(@field))
            {
                return EncloseDoubleQuotes(@field);
            }

            return @field;
        }

        /// <summary>
        /// A field needs quotes if it holds a quote, the list separator, CR or LF, or starts or
        /// ends with a space or tab; the field must not be null, which OutputFile ensures by
        /// passing string.Empty instead.
        /// </summary>
        private bool NeedEncloseDoubleQuotes(string @field)
        {
            return @field.IndexOf('"') > -1 ||
                @field.IndexOf(this._sepatator) > -1 ||
                @field.IndexOf('\r') > -1 ||
                @field.IndexOf('\n') > -1 ||
                @field.StartsWith(" ") ||
                @field.StartsWith("\t") ||
                @field.EndsWith(" ") ||
                @field.EndsWith("\t");
        }

        /// <summary>
        /// Embedded quotes are doubled before wrapping, so a"b becomes "a""b".
        /// </summary>
        private string EncloseDoubleQuotes(string @field)
        {
            if (@field.IndexOf('"') > -1)
            {
                @field = @field.Replace("\"", "\"\"");
            }
            return "\"" + @field + "\"";
        }
    }
}
