/*
 * Hosts the user index settings editor, bound to the user index view model, with a formula view
 * and a class view in two content hosts. A combo box selection reloads those views for the chosen
 * equation when it matches the view model's index; otherwise the selection is set back to the view
 * model's item. Name text is not filtered here.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace UI
{
    /// <summary>
    /// Control displaying UserIndexSettings information
    /// </summary>
    public partial class InstUserIndexSettingsViewer_25d_V1_0 : UserControl
    {
        private InstUserIndexSettingsViewModel myViewModel = null;
        private InstSettingsViewModel instSettingsViewModel = null;
        private UserEquationView _userEquationView;
        private UserClassView _userClassView;

        /// <summary>
        /// Class constructor from ViewModel
        /// </summary>
        /// <param name="vm">ViewModel which holds all the data</param>
        public InstUserIndexSettingsViewer_25d_V1_0(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.UserIndexVM;

            // Must precede the DataContext and the content host setup, since those named elements
            // are created by this call.
            InitializeComponent();

            this.DataContext = this.myViewModel;

            _userEquationView = new UserEquationView(myViewModel.UserEquationItemTable);
            UserEquationInputGrid.Content = _userEquationView;
            _userClassView = new UserClassView();
            UserClassInputGrid.Content = _userClassView;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.UserIndexNoComboBox.SelectedItem == null)
            {
                return;
            }
            InstUserIndexSettingsViewModel.ComboBoxItem currentItem = (InstUserIndexSettingsViewModel.ComboBoxItem)this.UserIndexNoComboBox.SelectedItem;
            // Num counts from one and the index from zero, so Num 5 matches index 4. A mismatch
            // resets the combo box, and that reset raises this handler again.
            if (myViewModel.SelectedUserEquationNumIndex != (currentItem.Num - 1))
            {
                // An index at or beyond the table count skips both the reset and the refresh.
                if (myViewModel.SelectedUserEquationNumIndex < myViewModel.UserEquationNumTable.Count)
                {
                    UserIndexNoComboBox.SelectedItem = myViewModel.UserEquationNumTable[myViewModel.SelectedUserEquationNumIndex];
                }
            }
            else
            {
                myViewModel.SetEditingName();

                //ユーザインデックス計算式の再描画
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
    }
}
