/*
 * Keeps the upper limit of a tolerance row above its lower limit, separately for limit pairs 1 and
 * 2, as the row is edited through Xceed DecimalUpDown controls. Each of the four check handlers
 * reads the row from the control's Tag. It projects the value a spin would give and compares both
 * limits after rounding with the view's format string. On a clash it writes a corrected value back
 * to the control. The shared isEventCall flag links calls: a correction made without spin
 * arguments clears it, and the next call with spin arguments writes a reversed value and sets it
 * again.
 */
using System;
using System.Collections.ObjectModel;
using UI;
using Xceed.Wpf.Toolkit;

namespace UI
{
    public class ToleranceListViewModel
    {
        /// <summary>
        /// Holds the very collection passed to the constructor, not a copy, so edits through it
        /// reach whoever owns that collection.
        /// </summary>
        public ObservableCollection<InstDefaultSettingsViewModel.ToleranceTableForDisplay> EditingToleranceList { get; }
        
        //公差ジャッジのアップダウンコントロールが初期値描画で上方、下方限界値の成立を行ってしまうのを防ぐためのフラグ
        private bool isEventCall = true;


        public ToleranceListViewModel(
            ObservableCollection<InstDefaultSettingsViewModel.ToleranceTableForDisplay> toleranceTableForDisplays)
        {
            EditingToleranceList = toleranceTableForDisplays;
        }
        
        /// <summary>
        /// e may be null; a null e means no spin direction, which selects the warning dialog and
        /// the one-step correction below.
        /// </summary>
        public void CheckInputUpperValue1(object sender, SpinEventArgs e)
        {
            // The row comes from the control's Tag; a Tag of another type gives null and ends the
            // call.
            var model = ((sender as DecimalUpDown).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay);
            var obj = (sender as DecimalUpDown);

            if(model is null || obj is null)
            {
                return;
            }

            decimal setVal;
            // True only when the previous handler call ended in a null-e correction and this call
            // has spin arguments; setVal is then the upper limit shifted against the spin, e.g.
            // 1.0 with increment 0.5 on Increase gives 0.5.
            bool generateEvent = IsOperationResult(model.UpperLimit1.Value, model.DecimalIncrement, e, out setVal);

            //イベントを生起させた場合はフラグを立てる　2021/05/25
            isEventCall = true;

            if (generateEvent)
            {
                obj.Value = setVal;
                return;
            }

            //下方限界値がスルーされている場合は、上方 + 下方アップダウンのディレイがあり
            //反映に+-の1回の操作で2ステップ移動していたのを修正　2021/04/28
            if (model.IsLowerActive1.Value)
            {
                // The upper limit the spin would produce: one increment lower for Decrease, one
                // higher for Increase, unchanged when e is null.
                double tmpVal = GetAfterValue(model.UpperLimit1.Value, model.DecimalIncrement, e);
                //小数点丸め
                if (!IsUpperisLargerThanLower(tmpVal, model.LowerLimit1.Value, model.DecimalIncrement, model.DecimalFormatString, e))
                {
                    // Example: lower 1, upper 1.5, increment 0.5, format "F1" and a Decrease spin
                    // project 1.0, which is not above 1.0, so the control is set to lower plus two
                    // increments, 2.
                    if(e is not null)
                    {
                        obj.Value = (decimal)(model.LowerLimit1.Value + model.DecimalIncrement + model.DecimalIncrement);
                    }
                    else
                    {
                        //プロパティ変更とは扱わない(イベントを発生させない)
                        isEventCall = false;
                        // One increment above the lower limit, e.g. 1 plus 0.5 gives 1.5; the
                        // cleared flag makes the next call, if it carries spin arguments, take the
                        // reversal branch above.
                        obj.Value = (decimal)(model.LowerLimit1.Value + model.DecimalIncrement);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the upper check for the first lower limit: it runs only while the upper limit
        /// is active and keeps the lower value below the upper one.
        /// </summary>
        public void CheckInputLowerValue1(object sender, SpinEventArgs e)
        {
            var model = ((sender as DecimalUpDown).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay);
            var obj = (sender as DecimalUpDown);

            if (model is null || obj is null)
            {
                return;
            }

            decimal setVal;
            bool isOperation = IsOperationResult(model.LowerLimit1.Value, model.DecimalIncrement, e, out setVal);

            //イベントを生起させた場合はフラグを立てる　2021/05/25
            isEventCall = true;

            if (isOperation)
            {
                obj.Value = setVal;
                return;
            }

            //上方限界値がスルーされている場合は、下方 + 上方アップダウンのディレイがあり
            //反映に+-の1回の操作で2ステップ移動していたのを修正　2021/04/28
            if (model.IsUpperActive1.Value)
            {
                //小数点丸め
                double tmpVal = GetAfterValue(model.LowerLimit1.Value, model.DecimalIncrement, e);
                // On a clash a spin sets the control to upper minus two increments and a null e to
                // upper minus one, e.g. upper 2 and increment 0.5 give 1 and 1.5.
                if (!IsUpperisLargerThanLower(model.UpperLimit1.Value, tmpVal, model.DecimalIncrement, model.DecimalFormatString, e))
                {
                    if(e is not null)
                    {
                        obj.Value = (decimal)(model.UpperLimit1.Value - model.DecimalIncrement - model.DecimalIncrement);
                    }
                    else
                    {
                        //プロパティ変更とは扱わない(イベントを発生させない)
                        isEventCall = false;
                        obj.Value = (decimal)(model.UpperLimit1.Value - model.DecimalIncrement);
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as the first upper check, for UpperLimit2 against LowerLimit2, gated by
        /// IsLowerActive2.
        /// </summary>
        public void CheckInputUpperValue2(object sender, SpinEventArgs e)
        {
            var model = ((sender as DecimalUpDown).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay);
            var obj = (sender as DecimalUpDown);

            if (model is null || obj is null)
            {
                return;
            }

            decimal setVal;
            // isEventCall is shared by all four handlers, so a null-e correction on pair 1 also
            // sends the next spin on pair 2 down this reversal branch.
            bool isOperation = IsOperationResult(model.UpperLimit2.Value, model.DecimalIncrement, e, out setVal);

            //イベントを生起させた場合はフラグを立てる　2021/05/25
            isEventCall = true;

            if (isOperation)
            {
                obj.Value = setVal;
                return;
            }

            //下方限界値がスルーされている場合は、上方 + 下方アップダウンのディレイがあり
            //反映に+-の1回の操作で2ステップ移動していたのを修正　2021/04/28
            if (model.IsLowerActive2.Value)
            {
                //小数点丸め
                double tmpVal = GetAfterValue(model.UpperLimit2.Value, model.DecimalIncrement, e);
                if (!IsUpperisLargerThanLower(tmpVal, model.LowerLimit2.Value, model.DecimalIncrement, model.DecimalFormatString, e))
                {
                    if(e is not null)
                    {
                        obj.Value = (decimal)(model.LowerLimit2.Value + model.DecimalIncrement + model.DecimalIncrement);
                    }
                    else
                    {
                        //プロパティ変更とは扱わない(イベントを発生させない)
                        isEventCall = false;
                        obj.Value = (decimal)(model.LowerLimit2.Value + model.DecimalIncrement);
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as the first lower check, for LowerLimit2 against UpperLimit2, gated by
        /// IsUpperActive2.
        /// </summary>
        public void CheckInputLowerValue2(object sender, SpinEventArgs e)
        {
            var model = ((sender as DecimalUpDown).Tag as InstDefaultSettingsViewModel.ToleranceTableForDisplay);
            var obj = (sender as DecimalUpDown);

            if (model is null || obj is null)
            {
                return;
            }

            decimal setVal;
            bool isOperation = IsOperationResult(model.LowerLimit2.Value, model.DecimalIncrement, e, out setVal);

            //イベントを生起させた場合はフラグを立てる　2021/05/25
            isEventCall = true;

            if (isOperation)
            {
                obj.Value = setVal;
                return;
            }

            //上方限界値がスルーされている場合は、下方 + 上方アップダウンのディレイがあり
            //反映に+-の1回の操作で2ステップ移動していたのを修正　2021/04/28
            if (model.IsUpperActive2.Value)
            {
                //小数点丸め
                double tmpVal = GetAfterValue(model.LowerLimit2.Value, model.DecimalIncrement, e);
                if (!IsUpperisLargerThanLower(model.UpperLimit2.Value, tmpVal, model.DecimalIncrement, model.DecimalFormatString, e))
                {
                    if (e is not null)
                    {
                        obj.Value = (decimal)(model.UpperLimit2.Value - model.DecimalIncrement - model.DecimalIncrement);
                    }
                    else
                    {
                        //プロパティ変更とは扱わない(イベントを発生させない)
                        isEventCall = false;
                        obj.Value = (decimal)(model.UpperLimit2.Value - model.DecimalIncrement);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the limits as displayed: both are formatted and parsed back, so with "F1" an
        /// upper of 1.04 and a lower of 0.96 both become 1.0 and fail, because equal values count
        /// as failure. The warning appears only when e is null.
        /// </summary>
        public bool IsUpperisLargerThanLower(double upper, double lower, double increment, string format, SpinEventArgs e = null)
        {
            //文字列型に丸め
            //View側で使われているStringFormatをそのまま使う 2021/04/28
            string stringFormat = "{0:" + format + "}";
            decimal roundedUpper = Convert.ToDecimal(string.Format(stringFormat, upper));
            decimal roundedLower = Convert.ToDecimal(string.Format(stringFormat, lower));

            if (roundedUpper <= roundedLower)
            {
                if (e is null)
                {
                    ShowUpperLowerWarningDialog();
                }
                return false;
            }
            return true;
        }

        public void ShowUpperLowerWarningDialog()
        {
            // Properties gives null for a key never set, so the null test precedes the cast; no
            // dialog opens while APP_CLOSING is true.
            if (System.Windows.Application.Current.Properties["APP_CLOSING"] is not null && (bool)System.Windows.Application.Current.Properties["APP_CLOSING"])
            {
                return;
            }
            // ShowDialog blocks the calling handler until the window closes, and the owner keeps
            // it above the main window.
            var wnd = new ErrorWindowView("ID_INPUTVALIDATION_UPLOW", "ID_ERROR") { Owner = System.Windows.Application.Current.MainWindow };
            wnd.ShowDialog();
        }

        /// <summary>
        /// Same closing guard as above, but the dialog uses its own message key.
        /// </summary>
        public void ShowOverSetToleranceCountWarningDialog()
        {
            if (System.Windows.Application.Current.Properties["APP_CLOSING"] is not null && (bool)System.Windows.Application.Current.Properties["APP_CLOSING"])
            {
                return;
            }
            var wnd = new ErrorWindowView("ID_ERROR_OVER_TOLERANCE_COUNT", "ID_ERROR") { Owner = System.Windows.Application.Current.MainWindow };
            wnd.ShowDialog();
        }

        /// <summary>
        /// Projects the value after a spin; a null e leaves it unchanged.
        /// </summary>
        private double GetAfterValue(double pInputValue, double pDecimalIncrement, SpinEventArgs e)
        {
            if (e is null)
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
            return pInputValue;
        }

        /// <summary>
        /// Moves the value against the spin, e.g. 1.0 with increment 0.5 gives 0.5 on Increase and
        /// 1.5 on Decrease; e must not be null, which IsOperationResult ensures.
        /// </summary>
        private decimal EditInputValue(double pInputValue, double pDecimalIncrement, SpinEventArgs e)
        {
            var tmp = pInputValue;
            if (e.Direction == SpinDirection.Increase)
            {
                tmp -= pDecimalIncrement;
            }
            else if (e.Direction == SpinDirection.Decrease)
            {
                tmp += pDecimalIncrement;
            }
            return (decimal)tmp;
        }

        /// <summary>
        /// Picks the reversal path only when the flag is false and spin arguments are present;
        /// otherwise outValue is the input unchanged and the caller goes on to the normal check.
        /// </summary>
        private bool IsOperationResult(double pInputValue, double pDecimalIncrement, SpinEventArgs e, out decimal outValue)
        {
            //イベントを生起する場合　かつ　e is not null ＝　アップダウンから呼ばれた場合
            if (isEventCall == false && e is not null)
            {
                outValue = EditInputValue(pInputValue, pDecimalIncrement, e);
                return true;
            }
            outValue = (decimal)pInputValue;
            return false;
        }
    }
}
