/*
 * Builds a group settings control from the page's settings view model. The control keeps the model
 * but binds its xaml to vm.GroupVM, so vm must be non-null and that group view model should be
 * ready before construction.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstGroupSettingsViewer_25cG_V1_1.xaml
    /// </summary>
    public partial class InstGroupSettingsViewer_25cG_V1_1 : UserControl
    {
        #region Constructors

        public InstGroupSettingsViewer_25cG_V1_1(InstSettingsViewModel vm)
        {
            // store viewmodel
            instSettingsViewModel = vm;
            myViewModel = vm.GroupVM;
            // initialize xaml
            InitializeComponent();
            // set datacontext for xaml
            DataContext = myViewModel;
        }

        #endregion

        #region Data members

        private readonly InstGroupSettingsViewModel myViewModel;
        private readonly InstSettingsViewModel instSettingsViewModel;

        #endregion
    }
}
