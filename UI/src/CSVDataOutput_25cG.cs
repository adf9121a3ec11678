/*
 * Writes measurement records to a delimited text file: one header row, then one row per data
 * entry. SampleDataOutput and TargetDataOutput open the file into the shared writer field and
 * build the header with MakeHeader from the first item's SpecCount. They then hand each entry to
 * DataOutput, which writes through that same writer, so DataOutput only works while a public
 * method holds the file open. The column separator is the current culture's list separator, read
 * once in the constructor. Names pass through EncloseDoubleQuotesIfNeed so that separators, quotes
 * or line breaks inside them keep their own column.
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
    /// CM-25cG用のCSVファイルを出力します。
    /// </summary>
    public class CSVDataOutput_25cG : ICsvDataOutput
    {
        #region Member
        /// <summary>
        /// Assigned by the using blocks of the public methods and disposed when those blocks end;
        /// DataOutput writes to whatever this holds at that moment.
        /// </summary>
        private StreamWriter writer;
        private IDResourceConverter myConverter;
        /// <summary>
        /// Read from the culture at construction, so a later culture change does not affect this
        /// instance; for example "," in some cultures and ";" in others.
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
        /// Wavelength label of the first spectral column in the header; each following column is 10
        /// nm higher.
        /// </summary>
        int minwave = 360;
        #endregion

        #region Constructor
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public CSVDataOutput_25cG(IDResourceConverter converter, string instName)
        {
            this.myConverter = converter;
            this.sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            this.instName = instName;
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
            // Checked before the StreamWriter is created, so a null or empty list throws without
            // creating or truncating the file.
            if (data == null || data.Count == 0)
            {
                throw new Exception("ID_ERROR_DATAOUTPUT_NODATA");
            }
            // false means an existing file is overwritten, not appended to; Encoding.UTF8 makes
            // the writer emit a byte-order mark at the start of the file.
            using (writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                // The spectral column count comes from the first item only; every spectral list
                // written later needs at least this many values, or specdata[i] in DataOutput
                // throws ArgumentOutOfRangeException.
                int specCount = data[0].SpecCount;
                writer.WriteLine(MakeHeader(specCount));
                for (int i = 0; i < data.Count; i++)
                {
                    //sample には色項目はないのでベースデータのみ：Bankは無条件で1
                    foreach (var data1 in data[i].SampleData.data)
                    {
                        // Each key/value pair becomes its own row: the key decides whether
                        // DataOutput skips the row, and the value supplies the spectral cells.
                        DataOutput(specCount
                          , data[i].SampleData.name
                          , data[i].SampleData.date
                          , data[i].Gloss
                          , data[i].SampleData.meas_mode
                          , data[i].SampleData.meas_area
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
                        // Base data: one row per entry, with the entry's value list passed through
                        // as the spectral cells.
                        foreach (var data1 in data[i].TargetData.data)
                        {
                            DataOutput(specCount
                           , data[i].TargetData.name
                          , data[i].TargetData.date
                          , data[i].Gloss
                          , data[i].TargetData.meas_mode
                          , data[i].TargetData.meas_area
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
                            // No spectral list is passed for color-only entries, so specdata is
                            // null in DataOutput and every spectral cell becomes "---".
                            foreach (var data2 in data[i].TargetData.data_color.data1)
                            {
                                //出力はスペクトルデータの無い 0 が来る。
                                DataOutput(specCount
                                , data[i].TargetData.name
                               , data[i].TargetData.date
                               , data[i].Gloss
                               , data[i].TargetData.meas_mode
                               , data[i].TargetData.meas_area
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
        private void DataOutput(int refDataCount, string data_name, DateTime data_date, double data_gloss, MeasCondMode data_meas_mode, MeasArea data_measArea, DataId dataID, List<double> specdata = null)
        {
            //SampleDataの場合はbankDataId == BankC3ならば出力
            //ターゲットデータの場合はbankDataId == BankC3かつ、色のみデータならば出力する
            if (data_meas_mode != MeasCondMode.Opacity)
            {
                // Outside Opacity mode, an entry keyed BankC3 produces no row at all; in Opacity
                // mode it is written like any other key.
                if (dataID == DataId.BankC3) return;
            }

            // Every spectral cell is prefixed with sep, so the string starts with a separator and
            // joins directly onto the mode column; for example, three cells with no data and a
            // comma separator give ",---,---,---".
            string SpecDataWithSep = string.Empty;
            for (int i = 0; i < refDataCount; ++i)
            {
                // Opacity mode forces placeholders even when values are present, so in that mode
                // the value list is never indexed.
                if (specdata == null || data_meas_mode == MeasCondMode.Opacity)//Mode は仕様データが表示しないためにあらかじめNULLとしている
                {
                    SpecDataWithSep = SpecDataWithSep + sep + "---";
                }
                else
                {
                    // Each value goes through NumericStyleConverter with the parameter "2" and the
                    // current culture.
                    SpecDataWithSep = SpecDataWithSep + sep + _numericStyleConverter.Convert(specdata[i], typeof(double), "2", System.Globalization.CultureInfo.CurrentCulture).ToString();
                }
            }

            // Only a gloss exactly equal to noData (-1) prints "---"; any other value, including
            // 0, is formatted.
            string glossWithSep = sep + (data_gloss != noData ? _numericStyleConverter.Convert(data_gloss, typeof(double), "2", System.Globalization.CultureInfo.CurrentCulture).ToString() : "---");
            // An area whose enum value is -1 prints "---" without any table lookup; any other
            // value is looked up in MeasAreaResourceTable.
            string ma = (int)data_measArea != -1 ? ResourceConverter.LocalResourceConvert(myConverter.MeasAreaResourceTable[data_measArea]) : "---";
            // Mode has no -1 check, unlike area, so every mode that reaches this line is looked up
            // in MeasCondModeResourceTable directly.
            string md = ResourceConverter.LocalResourceConvert(myConverter.MeasCondModeResourceTable[data_meas_mode]);

            //CSV出力向けにObjectNameを　任意データ内に「,"」が含んでいたら"（ダブルクォーテーション）で括る。
            data_name = EncloseDoubleQuotesIfNeed(data_name);
            // 出力情報を整形
            writer.WriteLine(data_name + sep
                            + data_date.ToString() + sep
                            + ma + sep
                            + md + SpecDataWithSep + glossWithSep);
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
                  + ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_MEASMODE");
            // With minwave 360 and datacount 31, the columns read 360[nm], 370[nm] and so on up to
            // 660[nm].
            for (int i = 0; i < datacount; ++i)
            {
                int displayWave = minwave + 10 * i;
                header = header + sep + displayWave.ToString() + "[nm]";
            }
            // The gloss column always ends the header, which matches DataOutput always appending
            // glossWithSep for this layout.
            header = header + sep + ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_FILEHEADER_GLOSS");

            return header;
        }

        /// <summary>
        /// 必要な場合に、CSV出力する文字列を二重引用符で囲む。
        /// </summary>
        /// <param name="field">分析対象の文字列</param>
        /// <returns>必要があれば二重引用符で囲んだ文字列</returns>
        private string EncloseDoubleQuotesIfNeed(string field)
        {
            // The field must not be null, because the checks in NeedEncloseDoubleQuotes call
            // instance methods on it.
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
            // True if the name contains a double quote, the list separator, CR or LF, or starts or
            // ends with a space or tab; quoting keeps such padding inside the field.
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
                // Embedded quotes are doubled before the field is wrapped, so a"b becomes "a""b".
                field = field.Replace("\"", "\"\"");
            }
            return "\"" + field + "\"";
        }
        #endregion
    }
}
