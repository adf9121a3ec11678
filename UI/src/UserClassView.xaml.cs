/*
 * Code-behind for the user-class editor. It builds a UserClassViewModel as DataContext and listens
 * for its InputUserClassNum change; on each change it resizes the shared EditingUserClassTable to
 * EditingUserClassNum.Value, clearing it at zero, appending rows when the count grows and trimming
 * trailing rows otherwise. Rows are copied by index into SaveDeletedEditingUserClassTable before
 * they are dropped, and rows added later are rebuilt from those saved entries when present,
 * otherwise left blank. Each row's UIV label is composed from resource strings: the last row gets
 * the less-than and UIV strings only, other rows also get the greater-than string and, when known,
 * the next row's threshold.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Control;

namespace UI
{

    /// <summary>
    /// UserClassView.xaml の相互作用ロジック
    /// </summary>
    public partial class UserClassView : UserControl
    {
        private UserClassViewModel _userClassViewModel;

        /// <summary>
        /// Callback stored by SetClassInfo and passed to each row that AddData creates.
        /// </summary>
        private Action<object, PropertyChangedEventArgs, int> onChangedAction;

        // 数字と小数点記号とハイフン(-)以外の文字を判定する正規表現
        private string notInputenableCharacters;
        // 数字と小数点記号とハイフン(-)以外を判定
        private static readonly string NOT_INPUTENABLE_CHARACTER_THRESHOLD_FORMAT = "[^{0}0123456789-]";
        /// <summary>
        /// Comment filter: the class [^ -}] matches any character outside the range from space to
        /// '}', so such characters, '~' and non-ASCII letters included, are rejected.
        /// </summary>
        private static readonly string NOT_INPUTENABLE_CHARACTER_COMMENT = "[^ -}]";

        public UserClassView()
        {
            InitializeComponent();
            _userClassViewModel = new UserClassViewModel();
            DataContext = _userClassViewModel;
            // The threshold pattern is built once from the culture's decimal separator, so with
            // ',' it becomes [^,0123456789-]; a culture change after construction is not picked
            // up.
            notInputenableCharacters = string.Format(NOT_INPUTENABLE_CHARACTER_THRESHOLD_FORMAT,
                        NumericUtil.CurrentCultureNumberDecimalSeparator);
            _userClassViewModel.PropertyChanged += UserClassViewModelPropertyChanged;
        }

        /// <summary>
        /// 使用者クラス数とテーブルを設定
        /// </summary>
        /// <param name="userClassNum">使用者クラス数</param>
        /// <param name="userClassTable">使用者クラステーブル</param> 
        /// <param name="changedAction">変更された時のアクション</param> 
        /// <param name="saveDeletedUserClassTable">削除された時のために保存しておく使用者クラステーブル</param>
        public void SetClassInfo(ApplicableProperty<int> userClassNum, ObservableCollection<InstUserIndexSettingsViewModel.UserClassTableForDisplay> userClassTable, Action<object, PropertyChangedEventArgs, int> changedAction,IList<UserClassData> saveDeletedUserClassTable)
        {
            onChangedAction = changedAction;
            // The view model sets InputUserClassNum in this call, which can raise the change
            // handler and resize the table straight away, so the callback is stored first.
            _userClassViewModel.SetClassInfo(userClassNum, userClassTable, saveDeletedUserClassTable);
        }

        // デストラクタ
        ~UserClassView()
        {
            _userClassViewModel.PropertyChanged -= UserClassViewModelPropertyChanged;
        }

        /// <summary>
        /// PropertyChangedイベントのイベントハンドラです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">プロパティ変更イベントデータ</param>
        private void UserClassViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only InputUserClassNum triggers a resize; the EditingUserClassNum notification
            // raised just before it by the view model is ignored here.
            if(e.PropertyName == "InputUserClassNum")
            {
                ClassNumInputBox_ValueChanged();
            }
        }
        /// <summary>
        /// 使用者クラス数Change処理
        /// </summary>
        private void ClassNumInputBox_ValueChanged()
        {
            // The target count comes from EditingUserClassNum, which the view model's setter has
            // already updated to the new InputUserClassNum value.
            int inputClassNum = _userClassViewModel.EditingUserClassNum.Value;
            if (inputClassNum == 0)//クラス数が0の時
            {
                // Every row is saved before clearing, so a later increase can restore them.
                SaveDeletedUserClassData();
                ClearUserClass();
            }
            else if (inputClassNum > _userClassViewModel.EditingUserClassTable.Count)//クラス数が増える時
            {
                AddData(inputClassNum);
            }
            else//クラス数が減る時
            {
                // Equal counts also land here: DeleteData then removes nothing but still refreshes
                // the saved rows and the last row's label.
                DeleteData(inputClassNum);
            }
        }

        /// <summary>
        /// 使用者クラスを消去する
        /// </summary>
        private void ClearUserClass()
        {
            _userClassViewModel.EditingUserClassTable.Clear();
        }

        /// <summary>
        /// 使用者クラスのデータを入力された数にする
        /// </summary>
        /// <param name="userClassNum">使用者クラス数</param>
        private void AddData(int userClassNum)
        {
            //変更前のクラス数を取得
            int ed_classSetCount = _userClassViewModel.EditingUserClassTable.Count;

            // Label for a row that is followed by another whose threshold is not known: the
            // less-than, UIV and greater-than resource strings joined by spaces.
            string UIVString = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " +
                       ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") + " " +
                       ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN");

            //変更後のデータ追加
            int count = _userClassViewModel.EditingUserClassTable.Count;
            if (count > 0)
            {
                // The current last row stops being last, so it loses its end-of-table label.
                _userClassViewModel.EditingUserClassTable[count - 1].UIV = UIVString;
            }
            // Appends rows until one short of the target; the final row is added after the loop
            // with the end-of-table label. Going from 2 rows to 4, the loop adds row 3 and exits
            // at count 3.
            while (count < userClassNum - 1)
            {
                // The first row (count 0) is built with false as its sixth constructor argument
                // and every later row with true; apart from the ed_classSetCount check the two
                // branches match.
                if (count == 0)
                {
                    if (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > count)
                    {
                        string uiv = _userClassViewModel.SaveDeletedEditingUserClassTable.Count <= (count + 1) ? UIVString : GetUivStringWithThreshold(_userClassViewModel.SaveDeletedEditingUserClassTable[(count + 1)].Threshold);
                        UserClassData userClassData = _userClassViewModel.SaveDeletedEditingUserClassTable[count];
                        // Restored rows keep their saved Threshold, Comment and IsModified, and
                        // their label carries the next saved entry's threshold if one exists;
                        // blank rows get empty text and IsModified true.
                        _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel.UserClassTableForDisplay((count + 1), userClassData.Threshold, userClassData.Comment, uiv, userClassData.IsModified, false, onChangedAction));
                    }
                    else
                    {
                        _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel.UserClassTableForDisplay((count + 1), string.Empty, string.Empty, UIVString, true, false, onChangedAction));
                    }
                }
                else
                {
                    if (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > count)
                    {
                        string uiv = _userClassViewModel.SaveDeletedEditingUserClassTable.Count <= (count + 1) ? UIVString : GetUivStringWithThreshold(_userClassViewModel.SaveDeletedEditingUserClassTable[(count + 1)].Threshold);
                        UserClassData userClassData = _userClassViewModel.SaveDeletedEditingUserClassTable[count];
                        _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel.UserClassTableForDisplay((count + 1), userClassData.Threshold, userClassData.Comment, uiv, userClassData.IsModified, true, onChangedAction));
                        // For the first appended row, the row that existed before it is relabeled
                        // with this row's restored threshold, replacing the plain label set above.
                        if (ed_classSetCount == count)
                        {
                            _userClassViewModel.EditingUserClassTable[count - 1].UIV = GetUivStringWithThreshold(userClassData.Threshold);
                        }
                    }
                    else
                    {
                        _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel.UserClassTableForDisplay((count + 1), string.Empty, string.Empty, UIVString, true, true, onChangedAction));
                    }
                }
                count++;
            }
            // From here the label is the end-of-table form, without the greater-than string.
            UIVString = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " +
                       ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV");
            if (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > count)
            {
                UserClassData userClassData = _userClassViewModel.SaveDeletedEditingUserClassTable[count];
                _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel.UserClassTableForDisplay((count + 1), userClassData.Threshold, userClassData.Comment, UIVString, userClassData.IsModified, true, onChangedAction));
                // The row before the final one is labeled with the final row's restored threshold;
                // in the 2-to-4 example with four saved entries, row 3 gets saved[3]'s threshold.
                if (count > 0)
                {
                    _userClassViewModel.EditingUserClassTable[count - 1].UIV = GetUivStringWithThreshold(userClassData.Threshold);
                }
            }
            else
            {
                _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel.UserClassTableForDisplay((count + 1), string.Empty, string.Empty, UIVString, true, true, onChangedAction));
            }
        }

        /// <summary>
        /// 使用者クラスのデータを入力された数にする
        /// </summary>
        /// <param name="userClassNum">使用者クラス数</param>
        private void DeleteData(int userClassNum)
        {
            //変更前のクラス数を取得
            SaveDeletedUserClassData();
            // Rows are saved before removal so a later AddData can restore them; removal goes from
            // the end, so 5 rows to 2 removes indexes 4, 3 and then 2.
            int count = _userClassViewModel.EditingUserClassTable.Count;
            while (count > userClassNum)
            {
                _userClassViewModel.EditingUserClassTable.RemoveAt((count - 1));
                count--;
            }
            //変更後のクラス数にUIVを代入する
            if (count > 0)
            {
                // The new last row gets the end-of-table label, dropping any threshold it showed.
                _userClassViewModel.EditingUserClassTable[count - 1].UIV = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " +
                                                                           ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV");
            }
        }
        /// <summary>
        /// Label for a row followed by one with a known threshold: the three resource strings and
        /// the threshold joined by single spaces.
        /// </summary>
        private string GetUivStringWithThreshold(string threshold)
        {
            return ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " +
                 ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") + " " +
                 ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " +
                 threshold;
        }



        /// <summary>
        /// 作成済みの使用者クラスのデータを削除した時保存しておく
        /// </summary>
        private void SaveDeletedUserClassData()
        {
            // Overwrites saved entries by index and appends past the list's end; entries beyond
            // the current row count survive. With 5 saved entries and 3 rows, indexes 0 to 2 are
            // replaced while 3 and 4 keep older data, so growing back to 5 restores them.
            int delteteDataForTurnCount = _userClassViewModel.SaveDeletedEditingUserClassTable.Count;
            int loopCount = 0;
            foreach (var item in _userClassViewModel.EditingUserClassTable)
            {
                UserClassData userClassData = new UserClassData(item.Num, item.Threshold.Value, item.Comment.Value, item.IsModified);
                if (delteteDataForTurnCount > loopCount)
                {
                    _userClassViewModel.SaveDeletedEditingUserClassTable[loopCount] = userClassData;
                }
                else
                {
                    _userClassViewModel.SaveDeletedEditingUserClassTable.Add(userClassData);
                }
                loopCount++;
            }
        }


        #region 入力文字制御


        #region thresholdのキー入力制御

        /// <summary>
        /// 入力済み文字列が入力可能かどうかを取得
        /// </summary>
        /// <param name="inputkey">入力された文字</param>
        /// <returns></returns>
        private bool IsCanInputKeyThreshold(string inputkey)
        {
            // True when no character of the input falls outside digits, the decimal separator and
            // '-'; a multi-character input is rejected if any one character fails, and an empty
            // one passes.
            return !Regex.IsMatch(inputkey, notInputenableCharacters);
        }

        /// <summary>
        /// thresholdのテキスト入力可能制御
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ThresholdInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 入力文字チェック対象なら文字入力許可判定を行う
            if (!IsCanInputKeyThreshold(e.Text))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 使用者クラスのキー入力制御
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ThresholdInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 対象のスペース入力を無効化
            if (!(sender is TextBox))
            {
                return;
            }
            // Space is rejected at key-down in addition to the character filter; senders that are
            // not a TextBox are left alone.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion thresholdのキー入力制御


        #region commentのキー入力制御

        /// <summary>
        /// 入力済み文字列が入力可能かどうかを取得
        /// </summary>
        /// <param name="inputkey">入力された文字</param>
        /// <returns></returns>
        private bool IsCanInputKeyComment(string inputkey)
        {
            // Empty input contains no disallowed character and is accepted.
            return !Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER_COMMENT);
        }

        /// <summary>
        /// 入力済み文字列が入力可能かどうかを取得
        /// </summary>
        /// <param name="length">入力された文字列の長さ</param>
        /// <returns></returns>
        private bool IsCanInputLengthComment(int length)
        {
            // Accepts lengths up to and including the view model's limit of 6.
            return length <= _userClassViewModel.INPUT_COMMENT_MAX_LENGTH;
        }
        private bool IsCanInputStringComment(string text)
        {
            // 文字列チェック
            if (!IsCanInputKeyComment(text))
            {
                return false;
            }
            // 文字列長さチェック
            return IsCanInputLengthComment(text.Length);
        }

        /// <summary>
        /// commentのテキスト入力可能制御
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CommentInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 入力文字チェック対象なら文字入力許可判定を行う
            if (!IsCanInputKeyComment(e.Text))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 使用者クラスのキー入力制御
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CommentInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 入力長さチェック対象なら長さチェックを行う
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            // 対象のスペース入力長さをもとに文字入力許可判定を行う
            if (e.Key == Key.Space && !IsCanInputLengthComment(textBox.Text.Length + 1))
            {
                // Space is allowed only while the text plus one fits: a 6-character text gives 7,
                // so the space is blocked. The check uses the whole text length, regardless of any
                // selection.
                e.Handled = true;
            }
        }

        #endregion commentのキー入力制御

        #endregion 入力文字制御


        private void ClassNumInputBox_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Marks the next InputUserClassNum assignment as coming from the spinner; the setter
            // reads the flag only when the value is 1 and clears it on every assignment.
            _userClassViewModel.InputUserClassNumSpinned = true;
        }
    }
}
