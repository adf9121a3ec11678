/*
 * Shows group settings: the constructor keeps the whole settings view model but binds the control
 * to its GroupVM child. DataContext is assigned after InitializeComponent, once the XAML elements
 * exist.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstGroupSettingsViewer_25cG_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstGroupSettingsViewer_25cG_V1_2 : UserControl
    {
        #region  members

        private InstGroupSettingsViewModel myViewModel = null;
        private InstSettingsViewModel instSettingsViewModel = null;
        #endregion
        public InstGroupSettingsViewer_25cG_V1_2(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.GroupVM;
            InitializeComponent();
            this.DataContext = myViewModel;
        }
    }
}
