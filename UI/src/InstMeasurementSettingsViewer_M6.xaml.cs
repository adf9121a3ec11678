/*
 * Binds the CM-M6 measurement tab to the MeasureVM of the given settings view model and keeps that
 * parent view model in a field.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Measurement condition tab of the CM-M6.
    /// </summary>
    public partial class InstMeasurementSettingsViewer_M6 : UserControl
    {
        InstMeasurementSettingsViewModel_M6 myViewModel;
        InstSettingsViewModel_M6 instSettingsViewModel;

        public InstMeasurementSettingsViewer_M6(InstSettingsViewModel_M6 vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.MeasureVM;
            InitializeComponent();
            this.DataContext = myViewModel;
        }
    }
}
