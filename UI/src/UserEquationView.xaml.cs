/*
 * Implements an on-screen keypad editor for a user index formula. Each button inserts a fixed
 * token, the decimal separator or the selected item code at the text box caret by rewriting the
 * Value of the view model's EditingUserEquationFomula, then moves the caret and returns focus to
 * the box. Every insertion first checks that the current formula length plus the token length
 * stays within the view model's maximum, and does nothing otherwise. Typed and pasted text are
 * filtered separately, using the same allowed-character pattern, and the paste check also applies
 * the length limit to the resulting text. Until SetEditingFormula is called, edits go to the empty
 * formula object the view model creates for itself.
 */
using Control;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UI
{
    public partial class UserEquationView : UserControl
    {
        #region 定数定義

        /// <summary>
        /// Single-character digit tokens. Each has length 1, which is why the digit handlers
        /// advance the caret by exactly one.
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

        /// <summary>
        /// Parentheses and the four operators are also single characters, so their handlers
        /// likewise advance the caret by one.
        /// </summary>
        private const string KEY_LEFT_PARENTHESES = "(";
        private const string KEY_RIGHT_PARENTHESES = ")";
        private const string KEY_PLUS = "+";
        private const string KEY_MINUS = "-";
        private const string KEY_MUL = "*";
        private const string KEY_DIV = "/";

        /// <summary>
        /// Function tokens with empty parentheses. The POW and SQRT handlers either insert them
        /// whole or split them around a selection, relying on the opening parts "POW(" and "SQRT("
        /// being 4 and 5 characters long.
        /// </summary>
        private const string KEY_SQRT = "SQRT()";
        private const string KEY_POW  = "POW()";

        /// <summary>
        /// Regex character class matching any character outside the range from space to '}' in
        /// code-point order. This makes '~', control characters and all non-ASCII characters
        /// disallowed, and a match anywhere in the tested string rejects it.
        /// </summary>
        private const string NOT_INPUTENABLE_CHARACTER  = "[^ -}]";

        #endregion

        #region メンバー
        /// <summary>
        /// Same instance assigned to DataContext in the constructor; every handler reads and writes
        /// the formula through it.
        /// </summary>
        private UserEquationViewModel _userEquationViewModel;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Receives the caller's item collection, which is handed to the view model by reference
        /// and read later when an item code is inserted.
        /// </summary>
        public UserEquationView(ObservableCollection<InstUserIndexSettingsViewModel.UserEquationItemForDisplay> userIndexDisplayItems)
        {
            InitializeComponent();

            // The view model keeps the caller's collection itself rather than a copy, so changes
            // the caller makes to it are seen here.
            this._userEquationViewModel = new UserEquationViewModel(userIndexDisplayItems);
            this.DataContext = this._userEquationViewModel;

            // InputMethodを使用しないように設定
            InputMethod.SetIsInputMethodEnabled(UserEquationInputBox, false);
            // ペーストイベンを登録
            DataObject.AddPastingHandler(UserEquationInputBox, UserEquationInputBox_PastingEventHandler);

        }
        #endregion

        #region メソッド
        /// <summary>
        /// Hands the caller's formula object to the view model, which replaces its own and raises a
        /// change notification. After this, button edits change the caller's object directly.
        /// </summary>
        public void SetEditingFormula(ApplicableProperty<string> formula)
        {
            (this.DataContext as UserEquationViewModel)
                .SetEditingUserEquationFomula(formula);
            return;
        }

        /// <summary>
        /// 入力可能な文字かを判定する
        /// </summary>
        /// <param name="inputkey"></param>
        /// <returns></returns>
        private bool IsCanInputKey(string inputkey)
        {
            // Tests the whole string, so one disallowed character anywhere rejects it; an empty
            // string has no match and is accepted.
            if (Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 入力可能な文字長かを判定する
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private bool IsCanInputLength(int length)
        {
            // Uses strict greater-than, so a length equal to the maximum (200) is still accepted.
            if (length > _userEquationViewModel.INPUT_MAX_LENGTH)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 入力可能な文字列か判定する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool IsCanInputString(string text)
        {
            // Both the characters and the total length must pass. Example: a 201-character string
            // of digits fails on length alone.
            if (!IsCanInputKey(text))
            {
                return false;
            }

            return IsCanInputLength(text.Length);
        }
        /// <summary>
        /// ユーザー指標式に文字列を追加して最大文字数超えないか判定する
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private bool IsCanAddToUserEquationFomula(int length)
        {
            // Adds the pending insertion length to the current formula length. The selection is
            // not subtracted because the buttons insert without replacing it. Example: a
            // 197-character formula accepts a 3-character item code (200) but rejects SQRT()
            // (203).
            return IsCanInputLength(length + _userEquationViewModel.EditingUserEquationFomula.Value.Length);
        }

        #endregion

        #region イベント

        #region 0
        /// <summary>
        /// Every single-token button follows this pattern: check the length, insert at the caret,
        /// place the caret after the insert, then refocus the box.
        /// </summary>
        private void Btn_0_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_0.Length))
            {
                // Marks the click handled and leaves the formula unchanged when the insert would
                // push it past the maximum.
                e.Handled = true;
                return;
            }

            // SelectionStart is the caret position, or the start of a selection. A selected range
            // stays in the text and the token goes in front of it.
            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_0);

            // The caret is set after the formula is rewritten, placing it just past the inserted
            // character. Focus moves keyboard focus back from the clicked button to the box so the
            // caret shows and typing can continue.
            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 1
        private void Btn_1_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_1.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_1);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();

        }
        #endregion

        #region 2
        private void Btn_2_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_2.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_2);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 3
        private void Btn_3_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_3.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_3);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 4
        private void Btn_4_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_4.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_4);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 5
        private void Btn_5_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_5.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_5);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 6
        private void Btn_6_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_6.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_6);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 7
        private void Btn_7_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_7.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_7);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 8
        private void Btn_8_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_8.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_8);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region 9
        private void Btn_9_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_9.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_9);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region .
        private void Btn_Dot_Click(object sender, RoutedEventArgs e)
        {
            // The separator comes from the view model, which reads it from the current culture, so
            // its length is measured at run time instead of being a constant 1.
            if (!IsCanAddToUserEquationFomula(this._userEquationViewModel.KeyDecimalSeparator.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value
                    .Insert(startIndex, this._userEquationViewModel.KeyDecimalSeparator);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region (
        /// <summary>
        /// Parentheses are inserted one at a time; nothing here checks that they balance.
        /// </summary>
        private void Btn_LeftParentheses_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_LEFT_PARENTHESES.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_LEFT_PARENTHESES);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region )
        /// <summary>
        /// A closing parenthesis is accepted at any caret position, including before a matching
        /// opening one.
        /// </summary>
        private void Btn_RightParentheses_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_RIGHT_PARENTHESES.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_RIGHT_PARENTHESES);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region /
        private void Btn_Div_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_DIV.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_DIV);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region *
        private void Btn_Mul_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_MUL.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_MUL);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region -
        private void Btn_Minus_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_MINUS.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_MINUS);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region + 
        private void Btn_Plus_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_PLUS.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            this._userEquationViewModel
                .EditingUserEquationFomula.Value =
                this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_PLUS);

            UserEquationInputBox.Select(startIndex + 1, 0);
            UserEquationInputBox.Focus();
        }
        #endregion

        #region POW
        private void Btn_Pow_Click(object sender, RoutedEventArgs e)
        {
            // Checks the full five characters in both branches. The selection form below adds the
            // same five: four before the selection and one after it.
            if (!IsCanAddToUserEquationFomula(KEY_POW.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            int selectCount = UserEquationInputBox.SelectionLength;
            
            // With no selection, the whole "POW()" token is inserted and the caret moves 5
            // characters on, just past its closing parenthesis.
            if (selectCount == 0)
            {
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_POW);

                UserEquationInputBox.Select(startIndex + 5, 0);
            }
            else
            {
                // With a selection, the selected text is wrapped: "POW(" is inserted at its start,
                // then ")" at its old end shifted by those 4 characters. Example: in "2+3" with
                // "3" selected (start 2, length 1), the text becomes "2+POW(3", then "2+POW(3)"
                // with ")" at index 7, and the caret goes to 8.
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_POW.Remove(4));
                // This index assumes the text already contains the first insert, so the two
                // inserts must stay in this order.
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex + selectCount + 4, ")");
                UserEquationInputBox.Select(startIndex + selectCount + 5, 0);
            }
            UserEquationInputBox.Focus();
        }
        #endregion

        #region SQRT
        private void Btn_Sqrt_Click(object sender, RoutedEventArgs e)
        {
            if (!IsCanAddToUserEquationFomula(KEY_SQRT.Length))
            {
                e.Handled = true;
                return;
            }

            int startIndex = UserEquationInputBox.SelectionStart;
            int selectCount = UserEquationInputBox.SelectionLength;
            // Same two forms as POW, with an opening part of 5 characters instead of 4.
            if (selectCount == 0)
            {
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_SQRT);

                // The caret lands 6 characters on, just past the closing parenthesis of "SQRT()".
                UserEquationInputBox.Select(startIndex + 6, 0);
            }
            else
            {
                // Example: in "9" with the whole text selected (start 0, length 1), "SQRT(" gives
                // "SQRT(9", then ")" goes in at index 6, giving "SQRT(9)", and the caret moves to
                // 7.
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, KEY_SQRT.Remove(5));
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex + selectCount + 5, ")");

                UserEquationInputBox.Select(startIndex + selectCount + 6, 0);

            }
            UserEquationInputBox.Focus();
        }
        #endregion


        #region ←
        private void Btn_Backspace_Click(object sender, RoutedEventArgs e)
        {
            int startIndex = UserEquationInputBox.SelectionStart;
            int selectCount = UserEquationInputBox.SelectionLength;
            // 1文字削除
            if (startIndex != 0 && selectCount == 0)
            {
                // Removes the character just before the caret. Example: "12+3" with the caret at 3
                // becomes "123" and the caret moves to 2. With the caret at 0 and no selection,
                // neither branch runs and nothing is deleted.
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Remove(startIndex -1, 1);

                UserEquationInputBox.SelectionStart = startIndex - 1;
            }
            // 選択文字削除
            else if (selectCount != 0)
            {

                // A selection is deleted whole, and the caret is set to where the selection began.
                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Remove(startIndex, selectCount);

                UserEquationInputBox.SelectionStart = startIndex;
            }

            // Focus is restored even when nothing was deleted.
            UserEquationInputBox.Focus();

        }

        #endregion

        #region ◀
        private void Btn_LeftArrow_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the start of the text instead of going negative.
            if (UserEquationInputBox.SelectionStart != 0)
            {
                UserEquationInputBox.SelectionStart -= 1;
            }

            UserEquationInputBox.Focus();
        }
        #endregion

        #region ▶
        private void Btn_RightArrow_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the end of the text box's own Text, not at the end of the view model's
            // formula value.
            if (UserEquationInputBox.SelectionStart < UserEquationInputBox.Text.Length)
            {
                UserEquationInputBox.SelectionStart += 1;
            }

            UserEquationInputBox.Focus();
        }
        #endregion

        #region Clear
        private void Btn_Clear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the string while keeping the same formula object, so a caller that supplied
            // it through SetEditingFormula sees the cleared value. The caret position is not set
            // here.
            this._userEquationViewModel
               .EditingUserEquationFomula.Value = string.Empty;

            UserEquationInputBox.Focus();
        }
        #endregion

        #region コンボボックスで選択している項目を入力
        private void Btn_InsertSelectedItem_Click(object sender, RoutedEventArgs e)
        {
            // Skips insertion when there is no item table or the selected index is negative or
            // past the end, so having no valid selection changes nothing.
            if (this._userEquationViewModel.UserEquationItemTable != null &&
                this._userEquationViewModel.SelectedUserEquationItemIndex >= 0 &&
                this._userEquationViewModel.SelectedUserEquationItemIndex < this._userEquationViewModel.UserEquationItemTable.Count)
            {
                int startIndex = UserEquationInputBox.SelectionStart;

                var itemCode = this._userEquationViewModel
                    .UserEquationItemTable[this._userEquationViewModel.SelectedUserEquationItemIndex].UserEquationItemCode;

                // The limit is checked against the full item code length, since the whole code is
                // inserted at once.
                if (!this.IsCanAddToUserEquationFomula(itemCode.Length))
                {
                    e.Handled = true;
                    return;
                }

                this._userEquationViewModel
                    .EditingUserEquationFomula.Value =
                    this._userEquationViewModel.EditingUserEquationFomula.Value.Insert(startIndex, itemCode);

                // Puts the caret after the whole inserted code, not after its first character.
                UserEquationInputBox.Select(startIndex + itemCode.Length, 0);
                UserEquationInputBox.Focus();
            }

        }
        #endregion
        #endregion

        #region イベント

        /// <summary>
        /// ペーストイベント
        /// </summary>
        /// <param name="sender">ペーストイベント</param>
        /// <param name="e">イベント情報</param>
        private void UserEquationInputBox_PastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            // ペーストの時
            if (e.DataObject.GetDataPresent(DataFormats.Text))
            {
                // ペーストしようとしている情報を取得
                string paststring = Convert.ToString(e.DataObject.GetData(DataFormats.Text));

                // 変換に失敗した(nullが入った)時はペーストを取り消す
                if (paststring == null)
                {
                    e.CancelCommand();
                }

                // ペーストしようとしている文字列を取得
                TextBox curTextArea = sender as TextBox;
                // Builds the text as it would look after the paste replaces the current selection,
                // so the check covers the existing text as well as the pasted text. Example: 198
                // characters with 2 selected and a 4-character paste gives 200, which is accepted.
                string text = curTextArea.Text
                    .Remove(curTextArea.SelectionStart, curTextArea.SelectionLength)
                    .Insert(curTextArea.SelectionStart, paststring);

                // (ペーストした時の文字列が入力可能か)
                if (!IsCanInputString(text))
                {
                    // ペースト失敗
                    e.CancelCommand();
                    return;
                }
            }
            // ペースト以外の操作がされた時は無視
            else
            {
                // Clipboard data with no text form is refused outright.
                e.CancelCommand();
            }
        }

        private void UserEquationInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled stops a typed character outside the allowed range from
            // reaching the box. Pasted text is checked by the pasting handler instead.
            if (!IsCanInputKey(e.Text))
            {
                e.Handled = true;
            }
        }

        private void UserEquationInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var instance = sender as TextBox;
            // Ignores senders that are not a TextBox.
            if (instance == null)
            {
                return;
            }

            // スペースキーの入力を無効にする
            if (e.Key == Key.Space)
            {
                // Space falls inside the allowed character range, so typed spaces are blocked here
                // by key instead. Spaces inside pasted text still pass the paste check.
                e.Handled = true;
            }
        }

        #endregion
    }
}
