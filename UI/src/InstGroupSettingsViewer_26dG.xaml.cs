using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstGroupSettingsViewer_26dG.xaml
    /// </summary>
    public partial class InstGroupSettingsViewer_26dG : UserControl
    {
        #region Constructors

        internal InstGroupSettingsViewer_26dG()
            : this(null)
        {
        }

        public InstGroupSettingsViewer_26dG(InstSettingsViewModel vm)
        {
            // store viewmodel
            instSettingsViewModel = vm;
            // GroupVM is read during construction when vm is given. The xaml binds to this
            // group view model, not to vm.
            myViewModel = vm?.GroupVM;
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
