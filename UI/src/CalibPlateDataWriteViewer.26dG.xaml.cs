using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace UI
{
	/// <summary>
	/// CalibPlateDataWriteViewer_26dG.xaml の相互作用ロジック
	/// </summary>
	public partial class CalibPlateDataWriteViewer_26dG : UserControl
	{
		private CalibPlateDataWriteViewModel myViewModel;
		private string extention;

		public CalibPlateDataWriteViewer_26dG(CalibPlateDataWriteViewModel viewModel)
		{
			myViewModel = viewModel;
			InitializeComponent();
			// DataContext is set after InitializeComponent, once the controls exist.
			DataContext = myViewModel;
			Initialize();
		}
		
		private void Initialize()
		{
			// This is read once. It is the extension appended to the open-file filter.
			extention = myViewModel.GetFileExtention;
		}

		private void BtnWrite_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				CalibDataSetWindowView viewData = new CalibDataSetWindowView { Owner = System.Windows.Application.Current.MainWindow};
				viewData.ShowDialog();

				// Only a true result from the confirmation dialog leads to a write.
				if (viewData.DialogResult == true)
				{
					myViewModel.WriteCalibrationPlateData();

					// The panes are refreshed after the write so that both the white and gloss
					// instrument values reflect the device for the current area.
					SetDisplayData();

					CompleteWindowView windowComplete = new CompleteWindowView();
					windowComplete.Owner = System.Windows.Application.Current.MainWindow;
					windowComplete.ShowDialog();

					// Resetting the overlay to 0.1 happens only on the success path. If the write
					// throws, it stays at 0.7.
					IsFileInported.Opacity = 0.1;
				}
			}
			catch
			{
				// Any exception from the write or the refresh shows the same generic error.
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
				// The localized filter text is concatenated directly with the extension.
				openFileDialog.Filter = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGFILTER") + extention;
				
				if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// White is tested first, so a path containing both ".cwm" and ".gum" is loaded
					// as white data.
					if (IsWhiteDataFile(openFileDialog.FileName) == true)
					{
						GetWhitePlateFileData(openFileDialog.FileName);
					}
					else if (IsGlossDataFile(openFileDialog.FileName) == true)
					{
						GetGlossPlateFileData(openFileDialog.FileName);
					}
					else
					{
						// The resource ID becomes ex.Message, which the catch shows as the error
						// text.
						throw new Exception("ID_ERROR_SELECTCALFILE");
					}
					
					// The overlay changes only after a white or gloss file has loaded without
					// error.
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

		/// <summary>
		/// Gets the white plate file data based on the selected measurement condition.
		/// </summary>
		/// <param name="filename">The filename of the white plate file.</param>
		private void GetWhitePlateFileData(string filename)
		{
			myViewModel.ReadWhiteCalibrationPlateFile(filename);

			// An item code other than MAV or SAV leaves the file list unchanged after reading.
			if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
			{
				WhitePlateFileData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalFileData;
			}
			else if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
			{
				WhitePlateFileData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalFileData;
			}
		}

		/// <summary>
		/// Retrieves the gloss plate file data based on the provided filename and the selected measurement condition.
		/// </summary>
		/// <param name="filename">The filename of the gloss plate file.</param>
		private void GetGlossPlateFileData(string filename)
		{
			myViewModel.ReadGlossCalibrationPlateFile(filename);

			// An item code other than MAV or SAV leaves the gloss text unchanged after reading.
			if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
			{
				GlossPlateFileData.Text = FormatGlossPlateFileData(myViewModel.GetMAVGlossCalFileData, myViewModel.GetGlossPlateFileID);
			}
			else if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
			{
				GlossPlateFileData.Text = FormatGlossPlateFileData(myViewModel.GetSAVGlossCalFileData, myViewModel.GetGlossPlateFileID);
			}
		}
		
		/// <summary>
		/// Determines if the given filename corresponds to a white data file.
		/// </summary>
		/// <param name="filename">The filename to check.</param>
		/// <returns>True if the filename corresponds to a white data file; otherwise, false.</returns>
		private bool IsWhiteDataFile(string filename)
		{
			// The match is a case-sensitive substring test on the whole path, not a check of the
			// extension.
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
		/// Determines if the given filename corresponds to a gloss data file.
		/// </summary>
		/// <param name="filename">The filename to check.</param>
		/// <returns>True if the filename corresponds to a gloss data file; otherwise, false.</returns>
		private bool IsGlossDataFile(string filename)
		{
			// The match is a case-sensitive substring test on the whole path.
			if (filename.Contains(".gum") == true)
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
			InstWhitePlateData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalData;
			// The instrument gloss value uses the one-argument overload, so it is shown whatever
			// the file ID is.
			InstGlossPlateData.Text = FormatGlossPlateFileData(myViewModel.GetMAVGlossCalData);
			WhitePlateFileData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalFileData;
			// The file gloss value stays blank until a gloss file has set a non-empty file ID.
			GlossPlateFileData.Text = FormatGlossPlateFileData(myViewModel.GetMAVGlossCalFileData, myViewModel.GetGlossPlateFileID);
		}

		/// <summary>
		/// Sets the display data for the SAV measurement condition.
		/// </summary>
		private void SetSAVData()
		{
			InstWhitePlateData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalData;
			// The instrument gloss value is always formatted.
			InstGlossPlateData.Text = FormatGlossPlateFileData(myViewModel.GetSAVGlossCalData);
			WhitePlateFileData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalFileData;
			// The file gloss value stays blank while the gloss file ID is null or empty.
			GlossPlateFileData.Text = FormatGlossPlateFileData(myViewModel.GetSAVGlossCalFileData, myViewModel.GetGlossPlateFileID);
		}
		
		/// <summary>
		/// Formats the gloss plate file data based on the provided gloss value.
		/// </summary>
		/// <param name="glossValue">The gloss value to format.</param>
		/// <returns>The formatted string representing the gloss value.</returns>
		private string FormatGlossPlateFileData(double glossValue)
		{
			NumericStyleConverter numericStyleConverter = new NumericStyleConverter();
			// The string "3" is passed as the converter parameter, and the current culture decides
			// the separators. For example, 1.5 could appear as "1,500" under a comma-decimal
			// culture if the parameter sets three decimals.
			return numericStyleConverter.Convert(glossValue, typeof(double), "3", System.Globalization.CultureInfo.CurrentCulture).ToString();
		}

		/// <summary>
		/// Formats the gloss plate file data based on the provided gloss value and gloss plate file ID.
		/// </summary>
		/// <param name="glossValue">The gloss value.</param>
		/// <param name="glossPlateFileID">The gloss plate file ID.</param>
		/// <returns>The formatted gloss plate file data as a string.</returns>
		private string FormatGlossPlateFileData(double glossValue, string glossPlateFileID)
		{
			// A null or empty file ID means no gloss file has been read, so an empty string is
			// returned instead of a number.
			if (!string.IsNullOrEmpty(glossPlateFileID))
			{
				return FormatGlossPlateFileData(glossValue);
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
