/*
 * Drives a progress dialog for one of two background jobs: reading tolerance data through an
 * InstSettingsViewModel_M6, or writing calibration-plate data through a
 * CalibPlateDataWriteViewModel_M6. Each job runs on a worker task and gets a notice callback that
 * advances ProgressValue, refreshes ProgressText as "value / max" and throws if cancellation was
 * requested. When the job ends, the view is told through LoadEndAction, ShowErrorAction or
 * CloseAction. The constructor used decides which job can run, because the other view model
 * property stays null.
 */
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace UI
{
    public class SimpleProgressViewModel_M6 : BindableBase
    {
        private string _progressText;
        private Int32 _progressValue;
        private Int32 _progressMaxValue;
        /// <summary>
        /// True while a job is in flight, and reset when the task returns, whether the job
        /// succeeded or failed.
        /// </summary>
        private bool _taskProcess;
        /// <summary>
        /// Replaced at the start of every load or write. TokenSourceCancel acts on the latest
        /// source and does nothing before the first job starts.
        /// </summary>
        private CancellationTokenSource _cellationTokenSource;

        public event EventHandler<InstSettingsData> LoadEndAction;

        public event EventHandler ShowErrorAction;

        public event EventHandler<Boolean> CloseAction;

        public InstSettingsViewModel_M6 SettingVm { get; private set; }

        public CalibPlateDataWriteViewModel_M6 CalibVm { get; private set; }

        public string ProgressText
        {
            get { return _progressText; }
            set { SetProperty(ref _progressText, value); }
        }

        public Int32 ProgressValue
        {
            get { return _progressValue; }
            set { SetProperty(ref _progressValue, value); }
        }

        public Int32 ProgressMaxValue
        {
            get { return _progressMaxValue; }
            set { SetProperty(ref _progressMaxValue, value); }
        }

        public SimpleProgressViewModel_M6(InstSettingsViewModel_M6 settingVm)
        {
            this.SettingVm = settingVm;
            _progressValue = 0;
            // The maximum is the number of tolerance reads, so each notice call counts one read.
            _progressMaxValue = settingVm.ReadToleranceDataCount;
        }

        public SimpleProgressViewModel_M6(CalibPlateDataWriteViewModel_M6 calibVm)
        {
            this.CalibVm = calibVm;
            _progressValue = 0;
            // Fixed maximum of 12 steps, so ProgressText reads "n / 12".
            _progressMaxValue = 12;
        }

        public void TokenSourceCancel()
        {
            _cellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Starts the load without awaiting it. The result reaches the view only through the
        /// events.
        /// </summary>
        public void Initialize()
        {
            LoadDataAsync();
        }

        private async void LoadDataAsync()
        {
            this._cellationTokenSource = new CancellationTokenSource();
            Exception wkException = null;
            _taskProcess = true;
            // The token given to Task.Run only stops a task that has not yet started. After that,
            // cancellation takes effect at the next notice call, which throws
            // OperationCanceledException.
            _taskProcess = await Task.Run(() =>
            {
                try
                {
                    Action notice = new Action(() =>
                    {
                        // Runs on the worker thread, so these property changes are raised off the
                        // UI thread.
                        ++ProgressValue;
                        ProgressText = String.Format("{0} / {1}", ProgressValue, ProgressMaxValue);
                        // Checked after the counter moves, so a cancelled run still shows the step
                        // that has just finished.
                        this._cellationTokenSource.Token.ThrowIfCancellationRequested();
                    });

                    var settingData = this.SettingVm.GetInstSettingsDataForToleranceData(notice);

                    // Raised on the worker thread before the task completes, so its handler runs
                    // before CloseAction.
                    LoadEndAction?.Invoke(this, settingData);
                }
                catch (Exception ex)
                {
                    TheLogger.Error(ex.ToString());
                    wkException = ex;
                }
                // The task returns false on success and on failure, which clears _taskProcess
                // before any close event is raised.
                return false;
            }, this._cellationTokenSource.Token);

            // Runs on the caller's context after the await. Cancellation closes with false, any
            // other exception shows the error dialog, and success closes with true.
            if (wkException != null)
            {
                if (wkException is OperationCanceledException)
                {
                    CloseAction?.Invoke(this, false);
                }
                else
                {
                    ShowErrorAction?.Invoke(this, new EventArgs());
                }
            }
            else
            {
                CloseAction?.Invoke(this, true);
            }
        }

        /// <summary>
        /// The view uses this flag to decide whether a close request must be refused.
        /// </summary>
        public bool CheckTaskStatus()
        {
            return _taskProcess;
        }

        public async void WriteDataAsync(CalibrationPlateData_M6 importFileData)
        {
            this._cellationTokenSource = new CancellationTokenSource();
            Exception wkException = null;
            _taskProcess = true;
            _taskProcess = await Task.Run(() =>
            {
                try
                {
                    // Shows "0 / 12" before the first step completes.
                    ProgressText = String.Format("{0} / {1}", ProgressValue, ProgressMaxValue);
                    Action notice = new Action(() =>
                    {
                        ++ProgressValue;
                        ProgressText = String.Format("{0} / {1}", ProgressValue, ProgressMaxValue);
                        this._cellationTokenSource.Token.ThrowIfCancellationRequested();
                    });

                    CalibVm.SetWhiteCalibrationData(importFileData, notice);
                }
                catch (Exception ex)
                {
                    TheLogger.Error(ex.ToString());
                    wkException = ex;
                }
                return false;
            }, this._cellationTokenSource.Token);

            // Unlike the load path, every exception, cancellation included, closes with false and
            // shows no error dialog.
            if (wkException != null)
            {
                CloseAction?.Invoke(this, false);
            }
            else
            {
                CloseAction?.Invoke(this, true);
            }
        }
    }
}
