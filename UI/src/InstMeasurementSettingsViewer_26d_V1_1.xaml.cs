/*
 * Code-behind for a measurement-settings view whose XAML binds to the MeasureVM of the given
 * InstSettingsViewModel. The control answers that view model's CallGetInstSettingsViewModel
 * request with the parent settings object, subscribing after InitializeComponent and unsubscribing
 * when finalized.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstMeasurementSettingsViewer_26d_V1_1.xaml
    /// </summary>
    public partial class InstMeasurementSettingsViewer_26d_V1_1 : UserControl
    {
        private InstMeasurementSettingsViewModel myViewModel = null;
        private InstSettingsViewModel instSettingsViewModel;
        public InstMeasurementSettingsViewer_26d_V1_1(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            // A null vm throws here, before any XAML is loaded.
            myViewModel = vm.MeasureVM;
            InitializeComponent();
            myViewModel.CallGetInstSettingsViewModel += new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
            this.DataContext = myViewModel;
        }

        /// <summary>
        /// Gives the view model a path back to its parent settings object.
        /// </summary>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            return instSettingsViewModel;
        }

        ~InstMeasurementSettingsViewer_26d_V1_1()
        {
            // Delegate equality by target and method makes this new instance undo the
            // subscription.
            myViewModel.CallGetInstSettingsViewModel -= new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
        }

    }
}
