/*
 * Hosts the tolerance list and routes its control events to ToleranceListViewModel_700d, which
 * owns the ordering rules. Check box clicks and focus loss pass no spin arguments, so a bad pair
 * there shows the warning dialog. Spin events pass their arguments and are corrected without one.
 * The list's items come from the view model's EditingToleranceList, which is the collection passed
 * to the constructor.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Xceed.Wpf.Toolkit;
using System.Diagnostics.CodeAnalysis;
using Control;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// List for editing the upper and lower tolerance limits, keeping each upper limit above its lower limit
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "needed by the function class")]
    public partial class ToleranceListView_700d : UserControl
    {
        /// <summary>
        /// Created once in the constructor and also set as DataContext; the event handlers call
        /// this field, not the current DataContext.
        /// </summary>
        private ToleranceListViewModel_700d _toleranceListViewModel;

        public ToleranceListView_700d(ObservableCollection<InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay> toleranceTables)
        {
            this.InitializeComponent();
            _toleranceListViewModel = new ToleranceListViewModel_700d(toleranceTables);
            this.DataContext = _toleranceListViewModel;
        }

        #region EVENTS

        /// <summary>
        /// Runs on every click, whether it checks or unchecks. When lower limit 1 is active and
        /// upper is not above lower at display precision, the warning is shown and the box is set
        /// back to unchecked.
        /// </summary>
        private void Upper1CheckBox_Click(object sender, RoutedEventArgs e)
        {
            InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay display =
                (InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay)(((CheckBox)sender).Tag);
            if (!display.IsLowerActive1.Value) return;
            if (!_toleranceListViewModel.IsUpperisLargerThanLower(display.UpperLimit1.Value,
                display.LowerLimit1.Value, display.DecimalIncrement,
                display.DecimalFormatString))
                ((CheckBox)sender).IsChecked = false;
        }

        /// <summary>
        /// Same check from the lower side, made only while upper limit 1 is active.
        /// </summary>
        private void Lower1CheckBox_Click(object sender, RoutedEventArgs e)
        {
            InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay display =
                (InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay)(((CheckBox)sender).Tag);
            if (!display.IsUpperActive1.Value) return;
            if (!_toleranceListViewModel.IsUpperisLargerThanLower(display.UpperLimit1.Value,
                display.LowerLimit1.Value, display.DecimalIncrement,
                display.DecimalFormatString))
                ((CheckBox)sender).IsChecked = false;
        }

        /// <summary>
        /// Pair 2 version of the upper check box rule, made only while lower limit 2 is active.
        /// </summary>
        private void Upper2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay display =
                (InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay)(((CheckBox)sender).Tag);
            if (!display.IsLowerActive2.Value) return;
            if (!_toleranceListViewModel.IsUpperisLargerThanLower(display.UpperLimit2.Value,
                display.LowerLimit2.Value, display.DecimalIncrement,
                display.DecimalFormatString))
                ((CheckBox)sender).IsChecked = false;
        }

        /// <summary>
        /// Pair 2 version of the lower check box rule, made only while upper limit 2 is active.
        /// </summary>
        private void Lower2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay display =
                (InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay)(((CheckBox)sender).Tag);
            if (!display.IsUpperActive2.Value) return;
            if (!_toleranceListViewModel.IsUpperisLargerThanLower(display.UpperLimit2.Value,
                display.LowerLimit2.Value, display.DecimalIncrement,
                display.DecimalFormatString))
                ((CheckBox)sender).IsChecked = false;
        }

        /// <summary>
        /// Null spin arguments select the focus-loss path: a dialog on a bad pair and a correction
        /// of one increment.
        /// </summary>
        private void Upper1_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.ValidateInputUpperValueObsIll1(sender, null);
        }

        private void Lower1_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.ValidateInputLowerValueObsIll1(sender, null);
        }

        private void Upper2_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.ValidateInputUpperValueObsIll2(sender,null);
        }

        private void Lower2_LostFocus(object sender, RoutedEventArgs e)
        {
            _toleranceListViewModel.ValidateInputLowerValueObsIll2(sender, null);
        }

        /// <summary>
        /// The spin arguments carry the direction, so the view model checks the value one step
        /// ahead and corrects it without a dialog.
        /// </summary>
        private void Upper1_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.ValidateInputUpperValueObsIll1(sender, e);
        }

        private void Lower1_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.ValidateInputLowerValueObsIll1(sender, e);
        }

        private void Upper2_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.ValidateInputUpperValueObsIll2(sender, e);
        }

        private void Lower2_Spinned(object sender, SpinEventArgs e)
        {
            _toleranceListViewModel.ValidateInputLowerValueObsIll2(sender, e);
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as cast yields null for any DataContext of another type.
            ToleranceList.ItemsSource = (this.DataContext as ToleranceListViewModel_700d).EditingToleranceList;
        }
        #endregion

    }
}
