/*
 * A WPF user control that lists tolerance tables and hands its check-box, focus and spin events to
 * a view model built from the collection it is given. The constructor builds that model and makes
 * it the DataContext. When the DataContext changes, the list is bound to the model's
 * EditingToleranceList.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace UI
{
    /// <summary>
    /// ToleranceListView_M6_V1_1.xaml の相互作用ロジック
    /// </summary>
    public partial class ToleranceListView_M6_V1_1 : UserControl
    {
        #region ## Public property ##
        public static double ToleranceDecimalUpDownWidth { get; } = 60.0;
        public static double ToleranceGridViewColumnWidth { get; } = 105.0;
        #endregion

        #region ## Private field ##
        private ToleranceListViewModel_M6 _toleranceListViewModel;
        #endregion

        #region ## Constructor ##
        public ToleranceListView_M6_V1_1(ObservableCollection<InstDefaultSettingsViewModel_M6.ToleranceTableForDisplay> toleranceTables)
        {
            // This runs first so that named elements such as ToleranceList exist before any
            // handler reaches them.
            InitializeComponent();

            this._toleranceListViewModel = new ToleranceListViewModel_M6(toleranceTables);

            this.DataContext = this._toleranceListViewModel;
        }
        #endregion

        #region ## Event handler ##
        private void UpperCheckBox_Click(object sender, RoutedEventArgs e)
        {
            this._toleranceListViewModel.CheckActiveUpper(sender, e);
        }

        private void LowerCheckBox_Click(object sender, RoutedEventArgs e)
        {
            this._toleranceListViewModel.CheckActiveLower(sender, e);
        }

        private void Upper_LostFocus(object sender, RoutedEventArgs e)
        {
            // Null stands in for the spin arguments, so the model checks the value with no spin
            // direction, unlike the Spinned handlers.
            this._toleranceListViewModel.CheckInputUpperValue(sender, null);
        }

        private void Lower_LostFocus(object sender, RoutedEventArgs e)
        {
            this._toleranceListViewModel.CheckInputLowerValue(sender, null);
        }

        private void Upper_Spinned(object sender, SpinEventArgs e)
        {
            this._toleranceListViewModel.CheckInputUpperValue(sender, e);
        }

        private void Lower_Spinned(object sender, SpinEventArgs e)
        {
            this._toleranceListViewModel.CheckInputLowerValue(sender, e);
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast gives null for any other DataContext type, and reading
            // EditingToleranceList then throws.
            ToleranceList.ItemsSource = (this.DataContext as ToleranceListViewModel_M6).EditingToleranceList;
        }
        #endregion
    }
}
