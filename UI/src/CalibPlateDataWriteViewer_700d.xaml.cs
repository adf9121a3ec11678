/*
 * A WPF control that imports a white calibration plate file and writes calibration plate data,
 * showing the instrument values and the imported values for the chosen measurement area. The
 * button handlers open modal dialogs owned by the main window, call the view model, and then
 * rebind the two grids. The area combo box also rebinds both grids. The file extension is read
 * from the view model once, at construction, and is later appended to the open-file filter.
 * Failures are shown in an error dialog that is keyed by resource IDs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UI;

using System.Windows.Threading;

namespace UI
{
    /// <summary>
    /// CalibPlateDataWriteViewer_700d.xaml の相互作用ロジック
    /// </summary>
    public partial class CalibPlateDataWriteViewer_700d : UserControl
    {
        private CalibPlateDataWriteViewModel_700d _myViewModel;        //viewModel
        /// <summary>
        /// Set only once, by Initialize, so a later change to the view model's extension does not
        /// reach the open-file filter.
        /// </summary>
        private String _extention;                         //読み込むファイルの拡張子

        public CalibPlateDataWriteViewer_700d(CalibPlateDataWriteViewModel_700d viewModel)
        {
            _myViewModel = viewModel;
            // The named elements used by the handlers exist only after this call, so it must run
            // before any rebinding.
            InitializeComponent();

            //ViewModelのデータをセット
            DataContext = _myViewModel;

            //読み込むファイルの拡張子を取得
            Initialize();
        }

        private void Initialize()
        {
            //読み込むファイルの拡張子を取得
            _extention = _myViewModel.GetFileExtention;
        }

        #region ボタンクリック及び選択項目が変更された場合のイベント用メソッド

        //配布用校正板のデータ書込用ボタンをクリックした場合のイベント
        private void BtnWrite_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                CalibDataSetWindowView calibDataSetWindowView = new CalibDataSetWindowView();

                calibDataSetWindowView.Owner = Application.Current.MainWindow;
                calibDataSetWindowView.ShowDialog();

                // The write runs only on a confirmed result; a cancelled or closed dialog leaves
                // the data and the import indicator as they were.
                if (calibDataSetWindowView.DialogResult == true)
                {
                    // The wait cursor is an application-wide override; if the write throws, the
                    // catch block restores the arrow.
                    Mouse.OverrideCursor = Cursors.Wait;

                    _myViewModel.WriteCalibrationPlateData();
                    // Rebinds the grids after writing, so the instrument values reflect what was
                    // just written.
                    DisplayWhitePlateData();

                    Mouse.OverrideCursor = Cursors.Arrow;


                    CompleteWindowView completeWindowView = new CompleteWindowView();
                    completeWindowView.Owner = Application.Current.MainWindow;
                    completeWindowView.ShowDialog();

                    //書込みボタンを押した後、再度インポートする
                    IsFileInported.Opacity = 0.1;
                    return;
                }

            }
            catch (Exception)
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorWindowView = new ErrorWindowView("ID_ERROR_WRITECALDATA", "ID_ERROR");
                errorWindowView.Owner = Application.Current.MainWindow;
                errorWindowView.ShowDialog();
            }
        }


        //白色校正板のデータ読込用ボタンをクリックした場合のイベント
        private void BtnRead_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A Windows Forms dialog is used from WPF; its filter is the localized filter text
                // with the stored extension appended.
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();

                ofd.Title = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGTITLE");
                ofd.Filter = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGFILTER") + _extention;

                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The file is checked before it is read, so a non-white file never reaches
                    // ReadWhiteCalibrationPlateFile.
                    if (_myViewModel.IsWhiteDataFile(ofd.FileName))
                    {
                        _myViewModel.ReadWhiteCalibrationPlateFile(ofd.FileName);

                        DisplayWhitePlateImportFileData();
                    }
                    else
                    {
                        // The message is a resource ID; the catch block passes it to the error
                        // dialog in place of the default read-error ID.
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }

                    //インポートした後の視覚処理
                    IsFileInported.Opacity = 0.7;
                }
            }
            catch (Exception ex)
            {
                ErrorWindowView errorWindowView = new ErrorWindowView("ID_ERROR_READCALDATA", "ID_ERROR");

                // When the exception carries a message, that message replaces the default ID, so
                // errors from the view model also show their own text.
                if (ex.Message != null)
                {
                    errorWindowView = new ErrorWindowView(ex.Message, "ID_ERROR");
                }

                errorWindowView.Owner = Application.Current.MainWindow;
                errorWindowView.ShowDialog();
            }
        }


        //測定条件によってデータ表示を切り替える用ComboBox
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the measurement area swaps both grids to that area's collections.
            DisplayWhitePlateData();
        }
        #endregion

        #region データを表示化する(ViewModelのメソッドをかぶせているだけ)
        //白色校正板の情報を表示する
        private void DisplayWhitePlateData()
        {

            // With an empty area table the MAV collections are the fallback, and SelectedIndex is
            // never used to index the table.
            if(_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                SetMavWhiteCalData();
                return;
            }

            //MAVの場合
            if (_myViewModel.MeasurementAreaTable[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
            {
                SetMavWhiteCalData();
                return;
            }


            //SAVの場合
            if (_myViewModel.MeasurementAreaTable[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
            {
                // An item code that is neither MAV nor SAV rebinds nothing, so the grids keep
                // their previous sources.
                SetSavWhiteCalData();
                return;
            }
        }

        //白色校正板の情報を表示する(InportFileData)
        private void DisplayWhitePlateImportFileData()
        {
            // Follows the same area rules as DisplayWhitePlateData but rebinds only the
            // imported-file grid, leaving the instrument grid as it is.
            if (_myViewModel.MeasurementAreaTable.Count <= 0)
            {
                WhitePlateFileData.ItemsSource = _myViewModel.MavWhiteCalImportFileData;
                return;
            }

            //MAVの場合
            if (_myViewModel.MeasurementAreaTable[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
            {
                WhitePlateFileData.ItemsSource = _myViewModel.MavWhiteCalImportFileData;
                return;
            }

            //SAVの場合
            if (_myViewModel.MeasurementAreaTable[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
            {
                WhitePlateFileData.ItemsSource = _myViewModel.SavWhiteCalImportFileData;
            }
        }


        //MAVの情報を追加する
        private void SetMavWhiteCalData()
        {
            // Both grids are bound to the same area so that instrument values and imported values
            // can be compared row by row.
            InstWhitePlateData.ItemsSource = _myViewModel.MavWhiteCalData;

            WhitePlateFileData.ItemsSource = _myViewModel.MavWhiteCalImportFileData;
        }


        //SAVの情報を追加する
        private void SetSavWhiteCalData()
        {
            InstWhitePlateData.ItemsSource = _myViewModel.SavWhiteCalData;

            WhitePlateFileData.ItemsSource = _myViewModel.SavWhiteCalImportFileData;
        }
        #endregion
    }
}
