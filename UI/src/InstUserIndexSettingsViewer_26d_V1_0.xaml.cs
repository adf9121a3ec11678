/*
 * Shows the user index settings as a WPF UserControl. It binds to the user index view model from
 * the settings view model and places a UserEquationView and a UserClassView in two content grids.
 * Both child views are reloaded from the view model's equation data only when the combo box number
 * agrees with the view model's selected index.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstUserIndexSettingsViewer_26d_V1_0.xaml の相互作用ロジック
    /// </summary>
    public partial class InstUserIndexSettingsViewer_26d_V1_0 : UserControl
    {
        /// <summary>
        /// Both the DataContext and the source of the formula and class data passed to the child
        /// views.
        /// </summary>
        private InstUserIndexSettingsViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;
        private UserEquationView _userEquationView;
        private UserClassView _userClassView;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="vm">表示するViewModel</param>
        public InstUserIndexSettingsViewer_26d_V1_0(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.UserIndexVM;

            // XAML初期化
            InitializeComponent();
            this.DataContext = this.myViewModel;
            
            // 定義式Viewにセット
            _userEquationView = new UserEquationView(this.myViewModel.UserEquationItemTable);
            // The selection handler reads these grids' Content back through 'as' casts, so they
            // must keep holding these two view types.
            UserEquationInputGrid.Content = _userEquationView;

            this._userClassView = new UserClassView();
            this.UserClassInputGrid.Content = this._userClassView;
        }

        /// <summary>
        /// ComboBox変更イベント
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (UserIndexNoComboBox.SelectedItem == null)
            {
                return;
            }
            // Num starts at 1 and the view model index at 0, so Num 1 pairs with index 0.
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
                // The child views are not touched on a mismatch. An in-range index puts the combo
                // box back on that entry first, and this may re-enter this handler.
                return;
            }

            // 編集中名前・式を破棄
            this.myViewModel.SetEditingName();

            // 定義式ウィンドウに定義式を表示
            (UserEquationInputGrid.Content as UserEquationView).SetEditingFormula(this.myViewModel.UserEquationData.UserIndexFormula);

            // ユーザー分類設定ウィンドウに分類数と閾値を表示
            (this.UserClassInputGrid.Content as UserClassView).SetClassInfo(myViewModel.UserEquationData.UserClassNum, myViewModel.UserEquationData.UserClassTable, myViewModel.UserEquationData.OnThresholdChangedAction, myViewModel.UserEquationData.SaveDeletedUserClassTable);

        }
    }
}
