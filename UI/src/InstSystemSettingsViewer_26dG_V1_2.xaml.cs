namespace UI
{
    /// <summary>
    /// System settings page of the CM-26dG for firmware 1.2, the same page as version 1.3's.
    /// </summary>
    public class InstSystemSettingsViewer_26dG_V1_2 : InstSystemSettingsViewer_26dG_V1_3
    {
        public InstSystemSettingsViewer_26dG_V1_2(InstSettingsViewModel vm) : base(vm)
        {
        }
    }
}
