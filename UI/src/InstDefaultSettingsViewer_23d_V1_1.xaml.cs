/*
 * Code-behind of the instrument default-settings panel: it binds to the settings view model's
 * DefaultVM and shows a ToleranceListView_V1_2 over its SCIE tolerance table in toleranceGrid.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstDefaultSettingsViewer_23d_V1_1.xaml の相互作用ロジック
    /// </summary>
    public partial class InstDefaultSettingsViewer_23d_V1_1 : UserControl
    {
        InstDefaultSettingsViewModel myViewModel;
        ToleranceListView_V1_2 _toleranceListView;

        public InstDefaultSettingsViewer_23d_V1_1(InstSettingsViewModel vm)
        {
            myViewModel = vm.DefaultVM;
            // toleranceGrid only exists after this call, so the list view is attached afterwards.
            InitializeComponent();
            this.DataContext = myViewModel;
            _toleranceListView = new ToleranceListView_V1_2(myViewModel.SCIEToleranceDataTable);
            toleranceGrid.Content = _toleranceListView;
        }

        private void Primary_Checked(object sender, RoutedEventArgs e)
        {
            // Both radio handlers set a new ToleranceListViewModel over the same table, so the
            // list is rebound, not switched to other data.
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }

        private void Secondary_Checked(object sender, RoutedEventArgs e)
        {
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }
    }
}
