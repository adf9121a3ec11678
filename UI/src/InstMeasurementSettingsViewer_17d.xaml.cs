namespace UI
{
    /// <summary>
    /// Measurement settings page of the CM-17d, the same page as the CM-16d's.
    /// </summary>
    public class InstMeasurementSettingsViewer_17d : InstMeasurementSettingsViewer_16d
    {
        public InstMeasurementSettingsViewer_17d(InstSettingsViewModel vm) : base(vm)
        {
        }
    }
}
