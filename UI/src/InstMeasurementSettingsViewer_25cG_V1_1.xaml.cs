/*
 * Code-behind for a measurement-settings view bound to the MeasureVM of a given
 * InstSettingsViewModel. The constructor hooks the view model's CallGetInstSettingsViewModel
 * request, so the view model can reach its parent settings object through this control, and the
 * finalizer unhooks it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstMeasurementSettingsViewer_25cG_V1_1.xaml
    /// </summary>
    public partial class InstMeasurementSettingsViewer_25cG_V1_1 : UserControl
    {
        private InstMeasurementSettingsViewModel myViewModel = null;
        private InstSettingsViewModel instSettingsViewModel;
        public InstMeasurementSettingsViewer_25cG_V1_1(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            // vm must not be null, because MeasureVM is read from it straight away.
            myViewModel = vm.MeasureVM;
            myViewModel.CallGetInstSettingsViewModel += new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
            InitializeComponent();
            this.DataContext = myViewModel;
        }

        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            return instSettingsViewModel;
        }

        ~InstMeasurementSettingsViewer_25cG_V1_1()
        {
            // A fresh delegate instance still removes the earlier handler, because delegates
            // compare equal by target and method.
            myViewModel.CallGetInstSettingsViewModel -= new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
        }

    }
}
