using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Display condition setting user control.
    /// </summary>
    public partial class InstDisplayConditionViewer_M6_V1_0 : UserControl
    {
        InstDisplayConditionViewModel_M6 myViewModel;
        InstSettingsViewModel_M6 instSettingsViewModel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="vm">Base View Model.</param>
        public InstDisplayConditionViewer_M6_V1_0(InstSettingsViewModel_M6 vm)
        {
            instSettingsViewModel = vm;
            // This control shares DisplayVM with the other display-condition control, so both edit
            // the same display settings.
            myViewModel = vm.DisplayVM;

            InitializeComponent();

            // DataContext is set after InitializeComponent, so XAML bindings resolve against
            // DisplayVM, not the base view model.
            this.DataContext = myViewModel;
        }
    }
}
