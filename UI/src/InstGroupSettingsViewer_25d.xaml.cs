/*
 * Builds a group settings control that stores the whole settings view model. Its xaml binds to
 * vm.GroupVM, which is read once here, so vm must not be null.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstGroupSettingsViewer_25d.xaml
    /// </summary>
    public partial class InstGroupSettingsViewer_25d : UserControl
    {
        #region Constructors

        public InstGroupSettingsViewer_25d(InstSettingsViewModel vm)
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
