/*
 * Runs the user-index settings screen. The constructor takes the user-index view model from the
 * given settings view model and sets it as DataContext. It then puts an equation editor and a
 * class editor into two content hosts. When the combo box selection matches the view model's
 * index, the chosen equation's formula and class data are loaded into those editors. The paste,
 * text-input and Space-key handlers limit both name boxes to allowed characters and to the view
 * model's maximum name length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;


namespace UI
{
    /// <summary>
    /// InstUserIndexSettingsViewer_26dG_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstUserIndexSettingsViewer_26dG_V1_2 : UserControl
    {
        /// <summary>
        /// Regex class that matches any single character outside the range from space to '}', so a
        /// match means the text has a disallowed character; "A-1" passes, while "~" or any
        /// non-ASCII letter would match.
        /// </summary>
        private const string NOT_INPUTENABLE_CHARACTER = @"[^ -}]";
        /// <summary>
        /// User-index view model: it provides the DataContext, the combo box table and index, the
        /// name length limit and the data given to both editors.
        /// </summary>
        private InstUserIndexSettingsViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;

        /// <summary>
        /// Equation editor built from the view model's item table; the combo handler gets it again
        /// through UserEquationInputGrid.Content.
        /// </summary>
        private UserEquationView _userEquationView;
        private UserClassView _userClassView;

        public InstUserIndexSettingsViewer_26dG_V1_2(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.UserIndexVM;

            // 初期化
            InitializeComponent();

            // 表示内容を指定
            this.DataContext = myViewModel;

            // テキストボックスのIME入力とペーストを抑制する
            SetTextBoxState();

            // 入力欄の作成
            _userEquationView = new UserEquationView(myViewModel.UserEquationItemTable);
            UserEquationInputGrid.Content = _userEquationView;
            // The class editor starts empty and is filled only when ComboBox_SelectionChanged
            // calls SetClassInfo.
            _userClassView = new UserClassView();                                               // 計算項目用のデータは、各画面で持ってない
            UserClassInputGrid.Content = _userClassView;
        }

        // プルダウンが変わったときの処理
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no selection, both editors keep their current content.
            if (UserIndexNoComboBox.SelectedItem == null)
            {
                return;
            }
            InstUserIndexSettingsViewModel.ComboBoxItem comboboxData = (InstUserIndexSettingsViewModel.ComboBoxItem)UserIndexNoComboBox.SelectedItem;

            // Num counts from one and SelectedUserEquationNumIndex from zero, so item Num 3 pairs
            // with index 2; on a mismatch the combo box returns to the view model's current entry
            // and nothing is loaded.
            if (myViewModel.SelectedUserEquationNumIndex != comboboxData.Num - 1)
            {
                // The bounds check keeps an index at or past the table count from throwing,
                // leaving the selection unchanged; setting SelectedItem raises this handler again
                // for the restored item.
                if (myViewModel.SelectedUserEquationNumIndex < myViewModel.UserEquationNumTable.Count)
                {
                    UserIndexNoComboBox.SelectedItem = myViewModel.UserEquationNumTable[myViewModel.SelectedUserEquationNumIndex];
                }
                return;
            }
            else
            {
                // 計算式式 表示更新
                myViewModel.SetEditingName();
                (UserEquationInputGrid.Content as UserEquationView).SetEditingFormula(myViewModel.UserEquationData.UserIndexFormula);

                // 計算値情報 表示更新
                (UserClassInputGrid.Content as UserClassView).SetClassInfo(myViewModel.UserEquationData.UserClassNum, myViewModel.UserEquationData.UserClassTable, myViewModel.UserEquationData.OnThresholdChangedAction, myViewModel.UserEquationData.SaveDeletedUserClassTable);
            }
            return;
        }

        //! 入力制限を設定するメソッド
        private void SetTextBoxState()
        {
            // ユーザ定義名称入力窓の IME入力を禁止する
            InputMethod.SetIsInputMethodEnabled(UserEquationNameInputBox, false);
            // ユーザ定義名称入力窓のクリップボードからはりつけを禁止する
            DataObject.AddPastingHandler(UserEquationNameInputBox, NameInputBox_PastingEventHandler);

            // 計算値情報入力窓の IME入力を禁止する
            InputMethod.SetIsInputMethodEnabled(UserClassNameInputBox, false);
            // 計算値情報入力窓のクリップボードからはりつけを禁止する
            DataObject.AddPastingHandler(UserClassNameInputBox, NameInputBox_PastingEventHandler);
        }

        //! 入力可能な文字かを判定する
        private bool IsCanInputKey(string inputkey)
        {
            // True only when no character lies outside the allowed range; an empty string has no
            // match and passes.
            return !Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER);
        }

        //! 入力できる文字列長かを判定する
        private bool IsCanInputLength(int length)
        {
            // 規定文字以下であれば OK
            return length <= myViewModel.NAME_INPUT_MAX_LENGTH;
        }

        //! 入力できる文字列かを判定する
        private bool IsCanInputString(string text)
        {
            // １文字ずつ判定
            if (!IsCanInputKey(text))
            {
                return false;
            }

            // 文字列長の判定
            return IsCanInputLength(text.Length);
        }

        //! 名称入力窓のクリップボードからのペースト
        private void NameInputBox_PastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            // クリップボードのデータにテキストがあるかを確認する
            if (e.DataObject.GetDataPresent(DataFormats.Text))
            {
                // クリップボードからペーストしようとしている文字を取得
                string text = Convert.ToString(e.DataObject.GetData(DataFormats.Text));
                if (text == null)
                {
                    e.CancelCommand();
                }

                // 入力制限判定
                TextBox textbox = sender as TextBox;
                // Builds the text as it would read after the paste, with the selection removed and
                // the clipboard text inserted at its start, so the rules judge the final result
                // rather than only the pasted part.
                string result = textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, text);

                // Cancelling rejects the whole paste, not only the characters that break a rule.
                if (!IsCanInputString(result))
                {
                    // この後のペースト処理をキャンセル
                    e.CancelCommand();
                }
            }
            else
            {
                // この後のペースト処理をキャンセル
                e.CancelCommand();
            }
        }

        private void NameInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The text as it would be after the input is checked for characters and length.
            TextBox source = sender as TextBox;
            // If the sender is not a TextBox, only the typed text is checked.
            string text = source == null ? e.Text : source.Text.Remove(source.SelectionStart, source.SelectionLength).Insert(source.SelectionStart, e.Text);
            if (!IsCanInputString(text))
            {
                // ここで打ち止め
                e.Handled = true;
            }
        }

        /// <summary>
        /// Space is checked here by length only, because a TextBox does not pass it through
        /// PreviewTextInput; when the text is already at the limit, Length + 1 exceeds it and the
        /// key is swallowed.
        /// </summary>
        private void NameInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                // Senders that are not a TextBox are let through unchecked.
                return;
            }

            // スペース判定
            if (e.Key == Key.Space)
            {
                // 入力判定
                if (!IsCanInputLength(textBox.Text.Length + 1))
                {
                    // ここで打ち止め
                    e.Handled = true;
                }
            }
        }
    }
}
