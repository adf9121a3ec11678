/*
 * Writes measurement records to a delimited text file, with columns for UV, SCI/SCE and group in
 * addition to name, date, area and mode. The start wavelength and whether a gloss column appears
 * depend on the instrument name passed to the constructor. SampleDataOutput and TargetDataOutput
 * open the shared writer, write the header from MakeHeader and feed each entry to DataOutput,
 * which writes through that writer while the file is open. MakeHeader and DataOutput both read
 * minwave and displayGloss, which keeps the header and the rows at the same column count.
 */
using Control;
using Dradevio;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UI
{
    /// <summary>
    /// CM-26dGシリーズ用のCSVファイルを出力します。
    /// 光沢値を持たない機種の場合は光沢値を出力しません。
    /// </summary>
    public class CSVDataOutput_26dGSeries : ICsvDataOutput
    {
        #region Member
        /// <summary>
        /// Opened and disposed by the using blocks of the public methods; DataOutput depends on it
        /// being open when it is called.
        /// </summary>
        private StreamWriter writer;
        private IDResourceConverter myConverter;
        /// <summary>
        /// Captured once from the current culture when the instance is constructed.
        /// </summary>
        private string sep; //リスト区切り文字
        private string instName;

        //出力する値のフォーマットを取得するためのコンバーター
        private NumericStyleConverter _numericStyleConverter = new NumericStyleConverter();
        #endregion

        #region Const
        // 無効/NoDataを表す値
        double noData = -1;
        /// <summary>
        /// First header wavelength; each following spectral column adds 10 nm. The constructor can
        /// replace it.
        /// </summary>
        int minwave = 360;
        /// <summary>
        /// Controls both the gloss header column and the gloss cell in each row, so header and rows
        /// agree on column count.
        /// </summary>
        bool displayGloss = true;
        #endregion

        #region Constructor
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public CSVDataOutput_26dGSeries(IDResourceConverter converter, string instName)
        {
            this.myConverter = converter;
            this.sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // A name that matches no branch below, including null, leaves the initial values in
            // place: start at 360 nm and include the gloss column.
            this.instName = instName;
            // Only the first wavelength and whether gloss appears differ between models. CM-25d,
            // CM-23d and CM-M6 start at 400 nm, and only CM-26dG writes gloss.
            if (this.instName == "CM-26dG")
            {
                minwave = 360;
                displayGloss = true;
            }
            else if (this.instName == "CM-26d")
            {
                minwave = 360;
                displayGloss = false;
            }
            else if (this.instName == "CM-25d")
            {
                // With 31 spectral columns, a 400 nm start gives headers from 400[nm] to 700[nm].
                minwave = 400;
                displayGloss = false;
            }
            else if (this.instName == "CM-23d")
            {
                minwave = 400;
                displayGloss = false;
            }
            else if (this.instName == "CM-M6")
            {
                minwave = 400;
                displayGloss = false;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// サンプルデータをファイルに出力します。
        /// 例外を発生させる可能性があるので、呼び出し元は例外を処理してください。
        /// </summary>
        /// <param name="fileName">出力するファイル名</param>
        /// <param name="data">出力するデータ</param>
        public void SampleDataOutput(string fileName, List<SampleDataAndProperty> data)
        {
            // Thrown before the file is opened, so a null or empty list leaves any existing file
            // untouched.
            if (data == null || data.Count == 0)
            {
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");
            }
            // false overwrites an existing file; Encoding.UTF8 makes the writer emit a byte-order
            // mark.
            using (writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                // Only the first item sets the spectral column count; later value lists shorter
                // than this make specdata[i] throw in DataOutput.
                int specCount = data[0].SpecCount;
                writer.WriteLine(MakeHeader(specCount));
                for (int i = 0; i < data.Count; i++)
                {
                    //sample には色項目はないのでベースデータのみ：Bankは無条件で1
                    foreach (var data1 in data[i].SampleData.data)
                    {
                        // UV and SCI/SCE come from the item's measurement condition and are the
                        // same on every row that item produces; only the key and the values
                        // change.
                        DataOutput(specCount
                          , data[i].SampleData.name
                          , data[i].SampleData.date
                          , data[i].Gloss
                          , data[i].SampleData.meas_mode
                          , data[i].SampleData.meas_area
                          , data[i].SampleData.meas_uv
                          , data[i].SampleData.meas_scie
                          , data1.Key
                          , data1.Value);
                    }
                }
            }
        }

        /// <summary>
        /// ターゲットデータをファイルに出力します。
        /// 例外を発生させる可能性があるので、呼び出し元は例外を処理してください。
        /// </summary>
        /// <param name="fileName">出力するファイル名</param>
        /// <param name="data">出力するデータ</param>
        public void TargetDataOutput(string fileName, List<TargetDataAndProperty> data)
        {
            if (data == null || data.Count == 0)
            {
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");
            }
            using (writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                int specCount = data[0].SpecCount;
                writer.WriteLine(MakeHeader(specCount));
                for (int i = 0; i < data.Count; i++)
                {
                    //ベースデータ
                    if (data[i].TargetData.data_attr == DataAttr.none)
                    {
                        foreach (var data1 in data[i].TargetData.data)
                        {
                            // Base data: each entry's value list becomes the spectral cells.
                            DataOutput(specCount
                           , data[i].TargetData.name
                          , data[i].TargetData.date
                          , data[i].Gloss
                          , data[i].TargetData.meas_mode
                          , data[i].TargetData.meas_area
                          , data[i].TargetData.meas_uv
                          , data[i].TargetData.meas_scie
                          , data1.Key
                          , data1.Value);
                        }
                    }
                    else
                    {
                        //目標色データ
                        //ターゲットは カテゴリがcolorに限りロード可能なのでベースデータはないと考えられる：ただ、Bankの有無には対応しないと考えられる
                        if (data[i].TargetData.data_color != null)
                        {
                            // Color-only entries pass no value list, so every spectral cell
                            // becomes "---", while the group column still comes from the key.
                            foreach (var data2 in data[i].TargetData.data_color.data1)
                            {
                                //出力はスペクトルデータの無い 0 が来る。
                                DataOutput(specCount
                                , data[i].TargetData.name
                               , data[i].TargetData.date
                               , data[i].Gloss
                               , data[i].TargetData.meas_mode
                               , data[i].TargetData.meas_area
                               , data[i].TargetData.meas_uv
                               , data[i].TargetData.meas_scie
                               , data2.Key);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 各データをCSVファイルに出力する文字列を作成、出力する。
        /// </summary>
        /// <param name="refDataCount">仕様データのカウント</param>
        /// <param name="specdata">test、targetの仕様データ ※Sample ではnull</param>
        private void DataOutput(int refDataCount, string data_name, DateTime data_date, double data_gloss, MeasCondMode data_meas_mode, MeasArea data_measArea, MeasCondUv data_measUv, MeasCondScie data_measScie, DataId dataID, List<double> specdata = null)
        {
            //SampleDataの場合はbankDataId == BankC3ならば出力
            //ターゲットデータの場合はbankDataId == BankC3かつ、色のみデータならば出力する
            if (data_meas_mode != MeasCondMode.Opacity)
            {
                // Outside Opacity mode, entries keyed BankC3 are dropped without a row.
                if (dataID == DataId.BankC3) return;
            }

            // Each cell is prefixed with sep; for example, two cells with no data and a comma
            // separator give ",---,---".
            string SpecDataWithSep = string.Empty;
            for (int i = 0; i < refDataCount; ++i)
            {
                // Opacity mode always yields placeholders, so the value list is not indexed in
                // that mode.
                if (specdata == null || data_meas_mode == MeasCondMode.Opacity)//Mode は仕様データが表示しないためにあらかじめNULLとしている
                {
                    SpecDataWithSep = SpecDataWithSep + sep + "---";
                }
                else
                {
                    // Formatted by NumericStyleConverter with the parameter "2" and the current
                    // culture.
                    SpecDataWithSep = SpecDataWithSep + sep + _numericStyleConverter.Convert(specdata[i], typeof(double), "2", System.Globalization.CultureInfo.CurrentCulture).ToString();
                }
            }

            // Stays empty when displayGloss is false, so the row simply ends after the last
            // spectral cell.
            string glossWithSep = string.Empty;
            if (displayGloss)
            {
                // A gloss equal to noData (-1) prints "---"; any other value, including 0, is
                // formatted.
                glossWithSep = sep + (data_gloss != noData ? _numericStyleConverter.Convert(data_gloss, typeof(double), "2", System.Globalization.CultureInfo.CurrentCulture).ToString() : "---");
            }
            // Enum value -1 means no area and prints "---"; the same convention holds for UV and
            // SCI/SCE below.
            string ma = (int)data_measArea != -1 ? ResourceConverter.LocalResourceConvert(myConverter.MeasAreaResourceTable[data_measArea]) : "---";
            // Mode has no -1 check and is always looked up in its table.
            string md = ResourceConverter.LocalResourceConvert(myConverter.MeasCondModeResourceTable[data_meas_mode]);
            string mu = (int)data_measUv != -1 ? ResourceConverter.LocalResourceConvert(myConverter.MeasCondUvResourceTable[data_measUv]) : "---";
            string ms = (int)data_measScie != -1 ? ResourceConverter.LocalResourceConvert(myConverter.MeasCondScieResourceTable[data_measScie]) : "---";
            // Group text is looked up by data ID; an ID missing from BankResourceTable prints
            // "---". The row order is name, date, area, mode, UV, SCI/SCE, group, spectral cells
            // and optional gloss, which matches MakeHeader.
            string gp = myConverter.BankResourceTable.ContainsKey(dataID) ? ResourceConverter.LocalResourceConvert(myConverter.BankResourceTable[dataID]) : "---";
            //CSV出力向けにObjectNameを　任意データ内に「,"」が含んでいたら"（ダブルクォーテーション）で括る。
            data_name = EncloseDoubleQuotesIfNeed(data_name);
            // 出力情報を整形
            writer.WriteLine(data_name + sep
                            + data_date.ToString() + sep
                            + ma + sep
                            + md + sep + mu + sep + ms + sep + gp + SpecDataWithSep + glossWithSep);
        }


        #region Method
        /// <summary>
        /// CSVファイルのヘッダーを作成する。
        /// </summary>
        private string MakeHeader(int datacount)
        {
            // ヘッダ作成
            string header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_NAME") + sep
                  + ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_DATE") + sep
                  + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_AREA") + sep
                  + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_MEASMODE") + sep
                  + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_UV") + sep
                  + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_SC") + sep
                  + ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_GROUPNAME");
            for (int i = 0; i < datacount; ++i)
            {
                // With minwave 400 and datacount 3, this gives 400[nm], 410[nm] and 420[nm].
                int displayWave = minwave + 10 * i;
                header = header + sep + displayWave.ToString() + "[nm]";
            }
            // This mirrors the displayGloss check in DataOutput; if only one of the two changed,
            // the header and the rows would have different column counts.
            if (displayGloss)
            {
                header = header + sep + ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_GLOSS");
            }

            return header;
        }

        /// <summary>
        /// 必要な場合に、CSV出力する文字列を二重引用符で囲む。
        /// </summary>
        /// <param name="field">分析対象の文字列</param>
        /// <returns>必要があれば二重引用符で囲んだ文字列</returns>
        private string EncloseDoubleQuotesIfNeed(string field)
        {
            if (NeedEncloseDoubleQuotes(field))
            {
                return EncloseDoubleQuotes(field);
            }
            return field;
        }

        /// <summary>
        /// CSV出力する文字列に「"」が含まれる場合に二重引用符で囲む必要があるか判定する。
        /// </summary>
        /// <param name="field">分析対象の文字列</param>
        /// <returns>必要があればtrue</returns>
        private bool NeedEncloseDoubleQuotes(string field)
        {
            // The name must not be null. Quoting is triggered by a double quote, the list
            // separator, CR, LF, or a leading or trailing space or tab.
            return field.IndexOf('"') > -1 ||
                         field.IndexOf(sep) > -1 ||
                         field.IndexOf('\r') > -1 ||
                         field.IndexOf('\n') > -1 ||
                         field.StartsWith(" ") ||
                         field.StartsWith("\t") ||
                         field.EndsWith(" ") ||
                         field.EndsWith("\t");
        }

        /// <summary>
        /// CSV出力する場合に二重引用符で文字列を囲む。
        /// </summary>
        /// <param name="field">引用符で囲まれる文字列</param>
        /// <returns>returns the field string enclosed in double quotes(囲まれる文字列をdouble quotesで返す)</returns>
        private string EncloseDoubleQuotes(string field)
        {
            if (field.IndexOf('"') > -1)
            {
                // Embedded quotes are doubled first: He said "hi" becomes "He said ""hi""".
                field = field.Replace("\"", "\"\"");
            }
            return "\"" + field + "\"";
        }
        #endregion
    }
}
