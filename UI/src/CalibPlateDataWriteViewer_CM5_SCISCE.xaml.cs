/*
 * Code-behind for the SCI/SCE calibration panel, which works like the SCE-only panel but sets the
 * SCIE import opacity. Reading goes through dialog, file check, load into the shared view model,
 * display, then sets the opacity to 0.7. A file that fails the check throws a resource-ID
 * exception, which the catch block shows as the error text. Combo changes redisplay data for the
 * selected measurement area, and nothing is done while the area table is empty.
 */
namespace UI
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Forms = System.Windows.Forms;

    /// <summary>
    /// Interaction logic for CalibPlateDataWriteViewer_CM5_SCISCE.xaml
    /// </summary>
    public partial class CalibPlateDataWriteViewer_CM5_SCISCE : UserControl
    {
        /// <summary>
        /// The instance the parent panel created, so imported data is visible to the parent's write
        /// button.
        /// </summary>
        private CalibPlateDataWriteViewModel_CM5 _myViewModel;
        private string _extention;
        public CalibPlateDataWriteViewer_CM5_SCISCE(CalibPlateDataWriteViewModel_CM5 viewModel)
        {
            _myViewModel = viewModel;
            InitializeComponent();
            this.DataContext = _myViewModel;
        }

        private void BtnRead_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Fetched on each click so the filter uses the view model's current extension.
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
                        // Loading must come before the display call so the newly read values are
                        // shown.
                        _myViewModel.ReadCalibrationPlateFile(dialog.FileName);
                        DisplayWhitePlateImportFileData();
                    }
                    else
                    {
                        // Makes the catch block show this ID, and the SCIE opacity is left
                        // unchanged.
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }
                    //read import file define color big square button.
                    //only select scie pattern is enable,but change the pattern return disable.
                    //  then make it disable,only change the pattern then select scie pattern return enable.
                    _myViewModel.FileImportedOpacitySCIE = 0.7;
                }
            }
            catch (Exception msg)
            {
                // Used only if the exception has no message; otherwise its message, such as the ID
                // thrown above, is shown.
                ErrorWindowView errorWindowView = new ErrorWindowView("ID_ERROR_READCALDATA", "ID_ERROR");
                if (msg.Message != null)
                {
                    errorWindowView = new ErrorWindowView(msg.Message, "ID_ERROR");
                }
                errorWindowView.Owner = Application.Current.MainWindow;
                errorWindowView.ShowDialog();
            }
        }

        /// <summary>
        /// A new area selection redisplays the stored plate data for that area.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisplayWhitePlateData();
        }

        private void DisplayWhitePlateData()
        {
            if (_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                return;
            }
            _myViewModel.ChangeMeasurementArea();
        }

        /// <summary>
        /// Shows the just-imported file's data; skipped when no measurement areas exist.
        /// </summary>
        private void DisplayWhitePlateImportFileData()
        {
            if (_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                return;
            }
            _myViewModel.DisplayWhitePlateImportFileData();
        }
    }
}
