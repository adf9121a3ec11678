/*
 * Hosts one measurement condition's sub view model and assigns it as DataContext after
 * InitializeComponent, so the XAML bindings resolve against it.
 */
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstMeasurementSettingsViewerSub_700d.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementSettingsViewerSub_700d : UserControl
    {
        public InstMeasurementSettingsViewSubModel_700d ViewModel { get; }
        public  InstMeasurementSettingsViewerSub_700d(InstMeasurementSettingsViewSubModel_700d vm)
        {
            this.ViewModel = vm;
            InitializeComponent();
            this.DataContext = this.ViewModel;
        }
    }
}
