/*
 * Shows the instrument group settings panel, taking GroupVM from the shared settings view model
 * and binding it as the DataContext once InitializeComponent has built the XAML tree.
 */
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstGroupSettingsViewer_23d.xaml の相互作用ロジック
    /// </summary>
    public partial class InstGroupSettingsViewer_23d : UserControl
    {
        private InstGroupSettingsViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;

        //////////////////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////////////////
        public InstGroupSettingsViewer_23d(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.GroupVM;
            
            InitializeComponent();
            
            // From here on, XAML bindings that have no source of their own resolve against
            // GroupVM.
            this.DataContext = myViewModel;
        }
    }
}
