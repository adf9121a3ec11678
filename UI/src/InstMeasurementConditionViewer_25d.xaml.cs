using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstDisplayConditionViewer_25d.xaml
    /// </summary>
    public partial class InstMeasurementConditionViewer_25d : UserControl
    {
        #region Constructors

        /// <summary>
        /// Bindings in the xaml resolve against the given view model, which is set as DataContext
        /// only after InitializeComponent.
        /// </summary>
        public InstMeasurementConditionViewer_25d(InstMeasurementSettingsViewModel vm)
        {
            // store viewmodel
            myViewModel = vm;
            // initialize xaml
            InitializeComponent();
            // set datacontext for xaml
            DataContext = myViewModel;
        }

        #endregion

        #region Data members

        private readonly InstMeasurementSettingsViewModel myViewModel;

        #endregion
    }
}
