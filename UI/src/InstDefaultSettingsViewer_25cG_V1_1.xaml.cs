/*
 * Builds a control that keeps the given settings view model and binds its xaml to it. It also
 * creates a ToleranceListView from the view model's SCIEToleranceDataTable and places it in
 * toleranceGrid. When the control loads, that tolerance view's DataContext is replaced with a new
 * ToleranceListViewModel built from ToleranceDataTable.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace UI
{
    /// <summary>
    /// Interaction logic for InstDefaultSettingsViewer_25cG_V1_1.xaml
    /// </summary>
    public partial class InstDefaultSettingsViewer_25cG_V1_1
    {
        #region Constructors

        public InstDefaultSettingsViewer_25cG_V1_1(InstDefaultSettingsViewModel vm)
        {
            // store viewmodel
            myViewModel = vm;
            // initialize xaml
            InitializeComponent();
            // set datacontext for xaml
            DataContext = myViewModel;
            // The tolerance view has to be created here, because the Loaded handler below reads
            // _toleranceListView.
            _toleranceListView = new ToleranceListView(myViewModel.SCIEToleranceDataTable);
            toleranceGrid.Content = _toleranceListView;
        }

        #endregion

        #region Methods

        /// <summary> Load event handler. </summary>

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded runs after the constructor, so _toleranceListView is already set. Each load
            // builds a new ToleranceListViewModel.
            _toleranceListView.DataContext = new ToleranceListViewModel(myViewModel.ToleranceDataTable);
        }

        #endregion

        #region Data members

        private readonly InstDefaultSettingsViewModel myViewModel;

        private ToleranceListView _toleranceListView;
        #endregion
    }
}
