namespace Control
{
    /// <summary>
    /// SDKハンドラクラス
    /// </summary>
    public partial class InstrumentHandler
    {
    }
}
