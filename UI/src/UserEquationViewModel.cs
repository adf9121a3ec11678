/*
 * Holds the state the equation editor view edits: the caller's item collection, the selected item
 * index, the formula being edited as an ApplicableProperty<string>, the maximum length of 200 and
 * the culture's decimal separator. SetEditingUserEquationFomula replaces the formula object and
 * raises PropertyChanged, whereas the plain property setter raises nothing.
 */
using Control;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace UI
{
    public class UserEquationViewModel : INotifyPropertyChanged
    {
        #region メンバー

        /// <summary>
        /// Largest accepted formula length, exposed as INPUT_MAX_LENGTH; the view rejects lengths
        /// strictly above it.
        /// </summary>
        private const int MAX_LENGTH_USER_EQUATION_FOMULA = 200;

        ObservableCollection<InstUserIndexSettingsViewModel.UserEquationItemForDisplay> userEquationItemTable;
        private int selectedUserEquationItemIndex;

        #endregion

        #region イベント
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region プロパティ
        /// <summary>
        /// ユーザー指標アイテムテーブル
        /// </summary>
        public ObservableCollection<InstUserIndexSettingsViewModel.UserEquationItemForDisplay> UserEquationItemTable
        {
            get { return userEquationItemTable; }
        }

        /// <summary>
        /// ユーザー指標アイテムコードの選択インデックス
        /// </summary>
        public int SelectedUserEquationItemIndex
        {
            get { return selectedUserEquationItemIndex; }
            set
            {
                // Raises PropertyChanged on every set, even when the value is unchanged.
                this.selectedUserEquationItemIndex = value;
                this.OnPropertyChanged("SelectedUserEquationItemIndex");
            }
        }

        /// <summary>
        /// 編集中ユーザー指標式
        /// </summary>
        public ApplicableProperty<string> EditingUserEquationFomula { get; set; }

        /// <summary>
        /// 最大入力文字数
        /// </summary>
        public int INPUT_MAX_LENGTH { get { return MAX_LENGTH_USER_EQUATION_FOMULA; } }

        /// <summary>
        /// 小数点記号
        /// </summary>
        public String KeyDecimalSeparator
        {
            // Read afresh on each access, so it follows the current culture at that moment.
            get { return NumericUtil.CurrentCultureNumberDecimalSeparator; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="userIndexItems">ユーザー指標アイテムテーブル</param>
        public UserEquationViewModel(ObservableCollection<InstUserIndexSettingsViewModel.UserEquationItemForDisplay> userIndexItems)
        {
            // ユーザー指標アイテムテーブルを取得
            userEquationItemTable = userIndexItems;

            this.SelectedUserEquationItemIndex = 0;
            // Starts with an empty formula so the view's length checks work before any formula is
            // supplied.
            this.EditingUserEquationFomula = new ApplicableProperty<string>(string.Empty, false);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ユーザー指標式を設定する
        /// </summary>
        /// <param name="fomula"></param>
        public void SetEditingUserEquationFomula(ApplicableProperty<string> fomula)
        {
            this.EditingUserEquationFomula = fomula;
            // Needed because the auto-property setter raises no notification; without it, bindings
            // would keep showing the old object.
            this.OnPropertyChanged(nameof(this.EditingUserEquationFomula));

            return;
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
