/*
 * Code-behind for a measurement-settings view whose DataContext is the MeasureVM of the supplied
 * InstSettingsViewModel. After the XAML loads, it answers the view model's
 * CallGetInstSettingsViewModel request with that parent object, and it detaches the handler on
 * finalization.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstMeasurementSettingsViewer_25d_V1_1.xaml
    /// </summary>
    public partial class InstMeasurementSettingsViewer_25d_V1_1 : UserControl
    {
        private InstMeasurementSettingsViewModel myViewModel = null;
        private InstSettingsViewModel instSettingsViewModel;
        public InstMeasurementSettingsViewer_25d_V1_1(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.MeasureVM;
            InitializeComponent();
            // Hooked after InitializeComponent, so a request raised while the XAML is loading gets
            // no answer from this control.
            myViewModel.CallGetInstSettingsViewModel += new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
            this.DataContext = myViewModel;
        }

        /// <summary>
        /// Returns the settings object stored by the constructor, not one looked up from sender.
        /// </summary>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            return instSettingsViewModel;
        }

        ~InstMeasurementSettingsViewer_25d_V1_1()
        {
            // Removal matches the earlier subscription by target and method, even though the
            // delegate is a new instance.
            myViewModel.CallGetInstSettingsViewModel -= new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
        }

    }
}
