/*
 * Shows the instrument's white calibration plate data next to data loaded from a file, for
 * whichever measurement area (MAV or SAV) is selected in DisplayMeasArea. Reading opens a file
 * dialog, passes a white data file to the view model and binds the file grid. Writing asks for
 * confirmation first, then has the view model write the data, rebinds both grids and shows a
 * completion dialog. The selected area's ItemCode decides which of the view model's MAV or SAV
 * lists each grid shows. The opacity of IsFileInported marks whether file data has been read (0.7)
 * or written (0.1).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace UI
{
	/// <summary>
	/// CalibPlateDataWriteViewer_26d.xaml の相互作用ロジック
	/// </summary>
	public partial class CalibPlateDataWriteViewer_26d : UserControl
	{
		private CalibPlateDataWriteViewModel myViewModel;
		/// <summary>
		/// Suffix appended to the localized filter string of the open dialog; it is read once from
		/// the view model at construction.
		/// </summary>
		private string extention;

		public CalibPlateDataWriteViewer_26d(CalibPlateDataWriteViewModel viewModel)
		{
			myViewModel = viewModel; 
			InitializeComponent();
			DataContext = myViewModel;
			// This must follow the assignment of myViewModel, because Initialize reads the
			// extension from it.
			Initialize();
		}
		
		private void Initialize()
		{
			extention = myViewModel.GetFileExtention;
		}

		private void BtnWrite_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				CalibDataSetWindowView viewData = new CalibDataSetWindowView { Owner = System.Windows.Application.Current.MainWindow};
				viewData.ShowDialog();

				// DialogResult is a nullable bool, so a dialog closed without an explicit result
				// counts as not confirmed and nothing is written.
				if (viewData.DialogResult == true)
				{
					myViewModel.WriteCalibrationPlateData();

					SetDisplayData();

					CompleteWindowView windowComplete = new CompleteWindowView();
					windowComplete.Owner = System.Windows.Application.Current.MainWindow;
					windowComplete.ShowDialog();

					IsFileInported.Opacity = 0.1;
				}
			}
			catch
			{
				// An exception from the confirmation dialog, the write, the rebinding or the
				// completion dialog all end here with the same write error ID.
				ErrorWindowView windowError = new ErrorWindowView("ID_ERROR_WRITECALDATA", "ID_ERROR") { Owner = System.Windows.Application.Current.MainWindow };
				windowError.ShowDialog();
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
					if (IsWhiteDataFile(openFileDialog.FileName) == true)
					{
						GetWhitePlateFileData(openFileDialog.FileName);
					}
					else
					{
						// The message is a resource ID; the catch below shows it in the error
						// window in place of the generic read error.
						throw new Exception("ID_ERROR_SELECTCALFILE");
					}
					
					IsFileInported.Opacity = 0.7;
				}
			}
			catch (Exception ex)
			{
				ErrorWindowView windowError = new ErrorWindowView("ID_ERROR_READCALDATA", "ID_ERROR");

				if (ex.Message != null)
				{
					windowError = new ErrorWindowView(ex.Message, "ID_ERROR");
				}

				windowError.Owner = System.Windows.Application.Current.MainWindow;
				windowError.ShowDialog();
			}
		}

		private void GetWhitePlateFileData(string filename)
		{
			myViewModel.ReadWhiteCalibrationPlateFile(filename);

			// SelectedIndex indexes the view model's area list; an ItemCode other than MAV or SAV
			// leaves the file grid as it was.
			if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
			{
				WhitePlateFileData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalFileData;
			}
			else if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
			{
				WhitePlateFileData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalFileData;
			}
		}

		private bool IsWhiteDataFile(string filename)
		{
			// Contains matches anywhere in the path, so "plate.cwm.bak" is also accepted.
			if (filename.Contains(".cwm") == true)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Event handler for the SelectionChanged event of the ComboBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event arguments containing information about the selection change.</param>
		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SetDisplayData();
		}

		/// <summary>
		/// Sets the display data based on the current configuration and measurement conditions.
		/// </summary>
		private void SetDisplayData()
		{
			if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
			{
				SetMAVData();
			}
			else if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
			{
				SetSAVData();
			}
		}

		/// <summary>
		/// Sets the display data for the MAV measurement condition.
		/// </summary>
		private void SetMAVData()
		{
			// Rebinding both grids makes a change of area or a completed write show the current
			// lists for that area.
			InstWhitePlateData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalData;
			WhitePlateFileData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalFileData;
		}

		/// <summary>
		/// Sets the display data for the SAV measurement condition.
		/// </summary>
		private void SetSAVData()
		{
			InstWhitePlateData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalData;
			WhitePlateFileData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalFileData;
		}
	}
}
