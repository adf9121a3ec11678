using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Display condition setting user control.
    /// </summary>
    public partial class InstDisplayConditionViewer_M6_V1_1 : UserControl
    {
        InstDisplayConditionViewModel_M6 myViewModel;
        InstSettingsViewModel_M6 instSettingsViewModel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="vm">Base View Model.</param>
        public InstDisplayConditionViewer_M6_V1_1(InstSettingsViewModel_M6 vm)
        {
            instSettingsViewModel = vm;
            // The control edits the display-condition part of the base view model, so its edits
            // land in vm.DisplayVM.
            myViewModel = vm.DisplayVM;

            InitializeComponent();

            // DataContext is set after InitializeComponent, so XAML bindings resolve against
            // DisplayVM, not the base view model.
            this.DataContext = myViewModel;
        }
    }
}
