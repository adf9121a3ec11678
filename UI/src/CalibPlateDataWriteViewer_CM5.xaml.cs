/*
 * Code-behind for a panel that writes user calibration plate data through the view model and hosts
 * a child panel chosen by the selected measurement type. The same view model instance is given to
 * each child panel, so the data they import and the opacity values they set are what the write
 * button here works with. A write runs in this order: confirm dialog, wait cursor, write, area
 * refresh, completion dialog, then both import opacities are reset to 0.1.
 */
namespace UI
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Forms = System.Windows.Forms;

    /// <summary>
    /// Interaction logic for CalibPlateDataWriteViewer_CM5.xaml
    /// </summary>
    public partial class CalibPlateDataWriteViewer_CM5 : UserControl
    {
        /// <summary>
        /// Shared with the child panels created in DisplayCalibration, so state they change is
        /// visible here.
        /// </summary>
        private CalibPlateDataWriteViewModel_CM5 _myViewModel;
        private string _extention;

        #region "Constructor"
        /// <summary>
        /// Initializes a new instance of the CalibPlateDataWriteViewer_CM5 class.
        /// </summary>
        /// <param name="viewModel">Input CalibPlateDataWriteViewModel_CM5.</param>
        public CalibPlateDataWriteViewer_CM5(CalibPlateDataWriteViewModel_CM5 viewModel)
        {
            _myViewModel = viewModel;
            // The XAML must be built before the DataContext is set and before Initialize reads
            // from the view model.
            InitializeComponent();
            this.DataContext = _myViewModel;
            Initialize();
        }
        #endregion

        private void Initialize()
        {
            _extention = _myViewModel.GetFileExtention;
        }

        private void BtnWrite_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CalibDataSetWindowView messageBox = new CalibDataSetWindowView();
                messageBox.Owner = Application.Current.MainWindow;
                messageBox.ShowDialog();
                // DialogResult is a nullable bool; only an explicit confirm proceeds, so
                // cancelling or closing the dialog writes nothing.
                if (messageBox.DialogResult == true)
                {
                    // OverrideCursor applies to the whole application, so it is reset to Arrow on
                    // success and also in the catch block.
                    Mouse.OverrideCursor = Cursors.Wait;
                    _myViewModel.WriteUserCalibrationPlateData();
                    DisplayWhitePlateData();
                    Mouse.OverrideCursor = Cursors.Arrow;
                    CompleteWindowView CompleteMessageBox = new CompleteWindowView();
                    CompleteMessageBox.Owner = Application.Current.MainWindow;
                    CompleteMessageBox.ShowDialog();
                    // The child panels raise these to 0.7 after a file import; setting 0.1 dims
                    // both again once the data has been written.
                    _myViewModel.FileImportedOpacitySCIE = 0.1;
                    _myViewModel.FileImportedOpacitySCE = 0.1;
                }
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                ErrorWindowView errorMessageBox = new ErrorWindowView("ID_ERROR_WRITECALDATA", "ID_ERROR");
                errorMessageBox.Owner = Application.Current.MainWindow;
                errorMessageBox.ShowDialog();
            }
        }

        /// <summary>
        /// Reflectance shows the SCI/SCE panel and petri dish shows the SCE-only panel; any other
        /// type leaves the current panel unchanged.
        /// </summary>
        private void DisplayCalibration()
        {
            //When switch measmode need to change measurement area
            if ((_myViewModel.MeasurementTypeTable[DisplayMeasType.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE"))
            {
                // A new panel is created on each switch, so only state held in the shared view
                // model survives.
                CalibrationData.Content = new CalibPlateDataWriteViewer_CM5_SCISCE(_myViewModel);
            }
            else if (_myViewModel.MeasurementTypeTable[DisplayMeasType.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH")
            {
                CalibrationData.Content = new CalibPlateDataWriteViewer_CM5_SCE(_myViewModel);
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The child panel is replaced before the measurement area table is rebuilt.
            DisplayCalibration();
            _myViewModel.CreateMeasurementAreaTable();
        }

        private void DisplayWhitePlateData()
        {
            // With no measurement areas, there is nothing to switch to.
            if (_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                return;
            }
            _myViewModel.ChangeMeasurementArea();
        }

    }
}
