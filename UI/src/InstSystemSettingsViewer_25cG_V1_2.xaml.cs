using System.Windows;
using System.Windows.Controls;

namespace UI
{
    public partial class InstSystemSettingsViewer_25cG_V1_2 : UserControl
    {
        /// <summary>
        /// The view model.
        /// </summary>
        InstSystemSettingViewModel myViewModel = null;
        /// <summary>
        /// Held alongside SystemVM; this panel binds only to SystemVM and reads nothing else from
        /// it.
        /// </summary>
        InstSettingsViewModel instSettingsViewModel = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstSystemSettingsViewer_25cG_V1_2"/> class.
        /// </summary>
        public InstSystemSettingsViewer_25cG_V1_2(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.SystemVM;

            // InitializeComponent runs first so the XAML elements exist before the data context is
            // applied to them.
            InitializeComponent();
            this.DataContext = this.myViewModel;
        }
    }
}
