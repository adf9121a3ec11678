/*
 * Hosts the default instrument settings panel. The constructor takes DefaultVM from the shared
 * settings view model and binds it as the DataContext. It then places a ToleranceListView, built
 * over that view model's SCIEToleranceDataTable, into toleranceGrid. Checking Primary or Secondary
 * gives that list a new ToleranceListViewModel over the same table.
 */
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace UI
{
    /// <summary>
    /// InstDefaultSettingsViewer_23d.xaml の相互作用ロジック
    /// </summary>
    public partial class InstDefaultSettingsViewer_23d : UserControl
    {
        private InstDefaultSettingsViewModel myViewModel;
        private ToleranceListView _toleranceListView;

        //////////////////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////////////////
        public InstDefaultSettingsViewer_23d(InstSettingsViewModel vm)
        {
            myViewModel = vm.DefaultVM;  // It must be set before InitializeComponent().

            InitializeComponent();

            this.DataContext = myViewModel;

            _toleranceListView = new ToleranceListView(myViewModel.SCIEToleranceDataTable);
            toleranceGrid.Content = _toleranceListView;
        }

        private void Primary_Checked(object sender, RoutedEventArgs e)
        {
            // Only the list's DataContext is swapped, so the same ToleranceListView stays in
            // toleranceGrid; Secondary_Checked does exactly the same.
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }

        private void Secondary_Checked(object sender, RoutedEventArgs e)
        {
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.SCIEToleranceDataTable);
        }
    }
}
