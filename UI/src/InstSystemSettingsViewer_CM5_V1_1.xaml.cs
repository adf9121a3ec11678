/*
 * Builds a WPF system settings control: the constructor keeps the given view model and its
 * SystemVM child, loads the XAML, then binds the control to that child.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// V1.1バージョンのInstSystemSettingsViewer_CM5ユーザコントロール
    /// </summary>
    public partial class InstSystemSettingsViewer_CM5_V1_1 : UserControl
    {
        private readonly InstSystemSettingViewModel_CM5 _myViewModel;

        private readonly InstSettingsViewModel_CM5 _instSettingsViewModel;

        /// <summary>
        /// InstSystemSettingsViewer_CM5の新しいインスタンスを初期化します。
        /// </summary>
        public InstSystemSettingsViewer_CM5_V1_1(InstSettingsViewModel_CM5 vm)
        {
            _instSettingsViewModel = vm;
            // A null vm throws here, before any XAML loads.
            _myViewModel = vm.SystemVM;

            InitializeComponent();

            this.DataContext = _myViewModel;
        }
    }
}
