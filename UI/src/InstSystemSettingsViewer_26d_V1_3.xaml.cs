namespace UI
{
    /// <summary>
    /// System settings page of the CM-26d for firmware 1.3, the same page as version 1.2's.
    /// </summary>
    public class InstSystemSettingsViewer_26d_V1_3 : InstSystemSettingsViewer_26d_V1_2
    {
        public InstSystemSettingsViewer_26d_V1_3(InstSettingsViewModel vm) : base(vm)
        {
        }
    }
}
