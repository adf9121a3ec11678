/*
 * Keeps each tolerance row's upper limit above its lower limit, for two limit pairs per row, while
 * the user spins or types. Each validator reads the row from the spin box's Tag. When the other
 * limit of the pair is active, it compares the two at display precision. A spin that breaks the
 * order silently sets the box two increments past the other limit. Losing focus with a bad value
 * shows a warning, sets the box one increment past the other limit and clears a shared flag. That
 * flag makes the next spin write its value one increment back instead of validating.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using DradeVio.Hathor.Libs.Infrastructure;
using Xceed.Wpf.Toolkit;

namespace UI
{
    /// <summary>
    /// Model for editing the upper and lower tolerance limits, keeping each upper limit above its lower limit
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Need for creating connection")]
    public class ToleranceListViewModel_700d 
    {
        #region PROPERTIES

        public ObservableCollection<InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay> EditingToleranceList { get; }
        /// <summary>
        /// Shared by all four validators and every row. A focus correction sets it false, and the
        /// next validator call reads it in IsOperationResult and then sets it back to true, so it
        /// affects at most one call.
        /// </summary>
        private bool isEventCall = true;
        #endregion

        #region CONSTRUCTORS
        public ToleranceListViewModel_700d(ObservableCollection<InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay> toleranceTableForDisplays)
        {
            this.EditingToleranceList = toleranceTableForDisplays;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Checks the pair 1 upper value on a spin (e set) or on focus loss (e null). Example with
        /// lower 1.0, increment 0.1 and upper 1.1: a decrease spin gives 1.0, which is not above
        /// lower, so the box becomes 1.2. Losing focus at 0.9 shows the dialog and sets the box to
        /// 1.1.
        /// </summary>
        public void ValidateInputUpperValueObsIll1(object sender, SpinEventArgs e)
        {
            var display = ((sender as DecimalUpDown)?.Tag) as InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay;
            var udc = sender as DecimalUpDown;

            // Assert2 is called with false when the sender isn't a DecimalUpDown or its Tag isn't
            // a tolerance row.
            if (display == null || udc == null) HathorAssert.Assert2(false, "value or data is null");

            decimal outValue;
            var isGetValue = IsOperationResult(display.UpperLimit1.Value, display.DecimalIncrement, e, out outValue);
            // The flag is read before it is reset, so a correction made by the previous call
            // affects only this call.
            isEventCall = true;

            // outValue is the current value moved one increment against the spin direction; it is
            // written and validation is skipped.
            if (isGetValue) { udc.Value = Convert.ToDecimal(outValue); return; }

            // The order only matters while the lower limit of this pair is active.
            if (!display.IsLowerActive1.Value) return;

            // On a spin the candidate is the value one increment in the spin direction; on focus
            // loss it is the value as typed.
            var dataValue = GetAfterValue(display.UpperLimit1.Value, display.DecimalIncrement, e);

            if (IsUpperisLargerThanLower(dataValue, display.LowerLimit1.Value, display.DecimalIncrement, display.DecimalFormatString, e)) return;

            // A spin gets no dialog and lands two increments above lower; on focus loss the dialog
            // was already shown inside IsUpperisLargerThanLower, and the value lands one increment
            // above.
            if (e != null)
            {
                udc.Value = Convert.ToDecimal(display.LowerLimit1.Value + display.DecimalIncrement + display.DecimalIncrement);
            }
            else
            {
                // Cleared before the value is written, so that if the next validator call is a
                // spin, IsOperationResult handles it.
                isEventCall = false;
                udc.Value = Convert.ToDecimal(display.LowerLimit1.Value + display.DecimalIncrement);
            }
        }

        /// <summary>
        /// Mirror of the upper check for pair 1: the lower value must stay below an active upper
        /// limit. Corrections land one increment (focus) or two (spin) below upper. Example: upper
        /// 2.0, increment 0.5 and a typed lower of 2.0 give the dialog and 1.5.
        /// </summary>
        public void ValidateInputLowerValueObsIll1(object sender, SpinEventArgs e)
        {
            var display = ((sender as DecimalUpDown)?.Tag) as InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay;
            var udc = sender as DecimalUpDown;

            if (display == null || udc == null) HathorAssert.Assert2(false, "value or data is null");

            decimal outValue;
            var isGetValue = IsOperationResult(display.LowerLimit1.Value, display.DecimalIncrement, e, out outValue);
            isEventCall = true;

            if (isGetValue) { udc.Value = Convert.ToDecimal(outValue); return; }

            if (!display.IsUpperActive1.Value) return;

            var dataValue = GetAfterValue(display.LowerLimit1.Value, display.DecimalIncrement, e);

            if (IsUpperisLargerThanLower(display.UpperLimit1.Value, dataValue, display.DecimalIncrement, display.DecimalFormatString, e)) return;

            if (e != null)
            {
                udc.Value = Convert.ToDecimal(display.UpperLimit1.Value - display.DecimalIncrement - display.DecimalIncrement);
            }
            else
            {
                isEventCall = false;
                udc.Value = Convert.ToDecimal(display.UpperLimit1.Value - display.DecimalIncrement);
            }
        }

        /// <summary>
        /// Same rules as the pair 1 upper check, applied to UpperLimit2 against LowerLimit2.
        /// </summary>
        public void ValidateInputUpperValueObsIll2(object sender, SpinEventArgs e)
        {
            var display = ((sender as DecimalUpDown)?.Tag) as InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay;
            var udc = sender as DecimalUpDown;

            if (display == null || udc == null) HathorAssert.Assert2(false, "value or data is null");

            decimal outValue;
            var isGetValue = IsOperationResult(display.UpperLimit2.Value, display.DecimalIncrement, e, out outValue);
            isEventCall = true;

            if (isGetValue) { udc.Value = Convert.ToDecimal(outValue); return; }

            if (!display.IsLowerActive2.Value) return;

            var dataValue = GetAfterValue(display.UpperLimit2.Value, display.DecimalIncrement, e);

            if (IsUpperisLargerThanLower(dataValue, display.LowerLimit2.Value, display.DecimalIncrement, display.DecimalFormatString, e)) return;

            if (e != null)
            {
                udc.Value = Convert.ToDecimal(display.LowerLimit2.Value + display.DecimalIncrement + display.DecimalIncrement);
            }
            else
            {
                isEventCall = false;
                udc.Value = Convert.ToDecimal(display.LowerLimit2.Value + display.DecimalIncrement);
            }
        }

        /// <summary>
        /// Same rules as the pair 1 lower check, applied to LowerLimit2 against UpperLimit2.
        /// </summary>
        public void ValidateInputLowerValueObsIll2(object sender, SpinEventArgs e)
        {
            var display = ((sender as DecimalUpDown)?.Tag) as InstDefaultSettingsViewSubModel_700d.ToleranceTableForDisplay;
            var udc = sender as DecimalUpDown;

            if (display == null || udc == null) HathorAssert.Assert2(false, "value or data is null");

            decimal outValue;
            var isGetValue = IsOperationResult(display.LowerLimit2.Value, display.DecimalIncrement, e, out outValue);
            isEventCall = true;

            if (isGetValue) { udc.Value = Convert.ToDecimal(outValue); return; }

            if (!display.IsUpperActive2.Value) return;

            var dataValue = GetAfterValue(display.LowerLimit2.Value, display.DecimalIncrement, e);

            if (IsUpperisLargerThanLower(display.UpperLimit2.Value, dataValue, display.DecimalIncrement, display.DecimalFormatString, e)) return;

            if (e != null)
            {
                udc.Value = Convert.ToDecimal(display.UpperLimit2.Value - display.DecimalIncrement - display.DecimalIncrement);
            }
            else
            {
                isEventCall = false;
                udc.Value = Convert.ToDecimal(display.UpperLimit2.Value - display.DecimalIncrement);
            }
        }

        /// <summary>
        /// Both values are formatted with the row's format string and parsed back to decimal, so
        /// they are compared at the precision shown. Example: with format 0.00, upper 1.004 and
        /// lower 1.001 both become 1.00, so the result is false. Equal values always fail, and the
        /// dialog appears only when e is null.
        /// </summary>
        public bool IsUpperisLargerThanLower(double upper, double lower, double increment, string format, SpinEventArgs e =null)
        {
            var format2 = "{0:" + format + "}";
            var upper2 = Convert.ToDecimal(string.Format(format2, upper));
            var lower2 = Convert.ToDecimal(string.Format(format2, lower));
            if (upper2 <= lower2)
            {
                if (e == null)
                {
                    ShowUpperLowerWarningDialog();
                }
                return false;
            }
            return true;
        }

        public void ShowUpperLowerWarningDialog()
        {
            // No dialog while the application property APP_CLOSING is true; a missing entry counts
            // as not closing.
            if (Application.Current.Properties["APP_CLOSING"] != null && (bool)Application.Current.Properties["APP_CLOSING"]) return;

            // Both arguments are resource IDs passed to ErrorWindowView; ShowDialog blocks until
            // the window closes.
            ErrorWindowView dlg = new ErrorWindowView("ID_INPUTVALIDATION_UPLOW",
                "ID_ERROR") { Owner = Application.Current.MainWindow };

            dlg.ShowDialog();
        }

        /// <summary>
        /// Any direction other than Increase or Decrease leaves the value unchanged.
        /// </summary>
        private double GetAfterValue(double pInputValue, double pDecimalIncrement, SpinEventArgs e)
        {
            if (e == null)
            {
                return pInputValue;
            }
            else
            {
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
        }

        /// <summary>
        /// Called only with a non-null e. Reverses one step: Increase subtracts the increment and
        /// Decrease adds it, so 1.1 with increment 0.1 and Increase gives 1.0.
        /// </summary>
        private decimal EditInputValue(double pInputValue, double pDecimalIncrement, SpinEventArgs e)
        {
            var result = pInputValue;
            if (e.Direction == SpinDirection.Increase)
            {
                result -= pDecimalIncrement;
            }
            else if (e.Direction == SpinDirection.Decrease)
            {
                result += pDecimalIncrement;
            }

            return Convert.ToDecimal(result);
        }

        /// <summary>
        /// Returns true only when the previous call left isEventCall false and this call comes from
        /// a spin; otherwise outValue is the input converted to decimal.
        /// </summary>
        private bool IsOperationResult(double pInputValue, double pDecimalIncrement,
            SpinEventArgs e, out decimal outValue)
        {
            if (!isEventCall && e != null)
            {
               outValue = this.EditInputValue(pInputValue, pDecimalIncrement, e);
                return true;
            }

            outValue = Convert.ToDecimal(pInputValue);
            return false;
        }
        #endregion
    }
}
