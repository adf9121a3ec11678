/*
 * Hosts the default-settings view. The constructor binds the control to its view model and places
 * a tolerance list built from SCIEToleranceDataTable into toleranceGrid. The Loaded handler later
 * replaces that list's DataContext with a view model built from ToleranceDataTable.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstDefaultSettingsViewer_25cG_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstDefaultSettingsViewer_25cG_V1_2 : UserControl
    {
        #region  members

        private InstDefaultSettingsViewModel myViewModel = null;

        private ToleranceListView_V1_2 _toleranceListView;
        #endregion

        public InstDefaultSettingsViewer_25cG_V1_2(InstDefaultSettingsViewModel vm)
        {
            myViewModel = vm;
            InitializeComponent();
            this.DataContext = myViewModel;
            _toleranceListView = new ToleranceListView_V1_2(myViewModel.SCIEToleranceDataTable);
            toleranceGrid.Content = _toleranceListView;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded runs after the constructor, so this rebinding replaces the list's first view
            // model, and the rows shown change with it.
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.ToleranceDataTable);
        }

    }
}
