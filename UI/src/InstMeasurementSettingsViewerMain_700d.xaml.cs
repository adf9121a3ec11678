using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Measurement condition tab of the CM-700d: a condition selector over one sub view a
    /// condition; the view model shows only the selected condition's sub view.
    /// </summary>
    public partial class InstMeasurementSettingsViewerMain_700d : UserControl
    {
        private InstMeasurementSettingsViewModel_700d myViewModel;

        public InstMeasurementSettingsViewerMain_700d(InstSettingsViewModel_700d vm)
        {
            myViewModel = vm.MeasureVM;
            InitializeComponent();
            this.DataContext = myViewModel;
            foreach (var subView in myViewModel.ConditionViewDictionary.Values)
            {
                conditionGrid.Children.Add(subView);
            }
        }
    }
}
