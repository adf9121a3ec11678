/*
 * Shows the CM-M6's white plate data and the data of a read plate file side by side for the angle
 * picked in DisplayAngle, and writes that file's data to the instrument. A read goes through the
 * open dialog and the view model, and then SetDisplayData refreshes both lists. A write needs a
 * read file, a confirmation and the progress dialog, and then refreshes the lists from the data
 * read back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Control;

namespace UI
{
	/// <summary>
	/// CalibPlateDataWriteViewer_M6.xaml の相互作用ロジック
	/// </summary>
	public partial class CalibPlateDataWriteViewer_M6 : UserControl
	{
		private CalibPlateDataWriteViewModel_M6 myViewModel;
		private string extention;

		public CalibPlateDataWriteViewer_M6(CalibPlateDataWriteViewModel_M6 viewModel)
		{
			myViewModel = viewModel;
			InitializeComponent();
			DataContext = myViewModel;
			// Filter tail built from the plate file extension, appended to the localized label
			// when BtnRead_Click builds the open dialog.
			extention = myViewModel.GetFileExtention;
		}

		private void BtnWrite_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Nothing can be written before a plate file has been read.
				if (myViewModel.ImportFileData == null)
				{
					// Any exception in this handler ends in the catch below, which shows the write
					// error.
					throw new Exception();
				}
				// The write starts only when this confirmation dialog closes with true; any other
				// result leaves everything as it was.
				CalibDataSetWindowView viewData = new CalibDataSetWindowView { Owner = Application.Current.MainWindow };
				viewData.ShowDialog();

				if (viewData.DialogResult == true)
				{
					// The progress dialog writes the twelve sets on a worker thread and closes
					// with true only when all of them were written.
					SimpleProgressView_M6 progress = new SimpleProgressView_M6(myViewModel, myViewModel.ImportFileData) { Owner = Application.Current.MainWindow };
					if (progress.ShowDialog() != true)
					{
						throw new Exception();
					}
					// The view model read the instrument's data back after the write, so the
					// instrument list now shows what was written.
					SetDisplayData();

					new CompleteWindowView { Owner = Application.Current.MainWindow }.ShowDialog();
					// Dims the file-read indicator; a successful read raises it to 0.7.
					IsFileInported.Opacity = 0.1;
				}
			}
			catch
			{
				new ErrorWindowView("ID_ERROR_WRITECALDATA", "ID_ERROR") { Owner = Application.Current.MainWindow }.ShowDialog();
			}
		}

		private void BtnRead_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
				openFileDialog.Title = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGTITLE");
				openFileDialog.Filter = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGFILTER") + extention;

				if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// A name without the plate extension raises a resource ID, which the catch
					// below shows as its message.
					if (!openFileDialog.FileName.Contains(CalibrationPlateData_M6.FileExtension))
					{
						throw new Exception("ID_ERROR_SELECTCALFILE");
					}
					myViewModel.ReadWhiteCalibrationPlateFile(openFileDialog.FileName);
					SetDisplayData();
					IsFileInported.Opacity = 0.7;
				}
			}
			catch (Exception ex)
			{
				// The message is shown as a resource ID, which covers both the extension check and
				// the view model's read errors.
				ErrorWindowView windowError = new ErrorWindowView(ex.Message ?? "ID_ERROR_READCALDATA", "ID_ERROR");
				windowError.Owner = Application.Current.MainWindow;
				windowError.ShowDialog();
			}
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SetDisplayData();
		}

		private void SetDisplayData()
		{
			// Both lists follow the angle selected here, so an angle must be selected for this
			// cast.
			var angle = (CalibrationPlateData_M6.Angle)DisplayAngle.SelectedItem;
			InstWhitePlateData.ItemsSource = myViewModel.GetWhiteCalData(angle);
			WhitePlateFileData.ItemsSource = myViewModel.GetWhiteCalFileData(angle);
		}
	}
}
