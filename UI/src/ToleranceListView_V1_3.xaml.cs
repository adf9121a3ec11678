using System.Collections.ObjectModel;

namespace UI
{
    /// <summary>
    /// Tolerance list of the default tab for firmware 1.3, the same list as version 1.2's.
    /// </summary>
    public class ToleranceListView_V1_3 : ToleranceListView_V1_2
    {
        public ToleranceListView_V1_3(ObservableCollection<InstDefaultSettingsViewModel.ToleranceTableForDisplay> toleranceTables) : base(toleranceTables)
        {
        }
    }
}
