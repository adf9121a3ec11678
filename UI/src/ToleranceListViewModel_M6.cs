/*
 * Validates edits to a grid of tolerance limits. Each row is a ToleranceTableForDisplay, and each
 * of twelve column suffixes (DPM15, DP15 … L110) has an upper limit, a lower limit and an active
 * flag for each side. WPF handlers receive a CheckBox or an Xceed DecimalUpDown, take the row from
 * its Tag and choose the column by matching the control's Name. Checkbox handlers undo a tick when
 * the opposite side is active and the pair is not strictly increasing. Spin handlers clamp the
 * edited limit to one or two increments from the other limit. All comparisons use values rounded
 * through the row's DecimalFormatString, and the isEventCall field links a clamp made without spin
 * arguments to the next limit check.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using static UI.InstDefaultSettingsViewModel_M6;

namespace UI
{
    /// <summary>
    /// The handlers read limits from the row carried in each control's Tag, not from
    /// EditingToleranceList.
    /// </summary>
    public class ToleranceListViewModel_M6
    {
        /// <summary>
        /// Holds the exact collection instance passed to the constructor, so changes the caller
        /// makes to it show here.
        /// </summary>
        public ObservableCollection<ToleranceTableForDisplay> EditingToleranceList { get; }

        /// <summary>
        /// Starts true. It becomes false only when CheckInputUpperLimit or CheckInputLowerLimit
        /// clamps a value while called with a null SpinEventArgs. The next call to either method
        /// reads it through IsOperationResult and then resets it, for whatever row or column that
        /// call is for, because one flag is shared by all rows and columns.
        /// </summary>
        private bool isEventCall = true;

        public ToleranceListViewModel_M6(ObservableCollection<ToleranceTableForDisplay> toleranceTableForDisplays)
        {
            EditingToleranceList = toleranceTableForDisplays;
        }

        /// <summary>
        /// Handler for the upper-limit active checkboxes. A name such as "UpperActiveDP45" selects
        /// the DP45 fields; a name not listed changes nothing. When the lower side of that column
        /// is active and the upper value is not above the lower, the box is unchecked and
        /// CheckActive shows the warning dialog.
        /// </summary>
        public void CheckActiveUpper(object sender, RoutedEventArgs e)
        {
            var t = (sender as CheckBox).Tag as ToleranceTableForDisplay;
            var c = sender as CheckBox;

            // Stops when the Tag holds no ToleranceTableForDisplay row.
            if (t == null || c == null)
            {
                return;
            }

            if (c.Name == "UpperActiveDPM15")
            {
                // Passes the lower side's flag, so the comparison runs only when the lower limit
                // is active. Setting IsChecked to false reverses the user's click.
                if (CheckActive(t.IsLowerActiveDPM15.Value, t.UpperLimitDPM15.Value, t.LowerLimitDPM15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveDP15")
            {
                if (CheckActive(t.IsLowerActiveDP15.Value, t.UpperLimitDP15.Value, t.LowerLimitDP15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveDP25")
            {
                if (CheckActive(t.IsLowerActiveDP25.Value, t.UpperLimitDP25.Value, t.LowerLimitDP25.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveDP45")
            {
                if (CheckActive(t.IsLowerActiveDP45.Value, t.UpperLimitDP45.Value, t.LowerLimitDP45.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveDP75")
            {
                if (CheckActive(t.IsLowerActiveDP75.Value, t.UpperLimitDP75.Value, t.LowerLimitDP75.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveDP110")
            {
                if (CheckActive(t.IsLowerActiveDP110.Value, t.UpperLimitDP110.Value, t.LowerLimitDP110.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveLM15")
            {
                if (CheckActive(t.IsLowerActiveLM15.Value, t.UpperLimitLM15.Value, t.LowerLimitLM15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveL15")
            {
                if (CheckActive(t.IsLowerActiveL15.Value, t.UpperLimitL15.Value, t.LowerLimitL15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveL25")
            {
                if (CheckActive(t.IsLowerActiveL25.Value, t.UpperLimitL25.Value, t.LowerLimitL25.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveL45")
            {
                if (CheckActive(t.IsLowerActiveL45.Value, t.UpperLimitL45.Value, t.LowerLimitL45.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveL75")
            {
                if (CheckActive(t.IsLowerActiveL75.Value, t.UpperLimitL75.Value, t.LowerLimitL75.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "UpperActiveL110")
            {
                if (CheckActive(t.IsLowerActiveL110.Value, t.UpperLimitL110.Value, t.LowerLimitL110.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }
        }

        /// <summary>
        /// Mirror of CheckActiveUpper for the "LowerActive…" checkboxes. It passes the upper side's
        /// active flag, with upper and lower values in the same argument order as before.
        /// </summary>
        public void CheckActiveLower(object sender, RoutedEventArgs e)
        {
            var t = (sender as CheckBox).Tag as ToleranceTableForDisplay;
            var c = sender as CheckBox;

            if (t == null || c == null)
            {
                return;
            }

            if (c.Name == "LowerActiveDPM15")
            {
                if (CheckActive(t.IsUpperActiveDPM15.Value, t.UpperLimitDPM15.Value, t.LowerLimitDPM15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveDP15")
            {
                if (CheckActive(t.IsUpperActiveDP15.Value, t.UpperLimitDP15.Value, t.LowerLimitDP15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveDP25")
            {
                if (CheckActive(t.IsUpperActiveDP25.Value, t.UpperLimitDP25.Value, t.LowerLimitDP25.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveDP45")
            {
                if (CheckActive(t.IsUpperActiveDP45.Value, t.UpperLimitDP45.Value, t.LowerLimitDP45.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveDP75")
            {
                if (CheckActive(t.IsUpperActiveDP75.Value, t.UpperLimitDP75.Value, t.LowerLimitDP75.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveDP110")
            {
                if (CheckActive(t.IsUpperActiveDP110.Value, t.UpperLimitDP110.Value, t.LowerLimitDP110.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveLM15")
            {
                if (CheckActive(t.IsUpperActiveLM15.Value, t.UpperLimitLM15.Value, t.LowerLimitLM15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveL15")
            {
                if (CheckActive(t.IsUpperActiveL15.Value, t.UpperLimitL15.Value, t.LowerLimitL15.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveL25")
            {
                if (CheckActive(t.IsUpperActiveL25.Value, t.UpperLimitL25.Value, t.LowerLimitL25.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveL45")
            {
                if (CheckActive(t.IsUpperActiveL45.Value, t.UpperLimitL45.Value, t.LowerLimitL45.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveL75")
            {
                if (CheckActive(t.IsUpperActiveL75.Value, t.UpperLimitL75.Value, t.LowerLimitL75.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }

            if (c.Name == "LowerActiveL110")
            {
                if (CheckActive(t.IsUpperActiveL110.Value, t.UpperLimitL110.Value, t.LowerLimitL110.Value, t.DecimalIncrement, t.DecimalFormatString) == false) { c.IsChecked = false; }
            }
        }

        /// <summary>
        /// Returns true without comparing when isActive is false. Otherwise it returns the result
        /// of IsUpperisLargerThanLower called without spin arguments, so a failing pair shows the
        /// warning dialog before false comes back.
        /// </summary>
        private bool CheckActive(bool isActive, double upperLimit, double lowerLimit, double increment, string formatString)
        {
            if (isActive)
            {
                if(IsUpperisLargerThanLower(upperLimit, lowerLimit, increment, formatString) == false)
                {
                    return false;
                }
            }

            return true;
        }

        #region ToleranceTableDPM15

        /// <summary>
        /// PreviewDPM15’l‚̃Cƒxƒ“ƒgˆ—.
        /// </summary>
        /// <param name="sender">‘ÎÛ‚̃Iƒuƒ‰ƒCƒg.</param>
        /// <param name="e">ƒCƒxƒbƒg…ˆú.</param>
        public void CheckInputUpperValue(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // The column comes from the control's Name, such as "UpperL25". Both limits are read
            // from the row, not from the control. When CheckInputUpperLimit returns true, the
            // control's Value is overwritten with its result.
            var t = ((sender as Xceed.Wpf.Toolkit.DecimalUpDown).Tag) as ToleranceTableForDisplay;
            var c = sender as Xceed.Wpf.Toolkit.DecimalUpDown;

            if (t == null || c == null)
            {
                return;
            }

            if(c.Name == "UpperDPM15")
            {
                if (CheckInputUpperLimit(t.UpperLimitDPM15.Value, t.LowerLimitDPM15.Value, t.IsLowerActiveDPM15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperDP15")
            {
                if (CheckInputUpperLimit(t.UpperLimitDP15.Value, t.LowerLimitDP15.Value, t.IsLowerActiveDP15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperDP25")
            {
                if (CheckInputUpperLimit(t.UpperLimitDP25.Value, t.LowerLimitDP25.Value, t.IsLowerActiveDP25.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperDP45")
            {
                if (CheckInputUpperLimit(t.UpperLimitDP45.Value, t.LowerLimitDP45.Value, t.IsLowerActiveDP45.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperDP75")
            {
                if (CheckInputUpperLimit(t.UpperLimitDP75.Value, t.LowerLimitDP75.Value, t.IsLowerActiveDP75.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperDP110")
            {
                if (CheckInputUpperLimit(t.UpperLimitDP110.Value, t.LowerLimitDP110.Value, t.IsLowerActiveDP110.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperLM15")
            {
                if (CheckInputUpperLimit(t.UpperLimitLM15.Value, t.LowerLimitLM15.Value, t.IsLowerActiveLM15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperL15")
            {
                if (CheckInputUpperLimit(t.UpperLimitL15.Value, t.LowerLimitL15.Value, t.IsLowerActiveL15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperL25")
            {
                if (CheckInputUpperLimit(t.UpperLimitL25.Value, t.LowerLimitL25.Value, t.IsLowerActiveL25.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperL45")
            {
                if (CheckInputUpperLimit(t.UpperLimitL45.Value, t.LowerLimitL45.Value, t.IsLowerActiveL45.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperL75")
            {
                if (CheckInputUpperLimit(t.UpperLimitL75.Value, t.LowerLimitL75.Value, t.IsLowerActiveL75.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "UpperL110")
            {
                if (CheckInputUpperLimit(t.UpperLimitL110.Value, t.LowerLimitL110.Value, t.IsLowerActiveL110.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }
        }

        /// <summary>
        /// Returns true with a replacement value, or false to leave the control unchanged. A
        /// pending shift from IsOperationResult takes priority. Otherwise, when the lower limit is
        /// active, it predicts the value after this spin and clamps if that value is not above the
        /// lower. Example with lower 1.0, upper 1.1, increment 0.1 and format "0.0": a Decrease
        /// spin predicts 1.0, which equals the lower, so outValue becomes 1.2. Without spin
        /// arguments, an upper of 1.0 gives 1.1 and sets isEventCall to false.
        /// </summary>
        private bool CheckInputUpperLimit(double upperLimit, double lowerLimit, bool isLowerActive, double increment, string formatString, Xceed.Wpf.Toolkit.SpinEventArgs e, out decimal? outValue)
        {
            // Value used on the false path, where callers do not read outValue.
            outValue = 0;

            var isOperationResult = IsOperationResult(upperLimit, increment, e, out decimal result);
            // The reset comes after IsOperationResult has read the flag. A pending shift is
            // therefore consumed by the next call whether or not that call has spin arguments;
            // moving this line above the read would discard it.
            isEventCall = true;
            if (isOperationResult)
            {
                outValue = result;
                return true;
            }

            if (isLowerActive)
            {
                // Uses the value after the pending spin, not the current one, so the step that
                // would cross the lower limit is caught.
                var tmp = GetAfterValue(upperLimit, increment, e);
                // Passing e suppresses the dialog during a spin; with e null,
                // IsUpperisLargerThanLower shows it.
                if (IsUpperisLargerThanLower(tmp, lowerLimit, increment, formatString, e) == false)
                {
                    if (e != null)
                    {
                        // Spin path: sets the value two increments above the lower limit.
                        outValue = (decimal)(lowerLimit + increment + increment);
                    }
                    else
                    {
                        // No-spin path: sets the value one increment above the lower limit.
                        // Clearing the flag makes the next spin-triggered check return a
                        // direction-shifted value instead of validating.
                        isEventCall = false;
                        outValue = (decimal)(lowerLimit + increment);
                    }

                    return true;
                }
            }

            return false;
        }

        #endregion

        #region ToleranceTableDOWNDPM15

        /// <summary>
        /// PreviewDPM15‰º‚̃Cƒxƒ“ƒgˆ—.
        /// </summary>
        /// <param name="sender">‘ÎÛ‚̃Iƒuƒ‰ƒCƒg.</param>
        /// <param name="e">ƒCƒxƒbƒg…ˆú.</param>
        public void CheckInputLowerValue(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Mirror of CheckInputUpperValue for the "Lower…" controls. It passes the upper side's
            // active flag to CheckInputLowerLimit.
            var t = ((sender as Xceed.Wpf.Toolkit.DecimalUpDown).Tag) as ToleranceTableForDisplay;
            var c = sender as Xceed.Wpf.Toolkit.DecimalUpDown;

            if (t == null || c == null)
            {
                return;
            }

            if (c.Name == "LowerDPM15")
            {
                if (CheckInputLowerLimit(t.UpperLimitDPM15.Value, t.LowerLimitDPM15.Value, t.IsUpperActiveDPM15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerDP15")
            {
                if (CheckInputLowerLimit(t.UpperLimitDP15.Value, t.LowerLimitDP15.Value, t.IsUpperActiveDP15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerDP25")
            {
                if (CheckInputLowerLimit(t.UpperLimitDP25.Value, t.LowerLimitDP25.Value, t.IsUpperActiveDP25.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerDP45")
            {
                if (CheckInputLowerLimit(t.UpperLimitDP45.Value, t.LowerLimitDP45.Value, t.IsUpperActiveDP45.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerDP75")
            {
                if (CheckInputLowerLimit(t.UpperLimitDP75.Value, t.LowerLimitDP75.Value, t.IsUpperActiveDP75.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerDP110")
            {
                if (CheckInputLowerLimit(t.UpperLimitDP110.Value, t.LowerLimitDP110.Value, t.IsUpperActiveDP110.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerLM15")
            {
                if (CheckInputLowerLimit(t.UpperLimitLM15.Value, t.LowerLimitLM15.Value, t.IsUpperActiveLM15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerL15")
            {
                if (CheckInputLowerLimit(t.UpperLimitL15.Value, t.LowerLimitL15.Value, t.IsUpperActiveL15.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerL25")
            {
                if (CheckInputLowerLimit(t.UpperLimitL25.Value, t.LowerLimitL25.Value, t.IsUpperActiveL25.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerL45")
            {
                if (CheckInputLowerLimit(t.UpperLimitL45.Value, t.LowerLimitL45.Value, t.IsUpperActiveL45.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerL75")
            {
                if (CheckInputLowerLimit(t.UpperLimitL75.Value, t.LowerLimitL75.Value, t.IsUpperActiveL75.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }

            if (c.Name == "LowerL110")
            {
                if (CheckInputLowerLimit(t.UpperLimitL110.Value, t.LowerLimitL110.Value, t.IsUpperActiveL110.Value, t.DecimalIncrement, t.DecimalFormatString, e, out decimal? outValue))
                {
                    c.Value = outValue;
                }
            }
        }

        /// <summary>
        /// Same flow as CheckInputUpperLimit with the roles swapped: the predicted lower value must
        /// stay below upperLimit, and clamping moves downward. Example with upper 2.0, lower 1.9,
        /// increment 0.1 and format "0.0": an Increase spin predicts 2.0, which is not below the
        /// upper, so outValue is 1.8. Without spin arguments, a lower of 2.0 shows the dialog and
        /// gives 1.9.
        /// </summary>
        public bool CheckInputLowerLimit(double upperLimit, double lowerLimit, bool isUpperActive, double increment, string formatString, Xceed.Wpf.Toolkit.SpinEventArgs e, out decimal? outValue)
        {
            outValue = 0;

            var isOperationResult = IsOperationResult(lowerLimit, increment, e, out decimal result);
            isEventCall = true;
            if (isOperationResult)
            {
                outValue = result;
                return true;
            }

            if (isUpperActive)
            {
                // Predicted lower value after this spin, or the unchanged value when e is null.
                var tmp = GetAfterValue(lowerLimit, increment, e);
                if (IsUpperisLargerThanLower(upperLimit, tmp, increment, formatString, e) == false)
                {
                    if (e != null)
                    {
                        // Spin path: sets the value two increments below the upper limit.
                        outValue = (decimal)(upperLimit - increment - increment);
                    }
                    else
                    {
                        // No-spin path: sets the value one increment below the upper limit and
                        // sets the pending shift for the next spin-triggered check.
                        isEventCall = false;
                        outValue = (decimal)(upperLimit - increment);
                    }

                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Upper—Ê‚ÆLower—Ê‚ðcompare‚·‚é.
        /// </summary>
        /// <param name="upper">Upper—Ê.</param>
        /// <param name="lower">Lower—Ê.</param>
        /// <param name="e">SpinEvent.</param>
        /// <returns>Limit’á”½”»’è.</returns>
        public bool IsUpperisLargerThanLower(double upper, double lower, double increment, string format, Xceed.Wpf.Toolkit.SpinEventArgs e = null)
        {
            // Both values are formatted and parsed back, so the test matches the displayed
            // precision. string.Format and Convert.ToDecimal both use the current culture, so the
            // decimal separator round-trips. Example with format "0.00": upper 1.004 and lower 1.0
            // both become 1.00 and the pair fails. Equal values always fail, because upper must be
            // strictly larger.
            var tmpFormat = "{0:" + format + "}";
            var u = Convert.ToDecimal(string.Format(tmpFormat, upper));
            var l = Convert.ToDecimal(string.Format(tmpFormat, lower));

            if (u <= l)
            {
                // The dialog appears only for calls without spin arguments, such as those from
                // CheckActive and the no-spin branches of the limit checks.
                if (e == null)
                {
                    ShowUpperLowerWarningDialog();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// show ”»’è•s‰Â‹K•ޔ͈ÍŽw’è‚̃_ƒCƒAƒƒO.
        /// </summary>
        public void ShowUpperLowerWarningDialog()
        {
            // Skips the dialog while the application-wide "APP_CLOSING" property is true. A
            // missing entry counts as not closing.
            if (Application.Current.Properties["APP_CLOSING"] != null && (bool)Application.Current.Properties["APP_CLOSING"])
            {
                return;
            }

            // The two identifiers go to ErrorWindowView unchanged. The window is owned by the main
            // window, and ShowDialog blocks the calling handler until it closes.
            var w = new UI.ErrorWindowView("ID_INPUTVALIDATION_UPLOW", "ID_ERROR")
            {
                Owner = Application.Current.MainWindow
            };
            w.ShowDialog();
        }

        #region “ü—̓`ƒFƒbƒN

        /// <summary>
        /// Predicts the value after the spin: one increment lower for Decrease, higher for
        /// Increase, unchanged when e is null or the direction matches neither. Example: 1.5 with
        /// increment 0.1 and Increase gives 1.6.
        /// </summary>
        private double GetAfterValue(double pInputValue, double pDecimalIncrement, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            if (e == null)
            {
                return pInputValue;
            }

            if (e.Direction == Xceed.Wpf.Toolkit.SpinDirection.Decrease)
            {
                return pInputValue - pDecimalIncrement;
            }

            if (e.Direction == Xceed.Wpf.Toolkit.SpinDirection.Increase)
            {
                return pInputValue + pDecimalIncrement;
            }

            // Decrease or Increase ‚ƈê’v‚µ‚È‚¢ê‡.
            return pInputValue;
        }

        /// <summary>
        /// “ü—Í’l‚ðPreview‚É”½‰f.
        /// </summary>
        /// <param name="pInputValue">“ü—Í’l.</param>
        /// <param name="e">SpinEvent.</param>
        /// <returns>“ü—Í’l.</returns>
        private decimal EditInputValue(double pInputValue, double pDecimalIncrement, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // direction‚ÉŠî‚Ã‚¢‚Ä’l‚ð˜a¯·‚ðŽæ“¾
            var outputValue = pInputValue;
            // Moves one increment against the spin direction, the reverse of GetAfterValue: 1.5
            // with increment 0.1 and Increase gives 1.4. It reads e.Direction without a null
            // check, and its only caller passes a non-null e.
            if (e.Direction == Xceed.Wpf.Toolkit.SpinDirection.Increase)
            {
                outputValue -= pDecimalIncrement;
            }
            else if (e.Direction == Xceed.Wpf.Toolkit.SpinDirection.Decrease)
            {
                outputValue += pDecimalIncrement;
            }

            return (decimal)outputValue;
        }

        /// <summary>
        /// Returns true with EditInputValue's result only when a no-spin clamp is pending
        /// (isEventCall false) and this call has spin arguments. It does not reset the flag; both
        /// limit methods do that right after calling it.
        /// </summary>
        private bool IsOperationResult(double pInputValue, double pDecimalIncrement, Xceed.Wpf.Toolkit.SpinEventArgs e, out decimal outValue)
        {
            if (isEventCall == false && (object)e != null)
            {
                outValue = EditInputValue(pInputValue, pDecimalIncrement, e);
                return true;
            }

            // No pending shift: returns the input converted to decimal, and the caller goes on to
            // the normal limit check.
            outValue = (decimal)pInputValue;
            return false;
        }

        #endregion
    }
}
