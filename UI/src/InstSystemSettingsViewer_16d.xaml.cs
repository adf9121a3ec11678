namespace UI
{
    /// <summary>
    /// System settings page of the CM-16d, the same page as the CM-17d's.
    /// </summary>
    public class InstSystemSettingsViewer_16d : InstSystemSettingsViewer_17d
    {
        public InstSystemSettingsViewer_16d(InstSettingsViewModel vm) : base(vm)
        {
        }
    }
}
