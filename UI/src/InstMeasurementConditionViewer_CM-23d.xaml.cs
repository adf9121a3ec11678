/*
 * Code-behind for a measurement-condition user control that binds its XAML to the view model
 * passed to the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstMeasurementConditionViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementConditionViewer_23d : UserControl
    {
        #region Member
        private InstMeasurementSettingsViewModel myViewModel;
        #endregion

        #region Constructor
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public InstMeasurementConditionViewer_23d(InstMeasurementSettingsViewModel vm)
        {
            // The view model is stored before the XAML is loaded; this instance only holds it and
            // hands it to DataContext.
            this.myViewModel = vm;
            InitializeComponent();
            // Assigned after InitializeComponent, so the elements built from the XAML exist and
            // inherit this context for their bindings.
            this.DataContext = myViewModel;
        }
        #endregion
    }
}
