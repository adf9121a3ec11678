using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// System settings tab of the CM-700d, CM-700d-U and CM-600d.
    /// </summary>
    public partial class InstSystemSettingsViewer_700d : UserControl
    {
        private InstSystemSettingViewModel_700d myViewModel;

        public InstSystemSettingsViewer_700d(InstSettingsViewModel_700d vm)
        {
            myViewModel = vm.SystemVM;
            InitializeComponent();
            this.DataContext = myViewModel;
        }
    }
}
