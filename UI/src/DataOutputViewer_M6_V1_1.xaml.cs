namespace UI
{
    /// <summary>
    /// Data output page of the CM-M6 for firmware 1.1, the same page as the SDK models' DataOutputViewer.
    /// </summary>
    public class DataOutputViewer_M6_V1_1 : DataOutputViewer
    {
        public DataOutputViewer_M6_V1_1(DataOutputViewModel_M6 viewModel) : base(viewModel)
        {
        }
    }
}
