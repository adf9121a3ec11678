/*
 * Shows default settings for an InstSettingsViewModel. It binds the view to DefaultVM and places a
 * ToleranceListView_V1_3 over DefaultVM.SCIEToleranceDataTable in the toleranceGrid element. Each
 * time Primary or Secondary is checked, the list receives a new ToleranceListViewModel built from
 * that same table.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstDefaultSettingsViewer_26d_V1_3.xaml の相互作用ロジック
    /// </summary>
    public partial class InstDefaultSettingsViewer_26d_V1_3
    {
        // ・ビューモデルを生成
        private InstDefaultSettingsViewModel myViewModel                    = null;

        private InstSettingsViewModel instSettingsViewModel                 = null;

        /// <summary>
        /// ToleranceGridListの表示ビュー
        /// </summary>
        private ToleranceListView_V1_3 _toleranceListView;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="vm"></param>
        public InstDefaultSettingsViewer_26d_V1_3(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel              = vm;
            // DefaultVM is read straight from vm, so vm must be non-null.
            this.myViewModel = vm.DefaultVM;
   
            InitializeComponent();

            this.DataContext        = myViewModel;

            // Depends on toleranceGrid, a XAML-named element that InitializeComponent assigns, so
            // it must run after that call.
            this._toleranceListView= new ToleranceListView_V1_3(myViewModel.SCIEToleranceDataTable);
            this.toleranceGrid.Content = _toleranceListView;
        }

        /// <summary>
        /// Primary選択時、ToleranceGridListのビューモデルを再設定する。
        /// </summary>
        private void Primary_Checked(object sender, RoutedEventArgs e)
        {
             this._toleranceListView.DataContext = new ToleranceListViewModel(this.myViewModel.SCIEToleranceDataTable);
         }

        /// <summary>
        /// Secondary選択時、ToleranceGridListのビューモデルを再設定する。
        /// </summary>
        private void Secondary_Checked(object sender, RoutedEventArgs e)
        {
             // Same as the Primary handler: the table itself is unchanged and only its wrapper
             // view model is recreated.
             this._toleranceListView.DataContext = new ToleranceListViewModel(this.myViewModel.SCIEToleranceDataTable);
        }
    }
}
