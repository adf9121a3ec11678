namespace UI
{
    /// <summary>
    /// CM-M6用のCSVファイルを出力します: the 26dG series layout from 400 nm, one row per angle,
    /// without gloss.
    /// </summary>
    public class CSVDataOutput_M6 : CSVDataOutput_26dGSeries
    {
        public CSVDataOutput_M6(Control.IDResourceConverter converter, string instName) : base(converter, instName)
        {
        }
    }
}
