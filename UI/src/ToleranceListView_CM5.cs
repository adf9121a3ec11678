/*
 * Keeps each tolerance row's upper limit above its lower limit while the user edits the limits in
 * spinner boxes or toggles the limit check boxes. The view sends lost-focus, spin and check-box
 * events to the view model, and passes null spin arguments on the lost-focus path. Limits are
 * compared at the row's display precision. On lost focus, a failing value is moved one increment
 * past the other limit and a warning dialog is shown; on a spin it is moved two increments past,
 * with no dialog. The shared isEventCall flag makes the first spin after a lost-focus correction
 * offset itself by one increment against its direction.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DradeVio.Hathor.Libs.Infrastructure;
using Xceed.Wpf.Toolkit;

namespace UI
{
  public class ToleranceListViewModel_CM5
  {
    public ObservableCollection<InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay> EditingToleranceList { get; }
    /// <summary>
    /// False only between a lost-focus correction and the next spin handled by either validator;
    /// both validators read it through IsOperationResult and then set it back to true.
    /// </summary>
    bool isEventCall = true;

    public ToleranceListViewModel_CM5(ObservableCollection<InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay> toleranceTableForDisplays)
    {
      EditingToleranceList = toleranceTableForDisplays;
    }

    /// <summary>
    /// Validates the upper limit of the row stored in the spinner's Tag; e is null when called on
    /// lost focus and carries the spin direction otherwise.
    /// </summary>
    public void ValidateInputUpperValueObsIll1(object sender, SpinEventArgs e)
    {
      InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay value = ((FrameworkElement)(sender as DecimalUpDown)).Tag as InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay;
      var data = sender as DecimalUpDown;

      if (value == null || data == null)
      {
        HathorAssert.Assert2(false, "value or data is null");
      }

      // After a lost-focus correction, the next spin only writes back the current value shifted
      // one increment against the spin direction.
      bool isOperated = IsOperationResult(value.UpperLimit.Value, value.DecimalIncrement, e, out decimal outInputValue);
      isEventCall = true;
      if (isOperated)
      {
        data.Value = outInputValue;
        return;
      }

      // With the lower limit switched off there is nothing to compare against.
      if (!value.IsLowerActive.Value)
      {
        return;
      }

      // For a spin, tests the value the upper limit will have after the step: 1.1 decreased by 0.1
      // gives 1.0.
      var upperAfterValue = GetAfterValue(value.UpperLimit.Value, value.DecimalIncrement, e);

      if (!IsUpperisLargerThanLower(upperAfterValue, value.LowerLimit.Value, value.DecimalIncrement, value.DecimalFormatString, e))
      {
        if (e != null)
        {
          // Spin case, no dialog: with lower 1.0 and increment 0.1 the upper becomes 1.2, leaving
          // room for the decreasing step that GetAfterValue anticipated.
          data.Value = (decimal)(value.LowerLimit.Value + value.DecimalIncrement + value.DecimalIncrement); return;
        }
        // Lost-focus case: the dialog has already been shown; the flag is cleared so the next spin
        // is offset, and the value becomes one increment above the lower limit.
        isEventCall = false;
        data.Value = (decimal)(value.LowerLimit.Value + value.DecimalIncrement);
      }
    }

    /// <summary>
    /// Mirror of the upper validator: it checks the lower limit only against an active upper limit
    /// and corrects downward, two increments below the upper on a spin and one below on lost focus.
    /// </summary>
    public void ValidateInputLowerValueObsIll1(object sender, SpinEventArgs e)
    {
      InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay value = ((FrameworkElement)(sender as DecimalUpDown)).Tag as InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay;
      var data = sender as DecimalUpDown;
      if (value == null || data == null)
      {
        HathorAssert.Assert2(false, "value or data is null");
      }

      bool isOperated = IsOperationResult(value.LowerLimit.Value, value.DecimalIncrement, e, out decimal outInputValue);
      isEventCall = true;
      if (isOperated)
      {
        data.Value = outInputValue;
        return;
      }
      if (!value.IsUpperActive.Value)
      {
        return;
      }

      var lowerAfterValue = GetAfterValue(value.LowerLimit.Value, value.DecimalIncrement, e);

      if (!IsUpperisLargerThanLower(value.UpperLimit.Value, lowerAfterValue, value.DecimalIncrement, value.DecimalFormatString, e))
      {
        if (e != null)
        {
          data.Value = (decimal)(value.UpperLimit.Value - value.DecimalIncrement - value.DecimalIncrement); return;
        }
        isEventCall = false;
        data.Value = (decimal)(value.UpperLimit.Value - value.DecimalIncrement);
      }
    }

    /// <summary>
    /// Formats both limits with the row's format string and parses them back before comparing, so
    /// differences the display hides count as equal. With format F1, 1.04 and 1.0 both become 1.0
    /// and the result is false. The dialog appears only when no spin arguments are given.
    /// </summary>
    public bool IsUpperisLargerThanLower(double upper, double lower, double increment, string format, SpinEventArgs e = null)
    {
      string formatter = "{0:" + format + "}";
      var toDecUpperValue = Convert.ToDecimal(string.Format(formatter, upper));
      var toDecLowerValue = Convert.ToDecimal(string.Format(formatter, lower));

      if (toDecUpperValue <= toDecLowerValue)
      {
        if (e == null)
        {
          ShowUpperLowerWarningDialog();
        }
        return false;

      }
      else
      {
        return true;
      }
    }


    /// <summary>
    /// Modal error dialog owned by the main window, skipped while the application property
    /// APP_CLOSING holds true.
    /// </summary>
    public void ShowUpperLowerWarningDialog()
    {
      if (Application.Current.Properties["APP_CLOSING"] != null)
      {
        if ((bool)Application.Current.Properties["APP_CLOSING"])
        {
          return;
        }
      }

      ErrorWindowView errorDialog = new ErrorWindowView("ID_INPUTVALIDATION_UPLOW", "ID_ERROR");
      errorDialog.Owner = Application.Current.MainWindow;
      errorDialog.ShowDialog();
    }

    /// <summary>
    /// Predicts the value after a spin step; with no spin arguments, or a direction other than
    /// Increase or Decrease, the input comes back unchanged.
    /// </summary>
    private double GetAfterValue(double pInputValue, double pDecimalIncrement, SpinEventArgs e)
    {
      if (e == null)
      {
        return pInputValue;
      }

      if (e.Direction == SpinDirection.Decrease)
      {
        return pInputValue - pDecimalIncrement;
      }
      else if (e.Direction == SpinDirection.Increase)
      {
        return pInputValue + pDecimalIncrement;
      }
      else
      {
        return pInputValue;
      }
    }

    /// <summary>
    /// Shifts the value one increment against the spin direction: Increase on 1.1 with increment
    /// 0.1 gives 1.0.
    /// </summary>
    private decimal EditInputValue(double pInputValue, double pDecimalIncrement, SpinEventArgs e)
    {
      var direction = pInputValue;
      if (e.Direction == SpinDirection.Increase)
      {
        direction -= pDecimalIncrement;
      }
      else if (e.Direction == SpinDirection.Decrease)
      {
        direction += pDecimalIncrement;
      }

      return (decimal)direction;
    }

    /// <summary>
    /// True only for a spin arriving while isEventCall is false; otherwise outValue is just the
    /// input converted to decimal.
    /// </summary>
    private bool IsOperationResult(double pInputValue, double pDecimalIncrement, SpinEventArgs e, out decimal outValue)
    {
      if ((!isEventCall) && e != null)
      {
        outValue = EditInputValue(pInputValue, pDecimalIncrement, e);
        return true;
      }

      outValue = (decimal)pInputValue;
      return false;
    }

  }

  /// <summary>
  /// ToleranceListView.xaml の相互作用ロジック
  /// </summary>
  public partial class ToleranceListView_CM5 : UserControl
  {
    ToleranceListViewModel_CM5 _toleranceListViewModel;

    public ToleranceListView_CM5(ObservableCollection<InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay> toleranceTables)
    {
      InitializeComponent();

      _toleranceListViewModel = new ToleranceListViewModel_CM5(toleranceTables);
      DataContext = _toleranceListViewModel;

    }

    /// <summary>
    /// Runs only while the lower limit is active; if upper is not above lower, the warning dialog
    /// appears and the box is unchecked.
    /// </summary>
    private void UpperCheckBox_Click(object sender, RoutedEventArgs e)
    {
      InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay value = (InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay)((CheckBox)sender).Tag;
      if (!value.IsLowerActive.Value)
      {
        return;
      }
      if (!_toleranceListViewModel.IsUpperisLargerThanLower(value.UpperLimit.Value, value.LowerLimit.Value, value.DecimalIncrement, value.DecimalFormatString))
      {
        ((CheckBox)sender).IsChecked = false;
      }
    }

    /// <summary>
    /// Same check from the lower side, run only while the upper limit is active.
    /// </summary>
    private void LowerCheckBox_Click(object sender, RoutedEventArgs e)
    {
      InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay value = (InstDefaultSettingsViewModel_CM5.ToleranceTableForDisplay)((CheckBox)sender).Tag;
      if (!value.IsUpperActive.Value)
      {
        return;
      }
      if (!_toleranceListViewModel.IsUpperisLargerThanLower(value.UpperLimit.Value, value.LowerLimit.Value, value.DecimalIncrement, value.DecimalFormatString))
      {
        ((CheckBox)sender).IsChecked = false;
      }
    }

    /// <summary>
    /// Null spin arguments select the lost-focus path, which shows the dialog on failure.
    /// </summary>
    private void Upper_LostFocus(object sender, RoutedEventArgs e)
    {
      _toleranceListViewModel.ValidateInputUpperValueObsIll1(sender, null);
    }

    private void Lower_LostFocus(object sender, RoutedEventArgs e)
    {
      _toleranceListViewModel.ValidateInputLowerValueObsIll1(sender, null);

    }

    private void Upper_Spinned(object sender, SpinEventArgs e)
    {
      _toleranceListViewModel.ValidateInputUpperValueObsIll1(sender, e);
    }

    private void Lower_Spinned(object sender, SpinEventArgs e)
    {
      _toleranceListViewModel.ValidateInputLowerValueObsIll1(sender, e);
    }

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Expects the DataContext to be a ToleranceListViewModel_CM5 and binds the list to its
      // collection.
      ToleranceList.ItemsSource = (DataContext as ToleranceListViewModel_CM5).EditingToleranceList;
    }
  }
}
