/*
 * Asks for a CSV path with a save dialog, runs the view model's output under a wait cursor, and
 * then shows a completion or an error window. The exception's message goes straight to the error
 * window as a resource ID, so the IDs the view model raises become the shown text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UI
{
    /// <summary>
    /// DataOutputViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class DataOutputViewer : UserControl
    {
        DataOutputViewModel myViewModel;

        public DataOutputViewer(DataOutputViewModel viewModel)
        {
            this.InitializeComponent();

            myViewModel = viewModel;
            this.DataContext = myViewModel;
        }

        private void Btn_BrowseClick(object semder, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog
                = new System.Windows.Forms.SaveFileDialog();

            saveFileDialog.Filter = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_OUTPUT_EX") + "(*.csv)|*.csv";
            saveFileDialog.Title = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_OUTPUT_DIALOGTITLE");

            // Cancelling the dialog leaves the page as it was.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    myViewModel.OutputFile(saveFileDialog.FileName);
                    // The cursor is reset before each window opens, so it does not stay a wait
                    // cursor while the window is shown.
                    Mouse.OverrideCursor = Cursors.Arrow;
                    CompleteWindowView view = new CompleteWindowView();
                    view.Owner = Application.Current.MainWindow;
                    view.ShowDialog();
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    ErrorWindowView errorWindow = new ErrorWindowView("ID_ERROR_SAVEFILE", "ID_ERROR");
                    if (ex.Message != null)
                    {
                        errorWindow = new ErrorWindowView(ex.Message, "ID_ERROR");
                    }
                    errorWindow.Owner = Application.Current.MainWindow;
                    errorWindow.ShowDialog();
                }
                finally
                {
                    // Resets the cursor on every path, including an exception raised inside the
                    // catch itself.
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
            }
        }
    }
}
