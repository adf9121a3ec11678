/*
 * On-screen keypad for editing a user equation formula. The constructor builds a
 * UserEquationViewModel_CM5, sets it as DataContext and attaches paste filtering to
 * UserEquationInputBox. Each button handler reads the caret or selection from that box, checks the
 * view model's length limit, rebuilds the formula string with Insert or Remove, writes it back to
 * EditingUserEquationFomula.Value, then moves the caret and returns focus to the box. Typed and
 * pasted text goes through the same character pattern and limit. SetEditingFormula swaps in the
 * formula object that the buttons edit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

/// <summary>
/// UI controls and related programs
/// </summary>
namespace UI
{
    /// <summary>
    /// Interaction logic for UserEquationView_CM5.xaml
    /// </summary>
    public partial class UserEquationView_CM5 : UserControl
    {
        #region Member variables

        /// <summary>
        /// Single-character tokens for the keypad buttons; each handler passes the token's length
        /// to the formula-length check before inserting, so each adds exactly one character and
        /// moves the caret by one.
        /// </summary>
        private const string KEY_0 = "0";
        private const string KEY_1 = "1";
        private const string KEY_2 = "2";
        private const string KEY_3 = "3";
        private const string KEY_4 = "4";
        private const string KEY_5 = "5";
        private const string KEY_6 = "6";
        private const string KEY_7 = "7";
        private const string KEY_8 = "8";
        private const string KEY_9 = "9";
        private const string KEY_LEFT_PARENTHESES = "(";
        private const string KEY_RIGHT_PARENTHESES = ")";
        private const string KEY_PLUS = "+";
        private const string KEY_MINUS = "-";
        private const string KEY_MUL = "*";
        private const string KEY_DIV = "/";
        /// <summary>
        /// Function templates: inserted whole when nothing is selected, or split around the
        /// selected text otherwise; either way the characters added equal this constant's length, 6
        /// for SQRT and 5 for POW.
        /// </summary>
        private const string KEY_SQRT = "SQRT()";
        private const string KEY_POW = "POW()";

        /// <summary>
        /// Regex character class matching any character outside the range from space (0x20) through
        /// '}' (0x7D); one match anywhere makes the text not enterable, so control characters, '~'
        /// and non-ASCII characters are refused, while space itself is inside the range.
        /// </summary>
        private const string NOT_INPUTENABLE_CHARACTER = @"[^ -}]";

        /// <summary>
        /// The same instance the constructor sets as DataContext; the button handlers read and
        /// write the formula and the selected item index through this field.
        /// </summary>
        private UserEquationViewModel_CM5 _userEquationViewModel;

        #endregion Member variables

        #region Constructor / Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userIndexDisplayItems"></param>
        public UserEquationView_CM5(System.Collections.ObjectModel.ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserEquationItemForDisplay> userIndexDisplayItems)
        {
            // Must run first so that UserEquationInputBox exists before the input method setting
            // and paste handler below are attached to it.
            InitializeComponent();

            // The view model keeps the passed collection as its item table and starts with a
            // formula created from an empty string and selected index 0.
            _userEquationViewModel = new UserEquationViewModel_CM5(userIndexDisplayItems);
            DataContext = _userEquationViewModel;

            // Disables the input method editor on the box; typed text is still filtered by
            // UserEquationInputBox_PreviewTextInput.
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(UserEquationInputBox, false);
            // Paste is validated separately, by UserEquationInputBox_PastingEventHandler, against
            // the text the box would hold after the paste.
            System.Windows.DataObject.AddPastingHandler(UserEquationInputBox, UserEquationInputBox_PastingEventHandler);
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Set ApplicableProperty
        /// </summary>
        /// <param name="formula">User equation formula</param>
        public void SetEditingFormula(ApplicableProperty<string> formula)
        {
            (this.DataContext as UserEquationViewModel_CM5).SetEditingUserEquationFomula(formula);
        }
        #endregion Public method

        #region Private method
        /// <summary>
        /// Check input key (Key to not enterable)
        /// </summary>
        /// <param name="inputkey">Input key</param>
        /// <returns>true : Can input key, false:Can not input key</returns>
        private bool IsCanInputKey(string inputkey)
        {
            // True when no character matches the pattern, so an empty string passes; e.g. "A+1"
            // passes, while "a~b" fails on '~'.
            return !System.Text.RegularExpressions.Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER);
        }
        /// <summary>
        /// Check input length
        /// </summary>
        /// <param name="length">Input length</param>
        /// <returns>true:Can input, false:Can not input</returns>
        private bool IsCanInputLength(int length)
        {
            // The limit is inclusive: with the view model's maximum of 100, a length of 100 passes
            // and 101 fails.
            return length <= _userEquationViewModel.INPUT_MAX_LENGTH;
        }
        /// <summary>
        /// Check input string
        /// </summary>
        /// <param name="text">Input string</param>
        /// <returns>true:Can input, false:Can not input</returns>
        private bool IsCanInputString(string text)
        {
            // Characters are checked before length; only the paste handler calls this, passing the
            // whole resulting text.
            if (!IsCanInputKey(text))
            {
                return false;
            }

            return IsCanInputLength(text.Length);
        }
        /// <summary>
        /// Check input length to Formula
        /// </summary>
        /// <param name="length">Input length</param>
        /// <returns>true:Can input, false:Can not input</returns>
        private bool IsCanAddToUserEquationFomula(int length)
        {
            // Measures the addition against the whole current formula and ignores any selection;
            // e.g. with 98 characters present a digit fits (99), but "POW()" would make 103 and is
            // refused.
            return IsCanInputLength(length + _userEquationViewModel.EditingUserEquationFomula.Value.Length);
        }

        /// <summary>
        /// "0" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_0_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The digit handlers below share this pattern: length check, insert at the caret,
            // caret moved past the insert, focus back to the box.
            if (!IsCanAddToUserEquationFomula(KEY_0.Length))
            {
                // Marks the routed click as handled and returns, leaving the formula and caret
                // unchanged.
                e.Handled = true;
                return;
            }
            // SelectionStart serves as the caret position; selected text is not replaced, the
            // token goes in before it.
            int caretIndex = UserEquationInputBox.SelectionStart;
            // The formula string is rebuilt and written back to the view model's Value rather than
            // typed into the box.
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_0);
            // Places an empty selection one past the inserted character; e.g. caret 2 in "12+3"
            // with "0" gives "120+3" and caret 3.
            UserEquationInputBox.Select(caretIndex + 1, 0);
            // Returns keyboard focus to the input box after the button click, so further typing
            // goes there.
            UserEquationInputBox.Focus();
        }

        /// <summary>
        /// "1" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_1.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            // Same insertion as Btn_0_Click; only the constant differs, as in the other digit
            // handlers.
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_1);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "2" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_2.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_2);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "3" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_3_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_3.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_3);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "4" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_4_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_4.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_4);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "5" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_5_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_5.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_5);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "6" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_6_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_6.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_6);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "7" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_7_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_7.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_7);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "8" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_8_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_8.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_8);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "9" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_9_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_9.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_9);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// Dot Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Dot_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The separator comes from the current culture through the view model, so its actual
            // string length is what is checked and inserted.
            if (!IsCanAddToUserEquationFomula(_userEquationViewModel.KeyDecimalSeparator.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, _userEquationViewModel.KeyDecimalSeparator);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "(" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_LeftParentheses_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parentheses are inserted one at a time; no handler here pairs or balances them.
            if (!IsCanAddToUserEquationFomula(KEY_LEFT_PARENTHESES.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_LEFT_PARENTHESES);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// ")" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_RightParentheses_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_RIGHT_PARENTHESES.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_RIGHT_PARENTHESES);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }

        /// <summary>
        /// "/" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Div_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_DIV.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_DIV);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        ///  "*" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Mul_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_MUL.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_MUL);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }

        /// <summary>
        /// "-" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Minus_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Inserted as a plain character; there is no separate sign key, so the same "-" is
            // used wherever it is placed.
            if (!IsCanAddToUserEquationFomula(KEY_MINUS.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_MINUS);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        ///  "+" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Plus_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_PLUS.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_PLUS);
            UserEquationInputBox.Select(caretIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "POW()" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Pow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checks 5 characters, which is exactly what either branch adds: "POW()", or "POW("
            // plus ")".
            if (!IsCanAddToUserEquationFomula(KEY_POW.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            // Start and length are both captured before the formula changes, because the offsets
            // below depend on the original selection.
            int selectionLength = UserEquationInputBox.SelectionLength;
            if (selectionLength == 0)
            {
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_POW);
                // caretIndex + 5 is the position just after the ")" of "POW()".
                UserEquationInputBox.Select(caretIndex + 5, 0);
            }
            else
            {
                // Wrap case: "POW(" goes before the selection and shifts it right by 4, so ")"
                // goes at caretIndex + selectionLength + 4; e.g. "a+b" with "b" selected (start 2,
                // length 1) becomes "a+POW(b", then "a+POW(b)".
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, "POW(");
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex + selectionLength + 4, ")");
                // Caret goes after the new ")": in that example 2 + 1 + 5 = 8, the end of
                // "a+POW(b)".
                UserEquationInputBox.Select(caretIndex + selectionLength + 5, 0);
            }
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "SQRT()" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Sqrt_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same structure as Btn_Pow_Click, with the 5-character prefix "SQRT(" and 6
            // characters added in total.
            if (!IsCanAddToUserEquationFomula(KEY_SQRT.Length))
            {
                e.Handled = true;
                return;
            }
            int caretIndex = UserEquationInputBox.SelectionStart;
            int selectionLength = UserEquationInputBox.SelectionLength;
            if (selectionLength == 0)
            {
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, KEY_SQRT);
                // caretIndex + 6 is the position just after the ")" of "SQRT()".
                UserEquationInputBox.Select(caretIndex + 6, 0);
            }
            else
            {
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, "SQRT(");
                // The prefix shifts the selection right by 5; e.g. "x" fully selected (start 0,
                // length 1) gives "SQRT(x", then ")" at 0 + 1 + 5 = 6, giving "SQRT(x)".
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex + selectionLength + 5, ")");
                // In that example the caret goes to 7, the end of "SQRT(x)".
                UserEquationInputBox.Select(caretIndex + selectionLength + 6, 0);
            }
            UserEquationInputBox.Focus();
        }

        /// <summary>
        /// Backspace Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Replace the selection character if a character is selected, 
        /// delete the character to the left of the cursor if it is not selected</remarks>
        private void Btn_Backspace_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // No length check here since this only shortens the formula; with the caret at 0 and
            // nothing selected neither branch runs and only focus changes.
            int caretIndex = UserEquationInputBox.SelectionStart;
            int selectionLength = UserEquationInputBox.SelectionLength;
            if ((caretIndex != 0) && (selectionLength == 0))
            {
                // Removes the character before the caret; e.g. "12+3" with caret 3 removes '+' at
                // index 2, giving "123" with the caret at 2.
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Remove(caretIndex - 1, 1);
                UserEquationInputBox.SelectionStart = caretIndex - 1;
            }
            else if (selectionLength != 0)
            {
                // The whole selection is removed and the caret stays where the selection began.
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Remove(caretIndex, selectionLength);
                UserEquationInputBox.SelectionStart = caretIndex;
            }
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "←" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_LeftArrow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The guard keeps SelectionStart from going below 0 at the start of the text.
            if (UserEquationInputBox.SelectionStart != 0)
            {
                --UserEquationInputBox.SelectionStart;
            }
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// "→" Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_RightArrow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The bound is the box's own Text length, not the view model value; at the end of the
            // text the caret stays put.
            if (UserEquationInputBox.SelectionStart < UserEquationInputBox.Text.Length)
            {
                ++UserEquationInputBox.SelectionStart;
            }
            UserEquationInputBox.Focus();
        }
        
        /// <summary>
        /// Clear Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Clear_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // No length check is needed for clearing; the caret position is not set here.
            _userEquationViewModel.EditingUserEquationFomula.Value = string.Empty;
            UserEquationInputBox.Focus();
        }
        /// <summary>
        /// Insert itemcode Click eventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_InsertSelectedItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // When the table is null or the selected index is out of range (e.g. -1, or Count or
            // more), nothing is inserted and focus is not moved.
            if ((_userEquationViewModel.UserEquationItemTable != null) &&
                (_userEquationViewModel.SelectedUserEquationItemIndex >= 0) &&
                (_userEquationViewModel.SelectedUserEquationItemIndex < _userEquationViewModel.UserEquationItemTable.Count))
            {
                int caretIndex = UserEquationInputBox.SelectionStart;
                // The item code can be longer than one character, so its full length is used for
                // the check and the caret move below.
                string itemCode = _userEquationViewModel.UserEquationItemTable[_userEquationViewModel.SelectedUserEquationItemIndex].UserEquationItemCode;
                // A rejected code leaves the formula unchanged.
                if (!IsCanAddToUserEquationFomula(itemCode.Length))
                {
                    e.Handled = true;
                    return;
                }
                _userEquationViewModel.EditingUserEquationFomula.Value = _userEquationViewModel.EditingUserEquationFomula.Value.Insert(caretIndex, itemCode);
                // Caret moves by the whole code length; e.g. a 4-character code inserted at caret
                // 0 leaves the caret at 4.
                UserEquationInputBox.Select(caretIndex + itemCode.Length, 0);
                UserEquationInputBox.Focus();
            }
        }
        /// <summary>
        /// UserEquationInputBox Pasting eventHandler
        /// </summary>
        /// <param name="sender">Event issuer</param>
        /// <param name="e">Event data</param>
        private void UserEquationInputBox_PastingEventHandler(object sender, System.Windows.DataObjectPastingEventArgs e)
        {
            // Only text data is considered; a paste in any other format is cancelled.
            if (e.DataObject.GetDataPresent(System.Windows.DataFormats.Text))
            {
                string txt = Convert.ToString(e.DataObject.GetData(System.Windows.DataFormats.Text));
                if (txt == null)
                {
                    e.CancelCommand();
                }
                TextBox text = sender as TextBox;
                // Builds the text the box would hold after the paste: selection removed, pasted
                // text inserted at its start; e.g. "ab" with "b" selected (start 1, length 1) and
                // "XYZ" pasted gives "aXYZ". This uses the box's Text, not the view model formula.
                string after_txt = text.Text.Remove(text.SelectionStart, text.SelectionLength).Insert(text.SelectionStart, txt);
                // The whole result is checked, so the paste is refused if any character of it
                // falls outside the pattern range or its length exceeds 100.
                if (!IsCanInputString(after_txt))
                {
                    e.CancelCommand();
                    // CancelCommand stops the paste; when the checks pass, nothing is cancelled
                    // and the default paste goes ahead.
                    return;
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
        /// <summary>
        /// UserEquationInputBox PreviewTextInput event handler
        /// </summary>
        /// <param name="sender">Event issuer</param>
        /// <param name="e">Event data</param>
        private void UserEquationInputBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Typed text containing any character outside the pattern range is dropped by marking
            // the event handled.
            if (!IsCanInputKey(e.Text))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// UserEquationInputBox PreviewKeyDown event handler
        /// </summary>
        /// <param name="sender">Event issuer</param>
        /// <param name="e">Event data</param>
        private void UserEquationInputBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Handler does nothing for a sender that is not a TextBox.
            if (!(sender is TextBox))
            {
                return;
            }
            // Space is inside the pattern's allowed range, so IsCanInputKey would accept it; the
            // Space key is stopped here at key-down instead, while spaces in pasted text still
            // pass the pattern check.
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
