using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Default tolerance tab of the CM-M6: the tolerance lists of observer/illuminant 1 and 2.
    /// The lists are built over the view model's collections, which fill once the tolerance
    /// data has been read.
    /// </summary>
    public partial class InstDefaultSettingsViewer_M6 : UserControl
    {
        private InstDefaultSettingsViewModel_M6 myViewModel;

        public InstDefaultSettingsViewer_M6(InstDefaultSettingsViewModel_M6 vm)
        {
            myViewModel = vm;
            InitializeComponent();
            this.DataContext = myViewModel;
            toleranceGrid1.Content = new ToleranceListView_M6_V1_1(myViewModel.ObsIllmiToleranceDataTable);
            toleranceGrid2.Content = new ToleranceListView_M6_V1_1(myViewModel.ObsIllmi2ToleranceDataTable);
        }
    }
}
