namespace UI
{
    /// <summary>
    /// CM-M6用のCSVファイルを出力します: the 26dG series layout from 400 nm, without gloss. The
    /// instrument gives a bank per measured angle, so each sample or target is written one row per
    /// angle; the bank table names no angle, so those rows' group cell is "---".
    /// </summary>
    public class CSVDataOutput_M6 : CSVDataOutput_26dGSeries
    {
        public CSVDataOutput_M6(Control.IDResourceConverter converter, string instName) : base(converter, instName)
        {
        }
    }
}
