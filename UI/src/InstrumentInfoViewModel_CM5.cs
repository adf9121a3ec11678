namespace UI
{
    /// <summary>
    /// CM-5版の InstrumentInfoViewer.xaml 用 ViewModel; it shows the same items as the CM-700d one.
    /// </summary>
    public class InstrumentInfoViewModel_CM5 : InstrumentInfoViewModel_700d
    {
        public InstrumentInfoViewModel_CM5(Control.ConnectableInstInfo connectableInstInfo) : base(connectableInstInfo)
        {
        }
    }
}
