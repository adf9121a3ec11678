/*
 * Displays measurement conditions for the 25cG V1_1 instrument, binding the measurement settings
 * view model it is given as the DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// MeasurementConditionViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementConditionViewer_25cG_V1_1 : UserControl
    {
        private InstMeasurementSettingsViewModel myViewModel;

        //////////////////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////////////////
        public InstMeasurementConditionViewer_25cG_V1_1(InstMeasurementSettingsViewModel vm)
        {
            // Unlike the sibling viewers, this one receives the measurement view model itself
            // rather than the shared settings view model.
            myViewModel = vm;

            InitializeComponent();
            
            this.DataContext = myViewModel;
        }
    }
}
