/*
 * Provides the user index settings as a WPF UserControl. The control binds to the user index view
 * model taken from the settings view model, and puts a UserEquationView and a UserClassView into
 * two content grids. A combo box change refreshes both child views with the view model's formula,
 * class count, thresholds and callbacks, but only when the selected number agrees with the view
 * model's index. The two name text boxes are limited to characters from space through '}' and to
 * the view model's maximum name length. Typing, the space key and paste are each checked against
 * the text as it would be after the edit.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UI
{
    /// <summary>
    /// InstUserIndexSettingsViewer_25d_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstUserIndexSettingsViewer_25d_V1_2 : UserControl
    {
        /// <summary>
        /// 名称・記号に入力不可能な文字.
        /// </summary>
        private const string NOT_INPUTENABLE_CHARACTER = "[^ -}]";

        /// <summary>
        /// The view model this control reads from and binds to. The name length limit and the
        /// equation data shown in the child views come from it.
        /// </summary>
        private InstUserIndexSettingsViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;
        private UserEquationView _userEquationView;
        private UserClassView _userClassView;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="vm">表示するViewModel</param>
        public InstUserIndexSettingsViewer_25d_V1_2(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.UserIndexVM;

            // XAML初期化
            InitializeComponent();
            // DataContext is set right after InitializeComponent so the XAML bindings see the user
            // index view model. SetTextBoxState needs the named text boxes and cannot run before
            // InitializeComponent.
            this.DataContext = this.myViewModel;
            this.SetTextBoxState();

            // 定義式Viewにセット
            _userEquationView = new UserEquationView(this.myViewModel.UserEquationItemTable);
            // The selection handler casts both grids' Content back to these view types, so
            // replacing either content with another type breaks those calls.
            UserEquationInputGrid.Content = _userEquationView;

            this._userClassView = new UserClassView();
            this.UserClassInputGrid.Content = this._userClassView;
        }

        /// <summary>
        /// ComboBox変更イベント
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // No selected item means there is no number to compare, and nothing is reloaded.
            if (UserIndexNoComboBox.SelectedItem == null)
            {
                return;
            }
            // Num starts at 1 and the view model index at 0: Num 1 pairs with index 0.
            var newSelected = (InstUserIndexSettingsViewModel.ComboBoxItem)UserIndexNoComboBox.SelectedItem;

            // 選択変更
            if (this.myViewModel.SelectedUserEquationNumIndex != newSelected.Num - 1)
            {
                // ユーザー指標定義式番号の選択が変更になっていない場合
                if (this.myViewModel.SelectedUserEquationNumIndex < this.myViewModel.UserEquationNumTable.Count)
                {
                    // リストから選択し直し
                    // ユーザー指標定義式番号リストの編集中項目がなかったとき対策
                    UserIndexNoComboBox.SelectedItem = this.myViewModel.UserEquationNumTable[this.myViewModel.SelectedUserEquationNumIndex];
                }
                // A mismatch leaves both child views unchanged. An in-range index first puts the
                // combo box back on that UserEquationNumTable entry, which can raise this handler
                // once more.
                return;
            }

            // 編集中名前・式を破棄
            this.myViewModel.SetEditingName();

            // 定義式ウィンドウに定義式を表示
            (UserEquationInputGrid.Content as UserEquationView).SetEditingFormula(this.myViewModel.UserEquationData.UserIndexFormula);

            // ユーザー分類設定ウィンドウに分類数と閾値を表示
            (this.UserClassInputGrid.Content as UserClassView).SetClassInfo(myViewModel.UserEquationData.UserClassNum, myViewModel.UserEquationData.UserClassTable, myViewModel.UserEquationData.OnThresholdChangedAction, myViewModel.UserEquationData.SaveDeletedUserClassTable);

        }

        /// <summary>
        /// TextBoxの状態変更.
        /// </summary>
        private void SetTextBoxState()
        {
            //入力切替無効
            InputMethod.SetIsInputMethodEnabled(this.UserEquationNameInputBox, false);
            // Pasted text does not pass through PreviewTextInput, so the paste handler repeats the
            // character and length test for each name box.
            DataObject.AddPastingHandler(this.UserEquationNameInputBox, NameInputBox_PastingEventHandler);

            // The class name box is set up the same way as the equation name box.
            InputMethod.SetIsInputMethodEnabled(this.UserClassNameInputBox, false);
            DataObject.AddPastingHandler(this.UserClassNameInputBox, NameInputBox_PastingEventHandler);
        }
        
        /// <summary>
        /// 入力不可能キーマッチング.
        /// </summary>
        /// <param name="inputkey">入力キー</param>
        /// <returns>true:入力可能、false:入力不可能</returns>
        private bool IsCanInputKey(string inputkey)
        {
            // A match means at least one character outside the range space to '}'. For example
            // "x~" is refused, while "X-2" and the empty string are accepted.
            return System.Text.RegularExpressions.Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER) == false;
        }

        /// <summary>
        /// 入力可能最大文字数取得.
        /// </summary>
        private bool IsCanInputLength(int length)
        {
            // Lengths equal to the maximum are still allowed: with a limit of 8, 8 passes and 9
            // does not.
            return length <= this.myViewModel.NAME_INPUT_MAX_LENGTH;
        }

        /// <summary>
        /// 入力可能文字列取得.
        /// </summary>
        /// <param name="text">元の文字列</param>
        /// <returns>入力可能ならtrue</returns>
        private bool IsCanInputString(string text)
        {
            // Character rules are checked first, then length, both on the complete candidate text.
            if (this.IsCanInputKey(text) == false)
            {
                return false;
            }

            return this.IsCanInputLength(text.Length);
        }
        
        /// <summary>
        /// テキストボックスに文字列を貼り付けた時のイベントハンドラ.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void NameInputBox_PastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            // Non-text clipboard data, such as an image, cancels the paste.
            if (e.DataObject.GetDataPresent(DataFormats.Text))
            {
                string text = Convert.ToString(e.DataObject.GetData(DataFormats.Text));
                if (text == null)
                {
                    e.CancelCommand();
                }

                TextBox textbox = sender as TextBox;

                // 貼り付けた結果の文字列リストを作成
                string teststring = textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, text);
                // The candidate text replaces the selection with the pasted text. With "ABCD",
                // SelectionStart 1, SelectionLength 2 and "xy" pasted, it becomes "AxyD" before
                // the check.
                if (this.IsCanInputString(teststring) == false)
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
        
        /// <summary>
        /// PreviewTextInputイベントハンドラ.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void NameInputBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // 入力キーチェック
            TextBox source = sender as TextBox;
            // With a TextBox sender, the selection is replaced by the typed text, so "AB" with the
            // caret at 2 plus "C" becomes "ABC". Without one, only e.Text is checked.
            string text = source == null ? e.Text : source.Text.Remove(source.SelectionStart, source.SelectionLength).Insert(source.SelectionStart, e.Text);
            if (this.IsCanInputString(text) == false)
            {
                // Marking the event handled keeps the character out of the TextBox. The text as
                // it would be after the input is checked for characters and length.
                e.Handled = true;
            }
        }

        /// <summary>
        /// TextBoxで押されたキー.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void NameInputBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }

            // 入力文字数が最大文字数になっていないかチェック(半角スペースのみ)
            if (e.Key == System.Windows.Input.Key.Space && this.IsCanInputLength(tb.Text.Length + 1) == false)
            {
                // Space is tested by length alone, using the current length plus one. At a limit
                // of 8 with 8 characters, 9 exceeds it and the key is swallowed.
                e.Handled = true;
            }
        }
    }
}
