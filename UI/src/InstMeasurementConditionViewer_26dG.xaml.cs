/*
 * Code-behind for a measurement-condition view that binds its XAML to the
 * InstMeasurementSettingsViewModel passed in by the caller.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for InstDisplayConditionViewer_26dG.xaml
    /// </summary>
    public partial class InstMeasurementConditionViewer_26dG : UserControl
    {
        InstMeasurementSettingsViewModel myViewModel = null;
        /// <summary>
        /// Chains to the main constructor with null, so the DataContext stays null unless it is set
        /// elsewhere.
        /// </summary>
        internal InstMeasurementConditionViewer_26dG() : this(null)
        {
        }

        public InstMeasurementConditionViewer_26dG(InstMeasurementSettingsViewModel vm)
        {
            myViewModel = vm;
            InitializeComponent();
            this.DataContext = myViewModel;
        }

    }
}
