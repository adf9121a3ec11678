using System;
using System.Windows;
using System.Windows.Controls;
using UI;

namespace UI
{
    public partial class InstMeasurementSettingsViewer_25d_V1_2 : UserControl
    {
        /// <summary>
        /// The view model.
        /// </summary>
        InstMeasurementSettingsViewModel myViewModel = null;
        /// <summary>
        /// Kept so the measurement view model can ask this panel for the whole settings view model
        /// through CallGetInstSettingsViewModel.
        /// </summary>
        InstSettingsViewModel instSettingsViewModel = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstMeasurementSettingsViewer_25d_V1_2"/> class.
        /// </summary>
        public InstMeasurementSettingsViewer_25d_V1_2(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.MeasureVM;
            InitializeComponent();

            // The handler is attached before DataContext is set, so bindings that raise the
            // request during load already get an answer.
            this.myViewModel.CallGetInstSettingsViewModel += new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
            this.DataContext = this.myViewModel;
        }

        /// <summary>
        /// Called when [call get inst settings view model].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        /// <returns>InstSettingsViewModel.</returns>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            return this.instSettingsViewModel;
        }

        /// <summary>
        /// The finalizer detaches the handler; while the view model holds the handler the panel
        /// stays reachable, so this runs only once the view model is gone too.
        /// </summary>
        ~InstMeasurementSettingsViewer_25d_V1_2()
        {
            this.myViewModel.CallGetInstSettingsViewModel -= new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
        }
    }
}
