/*
 * Wires this layout's system settings markup to the shared system view model. It stores the parent
 * InstSettingsViewModel, takes SystemVM from it as the data context, and attaches a handler that
 * returns the stored parent. The finalizer detaches that handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Code behind for InstSystemSettingsViewer_26d_V1_2.xaml
    /// 
    /// </summary>
    public partial class InstSystemSettingsViewer_26d_V1_2 : UserControl
    {
        #region Properties
        InstSystemSettingViewModel myViewModel;
        InstSettingsViewModel instSettingsViewModel;
        #endregion

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vm"></param>
        public InstSystemSettingsViewer_26d_V1_2(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.SystemVM;

            InitializeComponent();
            myViewModel.CallGetInstSettingsViewModel += OnCallGetInstSettingsViewModel;
            // Assigned last, after the markup exists and the handler is attached, so the page
            // binds to SystemVM from this point on.
            this.DataContext = myViewModel;
        }

        /// <summary>
        /// get method returning instSettingsViewModel to systemVM
        /// </summary>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            return this.instSettingsViewModel;
        }

        ~InstSystemSettingsViewer_26d_V1_2()
        {
            myViewModel.CallGetInstSettingsViewModel -= OnCallGetInstSettingsViewModel;
        }
        #endregion
    }
}
