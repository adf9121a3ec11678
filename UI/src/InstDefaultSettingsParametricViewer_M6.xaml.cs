/*
 * Hosts the parametric default-settings list for the given view model. The view model becomes the
 * data context, and its ParametricTable feeds ParametricList both at construction and again on
 * every Loaded. The static sizes are fixed values in WPF device-independent units.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Class InstDefaultSettingsParametricViewer_M6
    /// </summary>
    public partial class InstDefaultSettingsParametricViewer_M6 : UserControl
    {
        private InstDefaultSettingsViewModel_M6 myViewModel = null;
        static public double ParametricDecimalUpDownWidth => 65;
        static public double ParametricDecimalUpDownHeight => 25;
        static public double ParametricGridColumnWidth => 80;
        public InstDefaultSettingsParametricViewer_M6(InstDefaultSettingsViewModel_M6 vm)
        {
            this.myViewModel = vm;
            InitializeComponent();
            this.DataContext = this.myViewModel;
            this.ParametricList.ItemsSource = this.myViewModel.ParametricTable;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Reassigning on each Loaded makes the list show whatever collection ParametricTable
            // returns at that moment, even if it has changed since construction.
            this.ParametricList.ItemsSource = myViewModel.ParametricTable;
        }
    }
}
