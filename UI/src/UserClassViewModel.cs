/*
 * Holds the user-class count and table state that UserClassView edits. SetClassInfo stores the
 * caller's count property, row collection and saved-row list, then assigns InputUserClassNum. That
 * setter rewrites a requested 1 to 0, 2 or the current count, copies a changed value into
 * EditingUserClassNum and raises change events, which the view answers by resizing the rows.
 * Because the collections are the caller's own, the view's edits land in them directly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Control;

namespace UI
{
    /// <summary>
    /// ユーザクラス画面のViewModelです。
    /// </summary>
    public class UserClassViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Comment length limit exposed through INPUT_COMMENT_MAX_LENGTH.
        /// </summary>
        private const int MAX_LENGTH_COMMENT = 6;

        /// <summary>
        /// 入力ユーザクラス数。
        /// </summary>
        private int inputUserClassNum;

        private bool _inputUserClassNumSpinned;
        public bool InputUserClassNumSpinned
        {
            get
            {
                return _inputUserClassNumSpinned;
            }
            set
            {
                _inputUserClassNumSpinned = value;
            }
        }

        /// <summary>
        /// プロパティ変更イベントです。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors

        public UserClassViewModel() { }
        #endregion

        /// <summary>
        /// 入力ユーザクラス数。
        /// </summary>
        public int InputUserClassNum
        {
            get
            {
                return this.inputUserClassNum;
            }

            set
            {
                // A count of 1 is never stored from here. From the spinner, 1 becomes 2 when the
                // current count is 0, becomes 0 when it is 2, and otherwise keeps the current
                // count; a typed 1 keeps the current count.
                if (value == 1)//クラス数1が入力された時
                {
                    //プロパティで判定できない時のSpinnedの判定を使用して判定する
                    if (InputUserClassNumSpinned)
                    {
                        switch (this.inputUserClassNum)
                        {
                            case 0://クラス数が0のときはクラス数1の時を返して2に更新する
                                value = 2;
                                break;
                            case 2://クラス数が2のときはクラス数0の時を返して0に更新する
                                value = 0;
                                break;
                            default://それ以外のクラス数の時は値を変更せず現在のクラス数で更新する
                                value = this.inputUserClassNum;
                                break;
                        }
                    }
                    else
                    {
                        value = this.inputUserClassNum;
                    }

                }
                // The spin flag is cleared on every assignment, so it affects only the assignment
                // right after a spin.
                InputUserClassNumSpinned = false;

                // クラス数変更したかどうか。
                bool changedClassNum = this.inputUserClassNum != value;
                // No events fire when the resulting value equals the stored count, as with a typed
                // 1 or a repeat of the same number.
                if (changedClassNum == true)
                {
                    this.inputUserClassNum = value;
                    // EditingUserClassNum must already be set by SetClassInfo; it is updated
                    // before InputUserClassNum is announced, so the view's handler reads the new
                    // count.
                    if (EditingUserClassNum.Value != inputUserClassNum)
                    {
                        EditingUserClassNum.Value = inputUserClassNum;
                        this.OnPropertyChanged("EditingUserClassNum");
                    }

                    this.OnPropertyChanged("InputUserClassNum");
                }
            }
        }

        /// <summary>
        /// 編集中の使用者クラス数。
        /// </summary>
        public ApplicableProperty<int> EditingUserClassNum { get; private set; }

        /// <summary>
        /// 入力可能なコメントの文字数。(0以上)
        /// </summary>
        public int INPUT_COMMENT_MAX_LENGTH
        {
            get
            {
                return MAX_LENGTH_COMMENT;
             }
        }

        /// <summary>
        /// 編集中の使用者クラスデータテーブル。
        /// </summary>
        public ObservableCollection<InstUserIndexSettingsViewModel.UserClassTableForDisplay> EditingUserClassTable { get; private set; }

        /// <summary>
        /// 削除された時のために保存しておく編集中の使用者クラスデータテーブル。
        /// </summary>
        public IList<UserClassData> SaveDeletedEditingUserClassTable { get; private set; }

        /// <summary>
        /// 使用者クラス数とテーブルを設定。
        /// </summary>
        /// <param name="userClassNum">使用者クラス数</param>
        /// <param name="userClassTable">使用者クラステーブル</param>
        /// <param name="saveDeletedEditingUserClassTable">削除された時のために保存しておく使用者クラステーブル</param>
        public void SetClassInfo(ApplicableProperty<int> userClassNum, ObservableCollection<InstUserIndexSettingsViewModel.UserClassTableForDisplay> userClassTable, IList<UserClassData> saveDeletedEditingUserClassTable)
        {
            this.EditingUserClassTable = userClassTable;
            this.EditingUserClassNum = userClassNum;
            this.SaveDeletedEditingUserClassTable = saveDeletedEditingUserClassTable;
            // Assigning through the setter raises InputUserClassNum when the value differs from
            // the previous one (0 for a new instance), which makes the view build rows; an
            // incoming 1 is rewritten as in the setter.
            this.InputUserClassNum = userClassNum.Value;
            this.OnPropertyChanged("EditingUserClassNum");
            this.OnPropertyChanged("EditingUserClassTable");
        }


        /// <summary>
        /// プロパティ変更通知イベントの発火するメソッドです
        /// </summary>
        /// <param name="name">
        /// プロパティ名を設定します
        /// </param>
        protected void OnPropertyChanged(string name)
        {
            var handler = this.PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
