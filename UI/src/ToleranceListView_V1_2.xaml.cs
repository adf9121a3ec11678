/*
 * Tolerance list editor that checks user input in code-behind. Each row is a
 * ToleranceTableForDisplay holding two upper/lower limit pairs. Clicking a limit's check box while
 * the other limit of its pair is active calls IsUpperisLargerThanLower, and the box is unticked if
 * that check fails. Spin and lost-focus events on the limit inputs go to the view model's
 * CheckInput methods. Ticking a default-selection box beyond 14 selected rows shows a warning and
 * unticks it. Validation goes to the view model built in the constructor, while the items and the
 * selection count follow the current DataContext.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using System.Linq;

namespace UI
{
    public partial class ToleranceListView_V1_2 : UserControl
    {

        #region work members
        /// <summary>
        /// Assigned only in the constructor, so validation calls and the warning dialog keep using
        /// it even after DataContext is replaced.
        /// </summary>
        ToleranceListViewModel _toleranceListViewModel = null;
        #endregion

        public ToleranceListView_V1_2(ObservableCollection<InstDefaultSettingsViewModel.ToleranceTableForDisplay> toleranceTables)
        {
            InitializeComponent();
            _toleranceListViewModel = new ToleranceListViewModel(toleranceTables);
            DataContext = _toleranceListViewModel;
        }

        private void Upper1CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Tag carries the row that the check box belongs to.
            var toleranceTable = ((CheckBox)sender).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay;
            // Click follows the toggle, so the check runs on untick as well as tick, and a failure
            // leaves the box cleared either way.
            if ((bool)toleranceTable.IsLowerActive1.Value)
            {
                var IsValid = _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit1.Value, toleranceTable.LowerLimit1.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString);
                if (!IsValid)
                {
                    ((CheckBox)sender).IsChecked = false;
                    return;
                }
            }
        }

        private void Lower1CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var toleranceTable = ((CheckBox)sender).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay;
            // Mirror of the upper check: the lower box of pair 1 is validated only when pair 1's
            // upper limit is active.
            if ((bool)toleranceTable.IsUpperActive1.Value)
            {
                var IsValid = _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit1.Value, toleranceTable.LowerLimit1.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString);
                if (!IsValid)
                {
                    ((CheckBox)sender).IsChecked = false;
                    return;
                }
            }
        }

        private void Upper2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var toleranceTable = ((CheckBox)sender).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay;
            // Same check for pair 2, run only when its lower limit is active.
            if ((bool)toleranceTable.IsLowerActive2.Value)
            {
                var IsValid = _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit2.Value, toleranceTable.LowerLimit2.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString);
                if (!IsValid)
                {
                    ((CheckBox)sender).IsChecked = false;
                    return;
                }
            }
        }

        private void Lower2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var toleranceTable = ((CheckBox)sender).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay;
            // Same check for pair 2's lower box, run only when its upper limit is active.
            if ((bool)toleranceTable.IsUpperActive2.Value)
            {
                var IsValid = _toleranceListViewModel.IsUpperisLargerThanLower(toleranceTable.UpperLimit2.Value, toleranceTable.LowerLimit2.Value, toleranceTable.DecimalIncrement, toleranceTable.DecimalFormatString);
                if (!IsValid)
                {
                    ((CheckBox)sender).IsChecked = false;
                    return;
                }
            }
        }

        private void Upper1_LostFocus(object sender, RoutedEventArgs e)
        {
            // Lost focus passes null where the spin events pass their SpinEventArgs.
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
            // Spin events forward their arguments to the same check that lost focus uses.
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
            // Reads EditingToleranceList from the new DataContext, so replacing the view model, as
            // the default-settings viewer does on Loaded, swaps the rows shown.
            ToleranceList.ItemsSource = (DataContext as ToleranceListViewModel).EditingToleranceList;
        }

		private void SelectedToleranceCheckBox_Click(object sender, RoutedEventArgs e)
		{
            // Counted after this click has toggled the box, so the new selection is included. With
            // 14 rows already selected, ticking one more gives 15, which is over 14, so the
            // warning appears and the box is cleared.
            int SetToleranceCount = (DataContext as ToleranceListViewModel).EditingToleranceList.Count(x => x.IsSelectedDefault.Value ==true);

            if (SetToleranceCount > 14)
            {
                _toleranceListViewModel.ShowOverSetToleranceCountWarningDialog();
                ((CheckBox)sender).IsChecked = false;
            }
        }

    }

}
