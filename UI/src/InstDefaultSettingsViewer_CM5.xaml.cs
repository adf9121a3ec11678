/*
 * Shows the default instrument settings and places a tolerance list view, built on the view
 * model's ToleranceDataTable, into toleranceGrid. When the control loads, a new tolerance list
 * view model over the same table becomes that view's data context.
 */
using System.Windows.Controls;
using Control;
using System.Windows;
using DradeVio.Hathor.Libs.Infrastructure;
using System.Xaml;

namespace UI
{
	/// <summary>
	/// InstDefaultSettingsViewer.xaml の相互作用ロジック
	/// </summary>
	public partial class InstDefaultSettingsViewer_CM5 : System.Windows.Controls.UserControl
	{

		private InstDefaultSettingsViewModel_CM5 _myViewModel;
		/// <summary>
		/// Constructor
		/// </summary>
		public InstDefaultSettingsViewer_CM5(InstDefaultSettingsViewModel_CM5 vm)
		{	
			_myViewModel = vm;

			InitializeComponent();

			this.DataContext = _myViewModel;
			// toleranceGrid exists only after InitializeComponent, so this step must follow it.
			_toleranceListView = new ToleranceListView_CM5(_myViewModel.ToleranceDataTable);
			toleranceGrid.Content = _toleranceListView;
		}

		private ToleranceListView_CM5 _toleranceListView;
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// WPF can raise Loaded more than once, and each time a fresh view model replaces the
			// previous one over the same table.
			_toleranceListView.DataContext = new ToleranceListViewModel_CM5(_myViewModel.ToleranceDataTable);
		}
	}
}
