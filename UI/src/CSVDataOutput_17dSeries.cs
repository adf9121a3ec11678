/*
 * Writes measured spectral data to a UTF-8 CSV file: a localized header, then one row per data
 * entry with the name, date, three localized condition labels and one value per wavelength column.
 * SampleDataOutput and TargetDataOutput each open the file into the shared writer field, write
 * MakeHeader's line, then call DataOutput for each entry, which builds and writes one row through
 * that same writer. The writer is disposed in finally. The column count is fixed by the first
 * item's SpecCount. Fields are joined with the current culture's list separator, and names are
 * quoted by the EncloseDoubleQuotes helpers when needed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using Control;

namespace UI
{
    public class CSVDataOutput_17dSeries : ICsvDataOutput
    {
        /// <summary>
        /// Assigned by each output method before any row is written; DataOutput writes through it,
        /// so DataOutput only works while one of those methods has the file open.
        /// </summary>
        StreamWriter writer;
        IDResourceConverter myConverter;
        private NumericStyleConverter _numericStyleConverter = new NumericStyleConverter();

        /// <summary>
        /// Read once in the constructor and used for the header, every row and the quoting check,
        /// for example "," under en-US or ";" under cultures such as de-DE.
        /// </summary>
        private string sep;

        /// <summary>加算波長</summary>
        private int minwave = 400;

        public CSVDataOutput_17dSeries(IDResourceConverter converter)
        {
            myConverter = converter;
            sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        }

        /// <summary>
        /// データポイント毎に出力メソッドを呼んでCSVに出力
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public void SampleDataOutput(string fileName, List<SampleDataAndProperty> data)
        {
            // The message is a resource ID, not display text, so callers can compare or localize
            // it; the check runs before the file is created, so empty input touches no file.
            if ((data == null) || (data.Count == 0))
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");

            writer = new StreamWriter(fileName, false, Encoding.UTF8);
            try
            {
                // The header and every row get this many wavelength columns, so later items must
                // hold at least this many values because DataOutput indexes them up to this count.
                int datacount = data[0].SpecCount;
                //ヘッダ
                writer.WriteLine(MakeHeader(datacount));

                //データ
                for (int i = 0; i < data.Count; i++)
                {
                    // Each entry of the sample's data dictionary becomes its own row, repeating
                    // the item's name, date and conditions.
                    foreach (KeyValuePair<Dradevio.DataId, List<double>> kvp in data[i].SampleData.data)
                    {
                        DataOutput(datacount,
                            data[i].SampleData.name,
                            data[i].SampleData.date,
                            data[i].SampleData.meas_mode,
                            data[i].SampleData.meas_area,
                            data[i].SampleData.meas_scie,
                            kvp.Key,
                            kvp.Value);//最後の３引数を渡さないと波長情報以外が出力される
                    }
                }


            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
        }

        /// <summary>
        /// データポイント毎に出力メソッドを呼んでCSVに出力
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public void TargetDataOutput(string fileName, List<TargetDataAndProperty> data)
        {
            if ((data == null) || (data.Count == 0))
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");

            writer = new StreamWriter(fileName, false, Encoding.UTF8);
            try
            {
                int datacount = data[0].SpecCount;
                //ヘッダ
                writer.WriteLine(MakeHeader(datacount));

                //データ
                for (int i = 0; i < data.Count; i++)
                {
                    // Items marked as measured target data are written like samples; any other
                    // item is written from its color data.
                    if (data[i].TargetData.data_attr == Dradevio.DataAttr.MEAS_DATA_TARGET)
                    {
                        foreach (KeyValuePair<Dradevio.DataId, List<double>> kvp in data[i].TargetData.data)
                        {
                            DataOutput(datacount,
                                data[i].TargetData.name,
                                data[i].TargetData.date,
                                data[i].TargetData.meas_mode,
                                data[i].TargetData.meas_area,
                                data[i].TargetData.meas_scie,
                                kvp.Key,
                                kvp.Value);
                        }
                    }
                    else
                    {
                        // Color entries are passed without a spectrum, so DataOutput fills every
                        // wavelength column with "---"; an item with no color data produces no
                        // rows.
                        if (data[i].TargetData.data_color != null)
                        {
                            foreach (KeyValuePair<Dradevio.DataId, List<double>> kvp in data[i].TargetData.data_color.data1)
                            {
                                DataOutput(datacount,
                                    data[i].TargetData.name,
                                    data[i].TargetData.date,
                                    data[i].TargetData.meas_mode,
                                    data[i].TargetData.meas_area,
                                    data[i].TargetData.meas_scie,
                                    kvp.Key);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
        }

        /// <summary>
        /// データポイント毎にCSVに出力
        /// </summary>
        /// <param name="dataID"></param>
        /// <param name="refDataCount"></param>
        private void DataOutput(int refDataCount, string data_name, DateTime data_date, Dradevio.MeasCondMode data_meas_mode, Dradevio.MeasArea data_measArea, Dradevio.MeasCondScie data_measScie, Dradevio.DataId dataID, List<double> specdata = null)
        {
            //出力内容（指定されたデータの個数分の測定値のみ）相対値
            string buff = string.Empty;
            // Each value is prefixed with the separator so it follows the five leading fields
            // directly; a count of 0 gives a row with no value columns.
            for (int i = 0; i < refDataCount; i++)
            {
                if (specdata == null)
                {
                    //波長データがない場合
                    buff = buff + sep + "---";
                }
                else
                {
                    // Formatted by NumericStyleConverter under the current culture; a spectrum
                    // shorter than refDataCount makes this index throw before the row is written.
                    buff = buff + sep + (_numericStyleConverter.Convert(specdata[i], typeof(double), "2", CultureInfo.CurrentCulture)).ToString();
                }
            }

            // Area and SC condition show "---" for INVALID and a localized label otherwise, while
            // the measurement mode has no such case and is always looked up in its table.
            string measAreaStr = (data_measArea != Dradevio.MeasArea.INVALID) ? ResourceConverter.LocalResourceConvert(myConverter.MeasAreaResourceTable[data_measArea]) : "---";
            string measModeStr = ResourceConverter.LocalResourceConvert(myConverter.MeasCondModeResourceTable[data_meas_mode]);
            string measScieStr = (data_measScie != Dradevio.MeasCondScie.INVALID) ? ResourceConverter.LocalResourceConvert(myConverter.MeasCondScieResourceTable[data_measScie]) : "---";

            // Only the name is quoted; the date and the localized labels are written as they are.
            data_name = EncloseDoubleQuotesIfNeed(data_name);

            writer.WriteLine(data_name +
                sep + data_date.ToString() +
                sep + measAreaStr +
                sep + measModeStr +
                sep + measScieStr +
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
                sep + ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_DATE") +
                sep + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_AREA") + //視野条件
                sep + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_MEASMODE") + //測定モード
                sep + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_SC"); //SC測定条件
            //波長データ
            for (int i = 0; i < datacount; i++)
            {
                // Column i is labeled 400 + 10·i nm, so a count of 31 gives headers 400[nm]
                // through 700[nm].
                int wave = minwave + (10 * i);//加算波長の計算式
                buff = buff + sep + wave.ToString() + "[nm]";
            }

            return buff;
        }

        private string EncloseDoubleQuotesIfNeed(string field)
        {
            return NeedEncloseDoubleQuotes(field) ? EncloseDoubleQuotes(field) : field;
        }

        private bool NeedEncloseDoubleQuotes(string field)
        {
            // True when the field holds a quote, the separator, CR or LF, or starts or ends with a
            // space or tab; under a comma separator "A,B" and " AB" are quoted, "AB" is not.
            return field.IndexOf('"') > -1
                || field.IndexOf(this.sep) > -1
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
                // Embedded quotes are doubled before wrapping, so a"b is written as "a""b".
                field = field.Replace("\"", "\"\"");
            }

            return "\"" + field + "\"";
        }
    }
}
