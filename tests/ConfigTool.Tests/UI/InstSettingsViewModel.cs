namespace UI
{
    /// <summary>
    /// Test double for the UI's InstSettingsViewModel, which builds the WPF pages: here only the
    /// parameter rules InstMeasurementSettingsViewModel names, which the tests never start (no
    /// page asks for this view model).
    /// </summary>
    public class InstSettingsViewModel
    {
        public void ChangeSpecComp()
        {
        }

        public void ChangeMeasMode()
        {
        }

        public void ChangeSMCMode()
        {
        }

        public void ChangeUV()
        {
        }
    }
}
