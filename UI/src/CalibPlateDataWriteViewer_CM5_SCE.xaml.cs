/*
 * Code-behind for the SCE-only calibration panel. Its read button lets the user pick a file,
 * checks it with the view model, loads it into the shared view model and shows its data. It then
 * sets the SCE import opacity to 0.7, which the parent panel resets to 0.1 after writing. Errors
 * are shown in a dialog whose text is the exception message, which is a resource ID when the
 * exception is thrown here.
 */
namespace UI
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Forms = System.Windows.Forms;

    /// <summary>
    /// Interaction logic for CalibPlateDataWriteViewer_CM5_SCE.xaml
    /// </summary>
    public partial class CalibPlateDataWriteViewer_CM5_SCE : UserControl
    {
        private CalibPlateDataWriteViewModel_CM5 _myViewModel;
        private string _extention;
        public CalibPlateDataWriteViewer_CM5_SCE(CalibPlateDataWriteViewModel_CM5 viewModel)
        {
        _myViewModel = viewModel;
        InitializeComponent();
        this.DataContext = _myViewModel;
        }

        private void BtnRead_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Read on each click, so the filter follows the view model's current extension.
                _extention = _myViewModel.GetFileExtention;
                Forms.OpenFileDialog dialog = new Forms.OpenFileDialog();
                //Set Title
                dialog.Title = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGTITLE");
                //Set FileExtension
                dialog.Filter = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGFILTER") + _extention;
                //Get FilePath
                if (dialog.ShowDialog() == Forms.DialogResult.OK)
                {
                    //Judge ID _@~Z_
                    if (_myViewModel.IsWhiteDataFile(dialog.FileName))
                    {
                        // The file is loaded first so that DisplayWhitePlateImportFileData shows
                        // the newly read values.
                        _myViewModel.ReadCalibrationPlateFile(dialog.FileName);
                        DisplayWhitePlateImportFileData();
                    }else
                    {
                        // Thrown so the catch block shows this resource ID as the error text; the
                        // opacity line below is skipped.
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }
                    //read import file define color big square button.
                    //only select scie pattern is enable,but change the pattern return disable.
                    //  then make it disable,only change the pattern then select scie pattern return enable.
                    _myViewModel.FileImportedOpacitySCE = 0.7;
                }
            }
            catch (Exception msg)
            {
                // The generic read error is the fallback; it is replaced whenever the caught
                // exception has a message, including one from ReadCalibrationPlateFile.
                ErrorWindowView errorWindowView = new ErrorWindowView("ID_ERROR_READCALDATA", "ID_ERROR");
                if (msg.Message != null)
                {
                    errorWindowView = new ErrorWindowView(msg.Message, "ID_ERROR");
                }
                // Owned by the main window so the modal dialog stays in front of it.
                errorWindowView.Owner = Application.Current.MainWindow;
                errorWindowView.ShowDialog();
            }
        }

        /// <summary>
        /// Changing the combo selection redisplays plate data for the newly chosen measurement
        /// area.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisplayWhitePlateData();
        }

        private void DisplayWhitePlateData()
        {
            // Returns without calling the view model when the area table is empty.
            if (_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                return;
            }
            _myViewModel.ChangeMeasurementArea();
        }

        private void DisplayWhitePlateImportFileData()
        {
            if (_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                return;
            }
            // Shows the imported file's data rather than the instrument's stored data that
            // ChangeMeasurementArea shows.
            _myViewModel.DisplayWhitePlateImportFileData();
        }

    }
}
