using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// System setting settings user control
    /// </summary>
    public partial class InstSystemSettingsViewer_M6_V1_1 : UserControl
    {
        //View models
        InstSystemSettingViewModel_M6 myViewModel;
        InstSettingsViewModel_M6 instSettingsViewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vm">Base view model</param>
        public InstSystemSettingsViewer_M6_V1_1(InstSettingsViewModel_M6 vm)
        {
            instSettingsViewModel = vm;
            // The control binds to the system-setting part of the base view model, so its edits
            // land in vm.SystemVM.
            myViewModel = vm.SystemVM;

            InitializeComponent();

            // DataContext is set after InitializeComponent, so XAML bindings resolve against
            // SystemVM, not the base view model.
            this.DataContext = myViewModel;
        }
    }
}
