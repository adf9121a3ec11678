/*
 * Hosts the CM5 measurement settings page: it keeps the shared instrument settings view model and
 * binds the page to that model's MeasureVM after InitializeComponent.
 */
using System.Windows.Controls;

namespace UI
{
    public partial class InstMeasurementSettingsViewer_CM5 : UserControl
    {
        private InstMeasurementSettingsViewModel_CM5 _myViewModel;
        private InstSettingsViewModel_CM5 _instSettingsViewModel;

        public InstMeasurementSettingsViewer_CM5(InstSettingsViewModel_CM5 vm)
        {
            _instSettingsViewModel = vm;
            _myViewModel = vm.MeasureVM;
            InitializeComponent();
            this.DataContext = _myViewModel;
        }
    }
}
