using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// One default tolerance area of the CM-700d: the SCI and SCE tolerance lists.
    /// </summary>
    public partial class InstDefaultSettingsViewerSub_700d : UserControl
    {
        public InstDefaultSettingsViewSubModel_700d MyViewModel { get; }

        public InstDefaultSettingsViewerSub_700d(InstDefaultSettingsViewSubModel_700d vm)
        {
            this.MyViewModel = vm;
            InitializeComponent();
            this.DataContext = this.MyViewModel;
            sciToleranceGrid.Content = new ToleranceListView_700d(MyViewModel.SCIToleranceDataTable);
            sceToleranceGrid.Content = new ToleranceListView_700d(MyViewModel.SCEToleranceDataTable);
        }
    }
}
