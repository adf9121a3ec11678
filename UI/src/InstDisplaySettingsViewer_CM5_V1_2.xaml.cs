/*
 * Display settings screen that binds to the DisplayVM of the shared instrument settings view model
 * and keeps the parent view model in a field.
 */
using System.Windows.Controls;
using System.Xaml;
using System.Windows;
using Control;

namespace UI
{
	/// <summary>
	/// InstDisplaySettingsViewer.xaml の相互作用ロジック
	/// </summary>
	public partial class InstDisplaySettingsViewer_CM5_V1_2 : System.Windows.Controls.UserControl
	{
		private InstDisplaySettingsViewModel_CM5 _myViewModel;
		private InstSettingsViewModel_CM5 _instSettingsViewModel;

		public InstDisplaySettingsViewer_CM5_V1_2(InstSettingsViewModel_CM5 vm)
		{
			this._instSettingsViewModel = vm;
			// DisplayVM is read once here, so a later replacement on the parent does not reach
			// this control.
			_myViewModel = vm.DisplayVM;
			InitializeComponent();

			this.DataContext = _myViewModel;
		}
	}
}
