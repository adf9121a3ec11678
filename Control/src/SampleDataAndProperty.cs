using Dradevio;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// 測定したデータと付加情報を保持してメモリーマネージャ内への
    /// 保存のときに一緒に保存するためのクラス
    /// </summary>
    public class SampleDataAndProperty
    {
        /// <summary>
        /// データのスペック数
        /// </summary>
        public int SpecCount { get; set; }
        /// <summary>
        /// 測定データ
        /// </summary>
        public Dradevio.SampleDataPack SampleData { get; set; }
        /// <summary>
        /// グロスの値
        /// </summary>
        public double Gloss  { get; set; }
        /// <summary>
        /// 測定したときの接続情報
        /// </summary>
        public ConnectedInstInfo InstInfo  { get; set; }
        /// <summary>
        /// 測定したデータのバンク数
        /// </summary>
        public int BankNum { get; set; }
        /// <summary>
        /// 測定したデータのID のリスト
        /// </summary>
        public List<Dradevio.DataId> BankList { get; set; }
        /// <summary>
        /// -1 marks a gloss value that has not been set.
        /// </summary>
        double noData = -1;
        public SampleDataAndProperty(Dradevio.SampleDataPack data , ConnectedInstInfo info)
        {
            this.SampleData = data;
            this.InstInfo = info;
            // data must not be null; BankNum is the number of keys in data.data.
            this.BankNum = data.data.Keys.Count;
            // SpecCount stays 0 and BankList stays null until they are assigned.
            this.Gloss = noData;
        }
    }
}
