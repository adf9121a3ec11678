/*
 * Edits tolerance rows, each holding two upper/lower limit pairs with an active flag per limit.
 * Ticking one limit's box while the opposite limit of the same pair is active runs the view
 * model's upper-versus-lower check, and the tick is undone if the check fails. Leaving or spinning
 * a limit field hands that field to the view model's per-field input check.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace UI
{
    /// <summary>
    /// ToleranceListView.xaml の相互作用ロジック
    /// </summary>
    public partial class ToleranceListView : UserControl
    {
        private ToleranceListViewModel _toleranceListViewModel;
        public ToleranceListView(ObservableCollection<InstDefaultSettingsViewModel.ToleranceTableForDisplay> toleranceTables)
        {
            // InitializeComponent runs first, so named elements such as ToleranceList exist before
            // DataContext is set.
            InitializeComponent();
            _toleranceListViewModel = new ToleranceListViewModel(toleranceTables);
            DataContext = _toleranceListViewModel;
        }

        private void Upper1CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            // Each checkbox's Tag carries the row it belongs to; a Tag of any other type makes
            // this cast throw.
            var toleranceTable = (InstDefaultSettingsViewModel.ToleranceTableForDisplay)checkBox.Tag;

            // Click fires after the box has already toggled, so setting IsChecked to false undoes
            // the tick. If IsLowerActive1 is false, && skips the check and the tick stands. If it
            // is true and the check returns false for UpperLimit1 and LowerLimit1, the box ends up
            // unchecked.
            if (toleranceTable.IsLowerActive1.Value && _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit1.Value, toleranceTable.LowerLimit1.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString, null) == false)
                checkBox.IsChecked = false;
        }
        private void Lower1CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            var toleranceTable = (InstDefaultSettingsViewModel.ToleranceTableForDisplay)checkBox.Tag;

            // This mirrors the upper case: the opposite upper flag gates the same comparison, and
            // the arguments are still passed upper first.
            if (toleranceTable.IsUpperActive1.Value && _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit1.Value, toleranceTable.LowerLimit1.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString, null) == false)
                checkBox.IsChecked = false;
        }
        private void Upper2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            var toleranceTable = (InstDefaultSettingsViewModel.ToleranceTableForDisplay)checkBox.Tag;

            // The same rule applies to the second limit pair, using UpperLimit2 and LowerLimit2.
            if (toleranceTable.IsLowerActive2.Value && _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit2.Value, toleranceTable.LowerLimit2.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString, null) == false)
                checkBox.IsChecked = false;
        }
        private void Lower2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            var toleranceTable = (InstDefaultSettingsViewModel.ToleranceTableForDisplay)checkBox.Tag;

            if (toleranceTable.IsUpperActive2.Value && _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit2.Value, toleranceTable.LowerLimit2.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString, null) == false)
                checkBox.IsChecked = false;
        }

        private void Upper1_LostFocus(object sender, RoutedEventArgs e)
        {
            // A focus loss has no spin data, so null is passed where the spin handlers pass their
            // SpinEventArgs.
            _toleranceListViewModel.CheckInputUpperValue1(sender, null);
        }
        private void Lower1_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.CheckInputLowerValue1(sender, null);
        }
        private void Upper2_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.CheckInputUpperValue2(sender, null);
        }
        private void Lower2_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.CheckInputLowerValue2(sender, null);
        }

        private void Upper1_Spinned(object sender, SpinEventArgs e)
        {
            // Spinner clicks go to the same per-field check as a focus loss, this time with the
            // spin arguments.
            _toleranceListViewModel.CheckInputUpperValue1(sender, e);
        }
        private void Lower1_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.CheckInputLowerValue1(sender, e);
        }
        private void Upper2_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.CheckInputUpperValue2(sender, e);
        }
        private void Lower2_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.CheckInputLowerValue2(sender, e);
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Points the grid at EditingToleranceList of the new view model, for example when
            // InstDefaultSettingsViewer_23d assigns one. The DataContext must be a
            // ToleranceListViewModel; otherwise the as-cast yields null and this line throws.
            ToleranceList.ItemsSource = (this.DataContext as ToleranceListViewModel).EditingToleranceList;
        }
    }
}
