/*
 * WPF control for CSV export, bound to the view model. Browse asks for a .csv path with the
 * Windows Forms save dialog, then runs the export under a wait cursor. It shows a completion
 * window on success, or an error window with the exception message as the resource ID on failure.
 * The cursor is restored on every path.
 */
using Control;
using System.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
	/// <summary>
	/// DataOutputViewer.xaml の相互作用ロジック
	/// </summary>
	public partial class DataOutputViewer_CM5 : System.Windows.Controls.UserControl
	{
		private DataOutputViewModel_CM5 _myViewModel;
		public DataOutputViewer_CM5(DataOutputViewModel_CM5 viewModel)
		{
			InitializeComponent();
			_myViewModel = viewModel;
			this.DataContext = _myViewModel;
		}

		private void Btn_BrowseClick(System.Object semder, RoutedEventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// The filter takes the form "label(*.csv)|*.csv", so the dialog lists only .csv files.
			dlg.Filter =
				ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_OUTPUT_EX") + "(*.csv)|*.csv";
			dlg.Title = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_OUTPUT_DIALOGTITLE");

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
					_myViewModel.OutputFile(dlg.FileName);
					// The arrow cursor is restored before the modal completion window opens, so
					// the window is not shown under the wait cursor.
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
					CompleteWindowView cWin = new CompleteWindowView();
					cWin.Owner = System.Windows.Application.Current.MainWindow;
					cWin.ShowDialog();
				}
				catch (Exception ex)
				{
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
					ErrorWindowView errWin;
					if (ex.Message != null)
					{
						// The message is passed as the first argument. The view model turns
						// failures into resource IDs, such as ID_ERROR_SAVEFILE.
						errWin = new ErrorWindowView(ex.Message, "ID_ERROR");
					}
					else
					{
						errWin = new ErrorWindowView("ID_ERROR_SAVEFILE", "ID_ERROR");
					}
					errWin.Owner = System.Windows.Application.Current.MainWindow;
					errWin.ShowDialog();
				}
				finally
				{
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
				}
			}
		}
	}
}
