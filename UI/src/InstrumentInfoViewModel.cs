namespace UI
{
    /// <summary>
    /// InstrumentInfoViewer.xaml 用 ViewModel: the connected SDK instrument's name, serial number,
    /// firmware version and calibration date, read from the handler when the view is built.
    /// </summary>
    public class InstrumentInfoViewModel : InstrumentInfoViewModel_700d
    {
        public InstrumentInfoViewModel(Control.InstrumentHandler handler) : base(handler.ConnectedInstInfo)
        {
        }
    }
}
