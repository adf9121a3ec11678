namespace UI
{
    /// <summary>
    /// System settings page of the CM-M6 for firmware 1.2, the same page as version 1.1's.
    /// </summary>
    public class InstSystemSettingsViewer_M6_V1_2 : InstSystemSettingsViewer_M6_V1_1
    {
        public InstSystemSettingsViewer_M6_V1_2(InstSettingsViewModel_M6 vm) : base(vm)
        {
        }
    }
}
