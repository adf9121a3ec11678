/*
 * Shows the colour settings, bound to the ColorVM of the shared instrument settings view model,
 * and keeps that parent view model in a field.
 */
using System.Windows.Controls;
using System.Xaml;
using Control;

namespace UI
{
	/// <summary>
	/// InstColorSettingsViewer.xaml の相互作用ロジック
	/// </summary>
	public partial class InstColorSettingsViewer_CM5 : System.Windows.Controls.UserControl
	{
		private InstColorSettingsViewModel_CM5 _myViewModel;
		private InstSettingsViewModel_CM5 _instSettingsViewModel;

		public InstColorSettingsViewer_CM5(InstSettingsViewModel_CM5 vm)
		{
			this._instSettingsViewModel = vm;
			// ColorVM is read once here, so a later replacement on the parent is not picked up by
			// this control.
			_myViewModel = vm.ColorVM;
			InitializeComponent();

			this.DataContext = _myViewModel;
		}
	}
}
