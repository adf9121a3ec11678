/*
 * Hosts the system-settings screen: the constructor keeps the shared settings view model and binds
 * the screen to its SystemVM, so SystemVM must already exist when this view is built.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// システム設定のviewクラスクラス
    /// </summary>
    public partial class InstSystemSettingsViewer_M6_V1_0 : UserControl
    {
        // ViewModel
        private InstSystemSettingViewModel_M6 myViewModel;

        //viewmodel
        private InstSettingsViewModel_M6 instSettingsViewModel;

       
        /// <summary>
        /// 初期化処理を行います
        /// </summary>
        public InstSystemSettingsViewer_M6_V1_0(InstSettingsViewModel_M6 vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.SystemVM;

            // コントロールの初期化
            this.InitializeComponent();
            // データバインド
            this.DataContext = this.myViewModel;
        }
    }
}
