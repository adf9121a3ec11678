/*
 * Modal progress window that hosts SimpleProgressViewModel_M6 in one of two modes. The
 * tolerance-load mode can show a Cancel button, starts loading on Loaded and keeps the loaded data
 * in InstSettingsToleranceData. The calibration-write mode hides Cancel, removes the system menu
 * with its close box, and starts writing on Loaded. The view model's events close the window by
 * setting DialogResult. While a job runs, the Closing handlers refuse the close and cancel the job
 * instead.
 */
using Control;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace UI
{
    /// <summary>
    /// SimpleProgressView_M6.xaml の相互作用ロジック
    /// </summary>
    public partial class SimpleProgressView_M6 : Window
    {
        private SimpleProgressViewModel_M6 _vm;

        /// <summary>
        /// Set when loading finishes. It stays null after a cancel or an error, and the Closing
        /// handler checks for that.
        /// </summary>
        public InstSettingsData InstSettingsToleranceData { get; private set; }

        #region Api

        /// <summary>
        /// Win32 calls used to read and rewrite the window style bits.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        #endregion

        #region constructor

        public SimpleProgressView_M6(InstSettingsViewModel_M6 settingVm, bool canCancel)
        {
            InitializeComponent();
            CancelButton.Visibility = Visibility.Visible;
            // Without cancel the button is Hidden, and that state also selects the confirmation
            // path in Window_ClosingEvent.
            if (!canCancel)
            {
                CancelButton.Visibility = Visibility.Hidden;
            }
            this._vm = new SimpleProgressViewModel_M6(settingVm);
            this._vm.LoadEndAction += LoadEndAction;
            this._vm.ShowErrorAction += ShowErrorDialog;
            this._vm.CloseAction += CloseAction;

            this.Closing += Window_ClosingEvent;
            this.DataContext = this._vm;

            this.Loaded += SimpleProgressView_M6_Loaded;
        }

        private const int GWL_STYLE = -16;           //ウィンドウのスタイル
        private const int WS_SYSMENU = 0x00080000; //システムメニューボックス

        public SimpleProgressView_M6(CalibPlateDataWriteViewModel_M6 settingVm, CalibrationPlateData_M6 importFileData)
        {
            InitializeComponent();
            CancelButton.Visibility = Visibility.Hidden;
            this._vm = new SimpleProgressViewModel_M6(settingVm);
            this._vm.ShowErrorAction += ShowErrorDialog;
            this._vm.CloseAction += CloseAction;

            this.Title = ResourceConverter.LocalResourceConvert("ID_WRITE_CALIBRATION_DATA_DIALOG_TITLE");

            this.Closing += Windows_WriteClosingEvent;
            this.DataContext = this._vm;

            this.Loaded += (s, e) =>
                              {
                                  IntPtr hwnd = new WindowInteropHelper(this).Handle;
                                  // Clears WS_SYSMENU so the title bar loses its system menu and
                                  // close button. This is done on Loaded because the window handle
                                  // is available by then.
                                  SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
                                  // Starting the write here means it begins only once the window
                                  // is shown.
                                  _vm.WriteDataAsync(importFileData);
                              };
            this.ShowInTaskbar = false;
        }

        #endregion

        #region private Method

        private void SimpleProgressView_M6_Loaded(object sender, RoutedEventArgs e)
        {
            _vm.Initialize();
        }

        /// <summary>
        /// Called on the worker thread. Storing the data into the settings view model is posted to
        /// the UI thread at Send priority and runs asynchronously, while the property is set at
        /// once on the worker thread.
        /// </summary>
        void LoadEndAction(object sender, InstSettingsData settingData)
        {
            Action notice = new Action(() =>
            {
                this._vm.SettingVm.InstSettingsDataForToleranceData(settingData);
            });
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, notice);

            InstSettingsToleranceData = settingData;
        }

        /// <summary>
        /// Cancelボタン
        /// </summary>
        private void Click_Cancel(object sender, RoutedEventArgs e)
        {
            _vm.TokenSourceCancel();
        }

        private void ShowErrorDialog(object sender, EventArgs e)
        {
            // Once the user dismisses the error, the dialog closes with false.
            ErrorWindowView err = new ErrorWindowView("ID_ERROR_CONNECT", "ID_ERROR");
            err.Owner = this;
            err.ShowDialog();
            CloseDialog(false);
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="result">OkFlag</param>
        void CloseAction(object sender, Boolean result)
        {
            CloseDialog(result);
        }

        /// <summary>
        /// Dialog終了
        /// </summary>
        /// <param name="result"></param>
        private void CloseDialog(bool result)
        {
            // A false result is never overwritten, so an earlier cancel or error result wins.
            // CloseAction arrives after _taskProcess is reset, so the Closing handler lets this
            // close through.
            if (this.DialogResult != false)
            {
                this.DialogResult = result;
            }
        }

        /// <summary>
        /// Window Closingイベント
        /// </summary>
        private void Window_ClosingEvent(object sender, CancelEventArgs e)
        {
            //タスクが処理を終了していない場合使っている当たる食るのキャンセル。
            if (this._vm.CheckTaskStatus())
            {
                //処理を終了しているけど選択の内容を読み込んでいない場合、「Export設定ツールを使ったことありませんか」のダイアログを出る。
                if (InstSettingsToleranceData == null && CancelButton.Visibility == System.Windows.Visibility.Hidden)
                {
                    // Reached only while a job runs, nothing has been loaded yet, and the window
                    // was opened without Cancel.
                    ConfirmWindowView win = new ConfirmWindowView("ID_STCONFIG_FILEEXPORT_CONFIRM", "ID_CONFIRMATION", false);
                    win.Owner = Application.Current.MainWindow;

                    //×を押すとき(DialogResult=false)に呼び出された場合、プログレスダイアログキャンセル。
                    var result = win.ShowDialog();
                    // If the user declines while the counter is below its maximum, the close is
                    // refused and the job keeps running. Otherwise the code falls through to
                    // cancelling.
                    if (!result.Value && this._vm.ProgressMaxValue != this._vm.ProgressValue)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Closing is refused while the job runs. Cancelling lets the job stop at its next
                // progress step, and CloseAction then closes the window with false.
                e.Cancel = true;
                this._vm.TokenSourceCancel();
            }
        }

        /// <summary>
        /// Window Closingイベント
        /// </summary>
        private void Windows_WriteClosingEvent(object sender, CancelEventArgs e)
        {
            //タスクが処理を終了していない場合使っている当たる食るのキャンセル。
            if (this._vm.CheckTaskStatus())
            {
                // The user cannot close the window while writing. Only CloseAction, raised after
                // the task finishes, closes it.
                e.Cancel = true;
            }
        }

        #endregion
    }
}
