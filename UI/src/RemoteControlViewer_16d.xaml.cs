/*
 * Code-behind for a remote-control panel that passes each button press to a shared
 * RemoteControlViewModel, which is also the XAML data context. Entering remote mode swaps the
 * start and stop buttons and then requests a display load; leaving it swaps them back. Each
 * forwarding handler shows an application-wide wait cursor during its view-model call. On any
 * exception it resets the cursor, shows a modal error window owned by the main window, and then
 * leaves remote mode. Capture plays a storyboard and copies the current display image to the
 * clipboard.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Control;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
    /// <summary>
    /// RemoteControlViewer_16d.xaml の相互作用ロジック
    /// </summary>
    public partial class RemoteControlViewer_16d : UserControl
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced. Every handler dereferences it
        /// without a null check.
        /// </summary>
        RemoteControlViewModel myViewModel;
        #region Constructor

	    /// <summary>
	    /// InitializeComponent must run first, because the named buttons used below are created by
	    /// the XAML load.
	    /// </summary>
	    public RemoteControlViewer_16d(RemoteControlViewModel viewModel)
        {
			InitializeComponent();
            myViewModel = viewModel;
			this.DataContext = myViewModel;

			// Sets the stopped-state layout without reading IsRemoteMode. From then on the buttons
			// follow the mode only through RemoteModeOn and RemoteModeOff.
			BtnStartRemoteMode.Visibility = System.Windows.Visibility.Visible;
			BtnStopRemoteMode.Visibility = System.Windows.Visibility.Hidden;

        }
        #endregion

        #region Click Events 

        /// <summary>
        /// The direction comes from the view model's IsRemoteMode flag, not from which button is
        /// visible. The flag is read outside any try block, so an exception there is not turned
        /// into an error window.
        /// </summary>
        private void BtnRemoteMode_Click(object sender, RoutedEventArgs e)
        {
            if ( myViewModel.IsRemoteMode )
            {
                RemoteModeOff();
            }
            else
            {
                RemoteModeOn();
            }
        }

        /// <summary>
        /// The view model switches mode before the buttons are swapped, so if RemoteModeOn throws,
        /// the start button stays visible. The wait cursor covers only the first BtnDisplayLoad
        /// that follows.
        /// </summary>
        private void RemoteModeOn()
        {
            try
            {
                myViewModel.RemoteModeOn();

			    BtnStartRemoteMode.Visibility = System.Windows.Visibility.Hidden;
			    BtnStopRemoteMode.Visibility = System.Windows.Visibility.Visible;

                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnDisplayLoad();
            }
            catch (Exception ex)
            {
                // This is the only path in the control that logs an exception, and it logs the
                // full ToString text.
                TheLogger.Error(ex.ToString());
                // The cursor is reset before the modal dialog so the error is not read under a
                // wait cursor. The finally block sets it again.
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;

                ErrorWindowView error;
                // An ApplySettingsException passes its own message to the window. Any other
                // exception shows the generic ID_ERROR_REMOTECONTROL key.
                if (ex is ApplySettingsException)
                {
                    error = new ErrorWindowView(ex.Message, "ID_ERROR");
                }
                else
                {
                    error = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                }
                // ShowDialog blocks until the window is closed, so the rollback below runs only
                // after the user dismisses it.
                error.Owner = Application.Current.MainWindow;
                error.ShowDialog();
                // Rolls back a partial switch, for example when the view model entered remote mode
                // but BtnDisplayLoad threw. RemoteModeOff reports its own failures instead of
                // rethrowing them.
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Also serves as the rollback path for RemoteModeOn and for every forwarding handler. The
        /// buttons swap back only after the view-model call succeeds.
        /// </summary>
        private void RemoteModeOff()
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.RemoteModeOff();

			    BtnStartRemoteMode.Visibility = System.Windows.Visibility.Visible;
			    BtnStopRemoteMode.Visibility = System.Windows.Visibility.Hidden;
            }
            catch
            {
                // Shows the generic message whatever the exception was. Nothing is logged or
                // rethrown, and the buttons keep their current state.
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
            }
            finally
            {
                // Assigning Arrow leaves OverrideCursor non-null, so the arrow overrides element
                // cursors across the application until something reassigns it.
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnDisplayLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnDisplayLoad();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                // Any failure of a forwarded command ends remote mode, even though the command
                // itself was not a mode change.
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Measure and the handlers below share this shape: a wait cursor and one view-model call.
        /// On any exception they show an arrow cursor and the generic error window, then call
        /// RemoteModeOff. None of them checks IsRemoteMode, so the view model receives the call in
        /// either mode.
        /// </summary>
        private void BtnMeasure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnMeasure();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnST_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnST();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnESC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnESC();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnOk();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void BtnMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnMenu();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void BtnUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnUp();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void BtnDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnDown();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void BtnRight_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnRight();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// As with the other direction handlers, the exception is consumed after the error window
        /// is shown and remote mode is left.
        /// </summary>
        private void BtnLeft_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.BtnLeft();
            }
            catch
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                var isErrorWindow = new ErrorWindowView("ID_ERROR_REMOTECONTROL", "ID_ERROR");
                isErrorWindow.Owner = Application.Current.MainWindow;
                isErrorWindow.ShowDialog();
                RemoteModeOff();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Shows no wait cursor and no error window, because the empty catch discards every
        /// exception.
        /// </summary>
        private void CaptureButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A missing key or a non-Storyboard resource yields null here. Begin then throws,
                // and the clipboard copy is skipped as well.
                var storyboard = Resources["captureStoryboard"] as Storyboard;
                storyboard.Begin();

                // With no image loaded, the animation still plays but the clipboard is left
                // unchanged.
                if (myViewModel.DisplayImage != null)
                {
                    // If another process holds the clipboard, this call can throw, and the empty
                    // catch ignores that.
                    Clipboard.SetImage(myViewModel.DisplayImage);
                }
            }
            catch { }
        }
        #endregion


        
    }
}
