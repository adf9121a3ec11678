/*
 * Shows measurement settings bound to the MeasureVM child of a settings view model. It answers
 * that child's CallGetInstSettingsViewModel requests with the parent, so the child can reach the
 * whole settings object. The handler is subscribed in the constructor and removed in the
 * finalizer.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstMeasurementSettingsViewer_25cG_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementSettingsViewer_25cG_V1_2 : UserControl
    {
        #region  members

        private InstMeasurementSettingsViewModel myViewModel = null;

        private InstSettingsViewModel instSettingsViewModel = null;
        #endregion
        public InstMeasurementSettingsViewer_25cG_V1_2(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.MeasureVM;
            myViewModel.CallGetInstSettingsViewModel += OnCallGetInstSettingsViewModel;
            InitializeComponent();
            this.DataContext = myViewModel;

        }
        /// <summary>
        /// Returns the parent view model that was passed to the constructor.
        /// </summary>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            return instSettingsViewModel;
        }
        /// <summary>
        /// Removes the handler that the constructor added.
        /// </summary>
        ~InstMeasurementSettingsViewer_25cG_V1_2()
        {
            myViewModel.CallGetInstSettingsViewModel -= OnCallGetInstSettingsViewModel;
        }
    }
}
