namespace UI
{
    /// <summary>
    /// Remote control page of the models without a page of their own, the same page as RemoteControlViewer_16d's.
    /// </summary>
    public class RemoteControlViewer : RemoteControlViewer_16d
    {
        public RemoteControlViewer(RemoteControlViewModel viewModel) : base(viewModel)
        {
        }
    }
}
