namespace UI
{
    /// <summary>
    /// Data output for the CM-M6; the view factory picks the page by the firmware version.
    /// </summary>
    public class DataOutputViewModel_M6 : DataOutputViewModel
    {
        public DataOutputViewModel_M6(Control.InstrumentHandler handler) : base(handler)
        {
        }

        public string FirmwareVersion
        {
            get { return myHandler.ConnectedInstInfo.Version; }
        }
    }
}
