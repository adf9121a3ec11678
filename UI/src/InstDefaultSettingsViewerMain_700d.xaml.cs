using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Default tolerance tab of the CM-700d: a tolerance area selector over one sub view an area;
    /// the view model shows only the selected area's sub view.
    /// </summary>
    public partial class InstDefaultSettingsViewerMain_700d : UserControl
    {
        private InstDefaultSettingsViewModel_700d myViewModel;

        public InstDefaultSettingsViewerMain_700d(InstSettingsViewModel_700d vm)
        {
            myViewModel = vm.DefaultVM;
            InitializeComponent();
            this.DataContext = myViewModel;
            foreach (var subView in myViewModel.ToleranceViewDictionary.Values)
            {
                toleranceGrid.Children.Add(subView);
            }
        }
    }
}
