namespace UI
{
    /// <summary>
    /// Data output page of the CM-M6 for firmware 1.0, the same page as the SDK models' DataOutputViewer.
    /// </summary>
    public class DataOutputViewer_M6_V1_0 : DataOutputViewer
    {
        public DataOutputViewer_M6_V1_0(DataOutputViewModel_M6 viewModel) : base(viewModel)
        {
        }
    }
}
