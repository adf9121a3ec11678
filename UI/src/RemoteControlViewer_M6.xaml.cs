/*
 * Code-behind for a WPF remote control screen that forwards each button press to a shared view
 * model and turns failures into an error dialog. The constructor stores the view model and makes
 * it the DataContext, so XAML bindings and the click handlers work on the same instance. Most
 * handlers share one pattern: show a global wait cursor, call the matching view model method, and
 * on any exception restore the arrow cursor, show a modal error window and switch remote mode off.
 * The capture handler plays an animation and copies the current image to the clipboard, ignoring
 * any failure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DradeVio.Hathor.Libs.Infrastructure;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace UI
{
    /// <summary>
    /// ユーザー コントロールで使用する
    /// リモートコントロール画面を表示するUserConrolクラス
    /// <para>
    /// Use for User Control.
    /// UserConrol class that displays the remote control screen
    /// </para>
    /// </summary>
    public partial class RemoteControlViewer_M6 : UserControl
    {
        /// <summary>
        /// Set once in the constructor and used by every handler; the same object is the
        /// DataContext, so state the handlers change is what the bindings show.
        /// </summary>
        RemoteControlViewModel myViewModel;

        public RemoteControlViewer_M6(RemoteControlViewModel viewModel)
        {
            // Loads the XAML tree and its resources, including the storyboard that
            // CaptureButton_Click looks up by key.
            InitializeComponent();

            myViewModel = viewModel;
            // Bindings resolve against this instance, so nothing is shown from the view model
            // until it is assigned here.
            this.DataContext = myViewModel;

        }

        /// <summary>
        /// リモートモード切替ボタン押下時処理
        /// <para>リモートモード中であれば停止し、そうでなければ開始します。</para>
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnRemoteMode_Click(object sender, RoutedEventArgs e)
        {
            // The view model flag alone decides the branch, so the same button toggles: true stops
            // remote mode, false starts it.
            if (myViewModel.IsRemoteMode)
            {
                // リモートモードを停止
                this.RemoteModeOff();
            }
            else
            {
                // リモートモードを開始
                this.RemoteModeOn();
            }
        }

        /// <summary>
        /// リモートモード開始処理（入口部）
        /// </summary>
        private void RemoteModeOn()
        {
            // Starting and the first measurement share one try, so a failure in either one ends in
            // the same error path.
            try
            {
                // リモートモードを開始
                myViewModel.RemoteModeOn();

                // Mouse.OverrideCursor applies to the whole application; it is set only after
                // RemoteModeOn returns, and the catch resets it anyway.
                Mouse.OverrideCursor = Cursors.Wait;

                // 初回測定.
                // いったんエラーを受けて、画面を遷移してReloadするときに何も描画されないのは不本意なので、初回測定を行っておく.
                // このときに測定機の状態がおかしくて、エラーが出てしまうと数回はエラーが表示されてしまうが、
                // その間にServiceを再起動してほしいと思う.
                myViewModel.BtnDisplayLoad();
            }
            catch (Exception ex)
            {
                // Reset before the modal dialog opens, so the user is not shown a wait cursor
                // while reading the error.
                Mouse.OverrideCursor = Cursors.Arrow;

                // エラーを表示して、リモートモードOFFにする
                TheLogger.Error(ex.ToString());
                // Every error dialog in this class is built with the same pair of ID strings,
                // whatever call failed.
                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                // Owning the dialog with the main window keeps it above that window; ShowDialog
                // blocks this handler until the user closes it.
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                // Runs only after the dialog closes, so a failed start, including a failed first
                // measurement, leaves remote mode off; RemoteModeOff catches its own errors, so a
                // second failure shows a second dialog instead of escaping this catch.
                this.RemoteModeOff();
            }
            finally
            {
                // Runs on both paths, including after the nested RemoteModeOff, so the cursor
                // always ends as the arrow.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// リモートモード停止処理（入口部）
        /// </summary>
        private void RemoteModeOff()
        {
            // Unlike the other handlers, this catch does not call RemoteModeOff again, so a
            // failing stop shows one dialog and returns without retrying.
            try
            {
                // Set before the call here, because stopping is the only step in this try.
                Mouse.OverrideCursor = Cursors.Wait;

                // リモートモードを終了
                myViewModel.RemoteModeOff();
            }
            catch
            {
                // Reset before ShowDialog so the modal dialog is not shown under a wait cursor.
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 再計測リクエスト.
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnDisplayLoad_Click(object sender, RoutedEventArgs e)
        {
            // Same wait-cursor, error dialog and stop pattern as the other button handlers below.
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The same view model call RemoteModeOn uses for its first measurement, so a
                // manual reload and the initial load take one path.
                myViewModel.BtnDisplayLoad();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                // Any failure of a reload ends remote mode after the user closes the dialog.
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 測定リクエスト.
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnMeasure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Only the view model call differs from the reload handler; the error path is
                // identical.
                myViewModel.BtnMeasure();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// STボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnST_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Forwards the ST press; a failure shows the dialog and then ends remote mode.
                myViewModel.BtnST();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// ESCボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnESC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Forwards the ESC press; a failure shows the dialog and then ends remote mode.
                myViewModel.BtnESC();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// OKボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Forwards the OK press to BtnOk; a failure shows the dialog and then ends remote
                // mode.
                myViewModel.BtnOk();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Menuボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Forwards the Menu press; a failure shows the dialog and then ends remote mode.
                myViewModel.BtnMenu();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// ArrowUpボタン押下時処理.
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Each arrow handler maps to one view model method, here BtnUp, with the shared
                // error path.
                myViewModel.BtnUp();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// ArrowDownボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Down arrow maps to BtnDown.
                myViewModel.BtnDown();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// ArrowRightボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnRight_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Right arrow maps to BtnRight.
                myViewModel.BtnRight();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// ArrowLeftボタン押下時処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void BtnLeft_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Left arrow maps to BtnLeft.
                myViewModel.BtnLeft();
            }
            catch
            {
                Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView errorView = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                errorView.Owner = Application.Current.MainWindow;
                errorView.ShowDialog();
                this.RemoteModeOff();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// キャプチャボタン押下時処理（表示画像をクリップボードへコピー）
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">引数</param>
        private void CaptureButton_Click(object sender, RoutedEventArgs e)
        {
            // No wait cursor and no error dialog here; the empty catch below swallows every
            // failure, so a failed capture leaves remote mode and the screen unchanged.
            try
            {
                // The as cast yields null if the resource key is missing or holds another type;
                // Begin then throws, the empty catch swallows it, and the clipboard copy is
                // skipped too.
                Storyboard storyboard = this.Resources["captureStoryboard"] as Storyboard;
                // The animation starts before the copy, so it plays even when no image is
                // available.
                storyboard.Begin();

                // With no image yet, for example before any measurement, only the animation runs
                // and the clipboard is left as it was.
                if (myViewModel.DisplayImage != null)
                {
                    // Clipboard access can throw when another process holds the clipboard; the
                    // empty catch turns that into a silent no-op.
                    Clipboard.SetImage(myViewModel.DisplayImage);
                }
            }
            catch { }
        }
    }
}
