namespace UI
{
    /// <summary>
    /// Instrument information panel of the SDK models, the same panel as the CM-700d's.
    /// </summary>
    public class InstrumentInfoViewer : InstrumentInfoViewer_700d
    {
        public InstrumentInfoViewer(InstrumentInfoViewModel viewModel) : base(viewModel)
        {
        }
    }
}
