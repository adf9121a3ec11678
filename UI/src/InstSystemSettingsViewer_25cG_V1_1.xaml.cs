/*
 * Shows the system settings panel for the 25cG V1_1 instrument by binding SystemVM from the shared
 * settings view model as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstSystemSettingsViewer_25cG_V1_1.xaml の相互作用ロジック
    /// </summary>
    public partial class InstSystemSettingsViewer_25cG_V1_1 : UserControl
    {
        private InstSystemSettingViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;

        //////////////////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////////////////
        public InstSystemSettingsViewer_25cG_V1_1(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            // As in the V1_0 variant, no CallGetInstSettingsViewModel handler is attached here.
            myViewModel = vm.SystemVM;  // It must be set before InitializeComponent().

            InitializeComponent();
            
            this.DataContext = myViewModel;
        }
    }
}
