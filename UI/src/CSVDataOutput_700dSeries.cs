/*
 * Writes the spectral banks of sample or target data to a UTF-8 CSV file: a localized header, then
 * one row per bank with the name, date, area, SC condition and bank labels followed by one value
 * per wavelength column. Both public methods funnel into OutputFile, which opens the shared writer
 * field, writes MakeHeader's line and calls DataOutput for each bank.
 * CreateMeasurementModeEnumFromSpectrum derives each row's SC condition from the item's bank count
 * and the bank's component. Fields are joined with the current culture's list separator, and the
 * name is quoted by the EncloseDoubleQuotes helpers when needed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.IO;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using static DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dConst;
using DradeVio.Hathor.Libs.Infrastructure;
using Control;

namespace UI
{
    public class CSVDataOutput_700dSeries
    {
        /// <summary>
        /// Assigned by the using block in OutputFile and written by DataOutput, so DataOutput only
        /// works inside that block.
        /// </summary>
        StreamWriter writer;
        CM700dIDResourceConverterAdapter myConverter;
        private NumericStyleConverter _numericStyleConverter = new NumericStyleConverter();

        /// <summary>
        /// Captured once from the current culture at construction and used for the header, every
        /// row and the quoting check.
        /// </summary>
        private string sepatator;

        /// <summary>加算波長</summary>
        private int minwave = 400;
        private string instName;

        /// <summary>
        /// instName is kept so DataOutput can choose the instrument-specific area label.
        /// </summary>
        public CSVDataOutput_700dSeries(CM700dIDResourceConverterAdapter converter, string instName)
        {
            myConverter = converter;
            sepatator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            this.instName = instName;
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
            // A null list stays null through ?. so OutputFile throws the no-data ID; otherwise
            // each target is cast to Sample, and an element that cannot be cast makes ToList throw
            // before any file is opened.
            OutputFile(fileName, data?.Cast<Sample>().ToList());
        }

        /// <summary>
        /// One row per spectral bank of each item; the column count comes from the first item's
        /// first bank. An empty list throws with the no-data resource ID and writes no file.
        /// </summary>
        private void OutputFile(string fileName, List<Sample> data)
        {
            if (data == null || data.Count == 0)
            {
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");
            }
            // The using block disposes the writer even when a row throws; the false argument
            // overwrites an existing file instead of appending.
            using (writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                // The column count comes from the first item's first bank; First throws if that
                // item has no banks, and any later bank shorter than this makes DataOutput's
                // indexing throw.
                int dataCount = data[0].Data.Spectrums.First().Data.Length;
                writer.WriteLine(MakeHeader(dataCount));
                foreach (Sample item in data)
                {
                    // Materialized so the item's bank count can be passed along when each bank's
                    // SC condition is derived.
                    List<SpectrumBank> banks = item.Data.Spectrums.ToList();
                    foreach (SpectrumBank bank in banks)
                    {
                        var specularComponent = (SpecularComponent)bank.Property(PropertyCode.SpecularComponent);
                        // A missing name becomes an empty string and a missing date becomes
                        // default(DateTimeOffset); the row is still written.
                        DataOutput(dataCount,
                            item.Name?.Value ?? string.Empty,
                            ((MeasuredDate)bank.Property(PropertyCode.MeasuredDate))?.Value ?? default(DateTimeOffset),
                            (MeasurementArea)bank.Property(PropertyCode.MeasurementArea),
                            specularComponent,
                            CreateMeasurementModeEnumFromSpectrum(banks.Count, specularComponent),
                            bank.Data);
                    }
                }
            }
        }

        /// <summary>
        /// データポイント毎にCSVに出力
        /// </summary>
        /// <param name="refDataCount"></param>
        /// <param name="data_name"></param>
        /// <param name="date_date"></param>
        /// <param name="measurementArea"></param>
        /// <param name="measurementModeEnum"></param>
        /// <param name="specularComponent"></param>
        /// <param name="specdata"></param>
        private void DataOutput(int refDataCount, string data_name, DateTimeOffset date_date, MeasurementArea measurementArea, SpecularComponent specularComponent, CM700dMeasurementModeEnum measurementModeEnum, double[] specdata = null)
        {
            //出力内容（指定されたデータの個数分の測定値のみ）相対値
            string buff = string.Empty;

            // Appends one separator-prefixed value per column, or "---" in each column when
            // specdata is null.
            for (int i = 0; i < refDataCount; i++)
            {
                if (specdata == null)
                {
                    //波長データがない場合
                    buff = buff + sepatator + "---";
                }
                else
                {
                    buff = buff + sepatator + (_numericStyleConverter.Convert(specdata[i], typeof(double), "2", CultureInfo.CurrentCulture)).ToString();
                }
            }

            // Areas missing from the table show "---" instead of failing the lookup.
            string measAreaStr = myConverter.MeasAreaResourceTable.ContainsKey(measurementArea) ? ResourceConverter.LocalResourceConvert(myConverter.MeasAreaResourceTable[measurementArea]) : "---";

            // For the total spectrum data file header, the measurement area string is taken from the use case data.
            if(InstrumentHandlerFactory.CM700du == instName) // We have fixed all across the places of the Config tool to print only 24mm and not 24mm Large which is the correct behavior,but now for CM-700D+ mistakenly / miss, we need to hardcode the area for CM-700D before getting our hands over.
            {
                // When the connected instrument's name equals InstrumentHandlerFactory.CM700du,
                // the USAV_24mm label replaces whatever was looked up from the bank; this lookup
                // has no ContainsKey guard.
                measAreaStr = ResourceConverter.LocalResourceConvert(myConverter.MeasAreaResourceTable[MeasurementArea.USAV_24mm]);
            }

            // UNDEFINED shows "---"; any other mode is looked up without a guard.
            string measScieStr = measurementModeEnum != CM700dMeasurementModeEnum.UNDEFINED ? ResourceConverter.LocalResourceConvert(myConverter.MeasCondScieResourceTable[measurementModeEnum]) : "---";
            // The bank label comes from the specular component and falls back to "---" when
            // unmapped.
            string measBankStr = myConverter.BankResourceTable.ContainsKey(specularComponent) ? ResourceConverter.LocalResourceConvert(myConverter.BankResourceTable[specularComponent]) : "---";

            data_name = EncloseDoubleQuotesIfNeed(data_name);

            // Only the DateTime part of the offset is written, so the offset itself does not
            // appear; the labels follow in area, SC condition, bank order.
            writer.WriteLine(data_name +
                sepatator + date_date.DateTime.ToString() +
                sepatator + measAreaStr +
                sepatator + measScieStr +
                sepatator + measBankStr +
                buff);
        }

        /// <summary>
        /// ヘッダ名を作成
        /// </summary>
        /// <param name="datacount">データ列数</param>
        /// <returns>ラベル名</returns>
        private string MakeHeader(int datacount)
        {
            //出力内容（指定されたデータの個数分のラベルのみ）
            //名前、測定日、測定条件、センサの測定モード、照明光源、視野角
            //波長1,波長2,・・
            string buff =
                ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_NAME") +
                sepatator + ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_DATE") +
                sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_AREA") + //視野条件
                sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_SC") + //SC測定条件
                sepatator + ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_GROUPNAME"); //グループ名;
            //波長データ
            for (int i = 0; i < datacount; i++)
            {
                // Column i is labeled 400 + 10·i nm, so 31 values give 400[nm] through 700[nm].
                int wave = minwave + (10 * i);//加算波長の計算式
                buff = buff + sepatator + wave.ToString() + "[nm]";
            }

            return buff;
        }

        /// <summary>
        /// DataIDから測定条件を作る
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="specularComponent"></param>
        /// <returns></returns>
        private CM700dMeasurementModeEnum CreateMeasurementModeEnumFromSpectrum(int bank, SpecularComponent specularComponent)
        {
            // The argument is the item's bank count: an item with exactly two banks reports
            // SCI_SCE on both of its rows, whatever each bank's own component is.
            if (bank == 2)
            {
                return CM700dMeasurementModeEnum.SCI_SCE;
            }

            // With one bank, or more than two, the mode follows the bank's component, and any
            // component other than SCI or SCE gives UNDEFINED, written as "---".
            if (specularComponent == SpecularComponent.SCI)
            {
                return CM700dMeasurementModeEnum.SCI;
            }

            if (specularComponent == SpecularComponent.SCE)
            {
                return CM700dMeasurementModeEnum.SCE;
            }

            return CM700dMeasurementModeEnum.UNDEFINED;
        }

        private string EncloseDoubleQuotesIfNeed(string field)
        {
            return NeedEncloseDoubleQuotes(field) ? EncloseDoubleQuotes(field) : field;
        }

        private bool NeedEncloseDoubleQuotes(string field)
        {
            // Quotes fields holding a quote, the separator, CR or LF, or starting or ending with a
            // space or tab; "A B" is left as it is, "A B " is quoted.
            return field.IndexOf('"') > -1
                || field.IndexOf(this.sepatator) > -1
                || field.IndexOf('\r') > -1
                || field.IndexOf('\n') > -1
                || field.StartsWith(" ")
                || field.StartsWith("\t")
                || field.EndsWith(" ")
                || field.EndsWith("\t");
        }

        private string EncloseDoubleQuotes(string field)
        {
            if (field.IndexOf('"') > -1)
            {
                // Embedded quotes are doubled, so a"b is written as "a""b".
                field = field.Replace("\"", "\"\"");
            }

            return "\"" + field + "\"";
        }
    }
}
