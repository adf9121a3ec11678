/*
 * Shows measurement conditions by binding the control directly to the given measurement settings
 * view model, assigned as DataContext once InitializeComponent has created the XAML elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstDisplayConditionViewer_25cG_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementConditionViewer_25cG_V1_2 : UserControl
    {
        #region  members

        private InstMeasurementSettingsViewModel myViewModel = null;
        #endregion
        public InstMeasurementConditionViewer_25cG_V1_2(InstMeasurementSettingsViewModel vm)
        {
            myViewModel = vm;
            InitializeComponent();
            this.DataContext = myViewModel;
        }
    }
}
