/*
 * A user control bound to the DefaultVM of the InstSettingsViewModel it receives, hosting a
 * ToleranceListView over DefaultVM's SCIEToleranceDataTable inside toleranceGrid.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstDefaultSettingsViewer_25d.xaml
    /// </summary>
    public partial class InstDefaultSettingsViewer_25d : UserControl
    {
        private InstDefaultSettingsViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;
        private ToleranceListView _toleranceListView;

        public InstDefaultSettingsViewer_25d(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;

            myViewModel = vm.DefaultVM;
            InitializeComponent();
            DataContext = myViewModel;
            
            _toleranceListView = new ToleranceListView(myViewModel.SCIEToleranceDataTable);
            // toleranceGrid is created by InitializeComponent, so this must come after it.
            toleranceGrid.Content = _toleranceListView;
        }


        private void Primary_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Swaps in a fresh ToleranceListViewModel over the same collection, so its isEventCall
            // flag starts at true again; Secondary does the same.
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }
        private void Secondary_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }
    }
}
