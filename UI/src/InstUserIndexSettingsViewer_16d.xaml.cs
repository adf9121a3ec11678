/*
 * Hosts the user index settings editor, bound to the user index part of the settings view model,
 * with a formula view and a class view placed in two content hosts. A combo box picks the equation
 * number. When the chosen item matches the view model's index, the name, formula and class data
 * are loaded into the child views; otherwise the combo box is set back. Both name boxes are
 * filtered on typing, pasting and Space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UI
{
    /// <summary>
    /// Control displaying UserIndexSettings information
    /// </summary>
    public partial class InstUserIndexSettingsViewer_16d : UserControl
    {
        private InstUserIndexSettingsViewModel myViewModel = null;
        private InstSettingsViewModel instSettingsViewModel = null;
        private UserEquationView _userEquationView;
        private UserClassView _userClassView;
        /// <summary>
        /// Matches any one character outside the span from space to '}', so a match means the text
        /// holds a refused character such as '~', a tab or a non-ASCII letter.
        /// </summary>
        private const string NOT_INPUTENABLE_CHARACTER = "[^ -}]";

        /// <summary>
        /// Class constructor from ViewModel
        /// </summary>
        /// <param name="vm">ViewModel which holds all the data</param>
        public InstUserIndexSettingsViewer_16d(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.UserIndexVM;

            InitializeComponent();

            this.DataContext = this.myViewModel;
            //フォーカスを当てた時に入力中のテキストが見えなくなるバグ対策
            SetTextBoxState();

            _userEquationView = new UserEquationView(myViewModel.UserEquationItemTable);
            UserEquationInputGrid.Content = _userEquationView;
            _userClassView = new UserClassView();
            UserClassInputGrid.Content = _userClassView;
        }

        /// <summary>
        /// Item numbers are one-based and SelectedUserEquationNumIndex is zero-based, so an item
        /// with Num 3 pairs with index 2.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.UserIndexNoComboBox.SelectedItem == null)
            {
                return;
            }
            InstUserIndexSettingsViewModel.ComboBoxItem currentItem = (InstUserIndexSettingsViewModel.ComboBoxItem)this.UserIndexNoComboBox.SelectedItem;
            // On a mismatch the combo box is set back to the view model's item; that assignment
            // raises this handler again, and the refresh in the else branch runs once the
            // selection matches the index.
            if (myViewModel.SelectedUserEquationNumIndex != (currentItem.Num - 1))
            {
                // An index at or past the table's count skips both the reset and the refresh.
                if (myViewModel.SelectedUserEquationNumIndex < myViewModel.UserEquationNumTable.Count)
                {
                    UserIndexNoComboBox.SelectedItem = myViewModel.UserEquationNumTable[myViewModel.SelectedUserEquationNumIndex];
                }
            }
            else
            {
                //index変更時にViewModelの表示を，変更前のIndex値に変更する
                myViewModel.SetEditingName();

                //ユーザーインデックス計算式の再描画
                var userIndexView = UserEquationInputGrid.Content as UserEquationView;
                userIndexView.SetEditingFormula(myViewModel.UserEquationData.UserIndexFormula);

                //ユーザ評価クラスの再描画
                var userClassView = UserClassInputGrid.Content as UserClassView;
                userClassView.SetClassInfo(
                                           myViewModel.UserEquationData.UserClassNum,
                                           myViewModel.UserEquationData.UserClassTable,
                                           myViewModel.UserEquationData.OnThresholdChangedAction,
                                           myViewModel.UserEquationData.SaveDeletedUserClassTable
                                          );
            }
        }

        private void SetTextBoxState()
        {
            //IMEで変換すると、入力中のタグが見えなくなるのを防ぐ
            InputMethod.SetIsInputMethodEnabled(UserEquationNameInputBox, false);
            DataObject.AddPastingHandler(UserEquationNameInputBox, NameInputBox_PastingEventHandler);

            InputMethod.SetIsInputMethodEnabled(UserClassNameInputBox, false);
            DataObject.AddPastingHandler(UserClassNameInputBox, NameInputBox_PastingEventHandler);
        }

        private bool IsCanInputKey(string inputkey)
        {
            // True when no character falls outside the allowed span; an empty string passes.
            return !Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER);
        }

        private bool IsCanInputLength(int length)
        {
            // The limit is inclusive: with a limit of 20, a 20-character name passes and a
            // 21-character name fails.
            return length <= myViewModel.NAME_INPUT_MAX_LENGTH;
        }

        private bool IsCanInputString(string text)
        {
            if (!IsCanInputKey(text)) { return false; }
            return IsCanInputLength(text.Length);
        }

        private void NameInputBox_PastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(DataFormats.Text))
            {
                string pastedText = Convert.ToString(e.DataObject.GetData(DataFormats.Text));
                if (pastedText == null) e.CancelCommand();

                TextBox source = (TextBox)sender;
                // Builds the name as it would read after the paste, with the current selection
                // replaced, so the checks see the whole result and not only the clipboard text.
                string text = source.Text.Remove(source.SelectionStart, source.SelectionLength).Insert(source.SelectionStart, pastedText);
                if (!IsCanInputString(text)) e.CancelCommand();
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Rejects typed text with characters outside the range space to '}', or that would make
        /// the name longer than the limit, before it reaches the TextBox.
        /// </summary>
        private void NameInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox source = sender as TextBox;
            // With text "abcd", SelectionStart 1, SelectionLength 2 and typed "x", the checked
            // text is "axd". Without a TextBox sender, only the typed text is checked.
            string text = source == null ? e.Text : source.Text.Remove(source.SelectionStart, source.SelectionLength).Insert(source.SelectionStart, e.Text);
            if (!IsCanInputString(text))
            {
                e.Handled = true;
            }
        }

        private void NameInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null) { return; }

            if (e.Key == Key.Space)
            {
                // Space is checked only by length, counting one more character than the box holds
                // now; with a limit of 20 and 20 characters present, the key is swallowed.
                if (!IsCanInputLength(textBox.Text.Length + 1)) { e.Handled = true; }
            }
        }
    }
}
