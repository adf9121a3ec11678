/*
 * Code-behind of the instrument default-settings panel: it binds to the settings view model's
 * DefaultVM and puts, in toleranceGrid, a ToleranceListView_V1_2 built over its SCIE tolerance
 * table.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstDefaultSettingsViewer_25d_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstDefaultSettingsViewer_25d_V1_2 : UserControl
    {
        InstDefaultSettingsViewModel myViewModel;
        InstSettingsViewModel instSettingsViewModel;
        ToleranceListView_V1_2 _toleranceListView;

        public InstDefaultSettingsViewer_25d_V1_2(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.DefaultVM;
            // The named elements, toleranceGrid among them, are created here, so the grid is
            // filled only after this call.
            InitializeComponent();
            this.DataContext = myViewModel;
            _toleranceListView = new ToleranceListView_V1_2(myViewModel.SCIEToleranceDataTable);
            toleranceGrid.Content = _toleranceListView;
        }

        private void Primary_Checked(object sender, RoutedEventArgs e)
        {

            // Primary and Secondary both rebuild the tolerance view's context from the same SCIE
            // table, so the displayed source stays the same after either selection.
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }

        private void Secondary_Checked(object sender, RoutedEventArgs e)
        {
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }
    }
}
