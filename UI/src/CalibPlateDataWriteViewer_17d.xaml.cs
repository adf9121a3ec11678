/*
 * Same read and write flow as the 16d viewer, but both grids follow the measurement area chosen in
 * the DisplayMeasArea combo box. The selected index picks an entry of the view model's
 * GetMeasAreaDisplayDataList, and that entry's ItemCode chooses between the view model's MAV and
 * SAV properties. Any other code leaves the grids as they are. Reading, writing and a selection
 * change all go through that same lookup, so the combo box needs a selection before any of them
 * runs.
 */
using Control;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace UI
{
    /// <summary>
    /// CalibrationPlateDataWriteViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class CalibPlateDataWriteViewer_17d : UserControl
    {
        #region フィールド
        private CalibPlateDataWriteViewModel myViewModel;
        /// <summary>
        /// Captured once at construction and appended to the open dialog filter.
        /// </summary>
        private string extention;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalibPlateDataWriteViewer_17d(CalibPlateDataWriteViewModel viewModel)
        {
            // Stored before InitializeComponent so handlers that run while the XAML loads already
            // find it.
            myViewModel = viewModel;
            InitializeComponent();
            this.DataContext = myViewModel;
            Initialize();
        }

        #region 初期化
        /// <summary>
        /// 画面の初期化
        /// </summary>
        private void Initialize()
        {
            extention = myViewModel.GetFileExtention;
        }
        #endregion

        #region ボタンメソッド定義
        /// <summary>
        /// 白校正板データに書き込みボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnWrite_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CalibDataSetWindowView window = new CalibDataSetWindowView
                {
                    Owner = Application.Current.MainWindow
                };
                window.ShowDialog();

                // Null, from a dialog closed without a choice, and false both skip the write.
                if (window.DialogResult == true)
                {
                    myViewModel.WriteCalibrationPlateData();
                    // 取得してきたデータで表示更新
                    SetDisplayData();

                    new CompleteWindowView
                    {
                        Owner = Application.Current.MainWindow
                    }.ShowDialog();

                    // Dims the imported-file marker after a write; a read sets it back to 0.7.
                    IsFileInported.Opacity = 0.1;
                }
            }
            catch
            {
                new ErrorWindowView("ID_ERROR_WRITECALDATA", "ID_ERROR")
                {
                    Owner = Application.Current.MainWindow
                }.ShowDialog();
            }
        }

        /// <summary>
        /// 白校正板データを読み込むボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRead_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog
                {
                    Title = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGTITLE"),
                    Filter = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_DIALOGFILTER") + extention
                };
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // Matches ".cwm" anywhere in the path, case-sensitively.
                    if (IsWhiteDataFile(dialog.FileName))
                    {
                        GetWhitePlateFileData(dialog.FileName);
                    }
                    else
                    {
                        throw new Exception("ID_ERROR_SELECTCALFILE");
                    }
                    IsFileInported.Opacity = 0.7;
                }
            }
            catch (Exception ex)
            {
                ErrorWindowView window = new ErrorWindowView("ID_ERROR_READCALDATA", "ID_ERROR");
                if (ex.Message != null)
                {
                    // ex.Message is used as the resource key for the error window, so the key
                    // thrown above is shown, while other exceptions pass their own text.
                    window = new ErrorWindowView(ex.Message, "ID_ERROR");
                }

                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
        }
        #endregion

        #region private メソッド
        /// <summary>
        /// IInstrumentHandlerから変換された値をコントロールにセットする
        /// </summary>
        /// <param name="filename"></param>
        private void GetWhitePlateFileData(string filename)
        {
            // The view model loads the file, and the branches below pick which of its file results
            // to show. Only the file grid changes here; the instrument grid keeps its current
            // data.
            myViewModel.ReadWhiteCalibrationPlateFile(filename);

            // 機種ごとに表示項目を編集する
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
        ///  白校正板データファイルかを判定する
        /// </summary>
        /// <param name="filename">判定するファイルのパス</param>
        /// <returns></returns>
        private bool IsWhiteDataFile(string filename)
        {
            if (filename.Contains(".cwm"))
            {
                return true;
            }
            return false;
        }

        #region 測定領域によって、表示を切り替えるイベント
        /// <summary>
        /// 測定領域によって、コンボボックスの表示を切り替えるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the measurement area rebinds both grids to that area's data.
            SetDisplayData();
        }

        /// <summary>
        /// マルチファンクションか、スモールエリアビューかによって、表示データを切り替える
        /// </summary>
        private void SetDisplayData()
        {
            // 機種ごとに表示項目を編集する
            if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_MAV")
            {
                // Each branch sets both grids, so the instrument and file grids show the same
                // area.
                SetMAVData();
            }
            else if (myViewModel.GetMeasAreaDisplayDataList[DisplayMeasArea.SelectedIndex].ItemCode == "ID_STCONFIG_MEASCOND_SAV")
            {
                // An ItemCode other than these two leaves both grids on the previous area's data.
                SetSAVData();
            }
        }

        /// <summary>
        /// マルチファンクションだったらxyyのMAVデータをセットする
        /// </summary>
        private void SetMAVData()
        {
            InstWhitePlateData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalData;

            WhitePlateFileData.ItemsSource = myViewModel.GetMAVSCIEWhiteCalFileData;
        }

        /// <summary>
        /// スモールエリアビューだったらxyyのSAVデータをセットする
        /// </summary>
        private void SetSAVData()
        {
            InstWhitePlateData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalData;

            WhitePlateFileData.ItemsSource = myViewModel.GetSAVSCIEWhiteCalFileData;
        }
        #endregion
        #endregion
    }
}
