namespace UI
{
    /// <summary>
    /// Instrument information panel of the CM-5 and CR-5, the same panel as the CM-700d's.
    /// </summary>
    public class InstrumentInfoViewer_CM5 : InstrumentInfoViewer_700d
    {
        public InstrumentInfoViewer_CM5(InstrumentInfoViewModel_CM5 viewModel) : base(viewModel)
        {
        }
    }
}
