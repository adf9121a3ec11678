/*
 * Holds one target's data pack, connected-instrument info and number, taking the bank count from
 * the pack at construction and starting Gloss at -1 as a no-data marker.
 */
using System.Collections.Generic;

namespace Control
{
    public class TargetDataAndProperty
    {
        private double noData = -1.0f;

        public TargetDataAndProperty(Dradevio.TargetDataPack data, ConnectedInstInfo info, int num)
        {
            this.TargetData = data;
            this.TargetNum = num;
            this.InstInfo = info;
            // BankNum is a snapshot of the pack's count and does not follow later changes to it or
            // to TargetData.
            this.BankNum = data.data.Count;
            this.Gloss = this.noData;
        }

        /// <summary>
        /// The constructor leaves this at zero and BankList null until callers assign them.
        /// </summary>
        public int SpecCount
        {
            get;
            set;
        }

        public int TargetNum
        {
            get;
            set;
        }

        public Dradevio.TargetDataPack TargetData
        {
            get;
            set;
        }

        public double Gloss
        {
            get;
            set;
        }

        public ConnectedInstInfo InstInfo
        {
            get;
            set;
        }

        public int BankNum
        {
            get;
            set;
        }
        //バンク情報
        public List<Dradevio.DataId> BankList { get; set; }
    }
}
