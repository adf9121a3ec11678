/*
 * A modal window that records the user's choice in the view model's CommunicationViewResult and
 * then closes. The constructor binds the window to the supplied view model and presets the result
 * to Cancel, so closing it any other way reads as a cancel. Connect calls the view model's Connect
 * under a wait cursor and then lists any items the handler reports as not supported. If it throws,
 * the exception is logged, the result becomes Error, and a localized error window owned by this
 * one is shown.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Control;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
    /// <summary>
    /// Interaction logic for CommunicationView.xaml
    /// </summary>
    public partial class CommunicationView : Window
    {
        /// <summary>
        /// Shared with the caller; IsNewInstrumentConnected and IsOtherInstrumentSelected on it
        /// test the result set here.
        /// </summary>
        private CommunicationViewModel myViewModel;

        public CommunicationView(CommunicationViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            // help auto binding for converters
            DataContext = myViewModel;
            // doesn't connect devices as of showing this dialog initially
            myViewModel.CommunicationViewResult = CommunicationViewModel.DialogResult.Cancel;
        }

        private void BtnConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor covers Connect and the not-supported report, and the finally
                // block restores the arrow on every path.
                Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.Connect();
                DisplayErrorDialogWhenNotSupportedItemListExist(myViewModel.MyHandler.NotSupportItemList);
                // Reached only if Connect did not throw, so a not-supported report still ends in a
                // connect result.
                myViewModel.CommunicationViewResult = CommunicationViewModel.DialogResult.CmmisdkConnect;
                this.Close();
            }
            catch (Exception exception)
            {
                TheLogger.Error(exception.ToString());

                // The window stays open after an error, so the user can try again or cancel.
                myViewModel.CommunicationViewResult = CommunicationViewModel.DialogResult.Error;
                // Reset before the modal dialog so no wait cursor shows while the error is read.
                Mouse.OverrideCursor = Cursors.Arrow;
                UI.ErrorWindowView errorWindow = new UI.ErrorWindowView("ID_ERROR_CONNECT", "ID_ERROR");
                errorWindow.Owner = this;
                errorWindow.ShowDialog();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnOtherInstrument_Click(object sender, RoutedEventArgs e)
        {
            myViewModel.CommunicationViewResult = CommunicationViewModel.DialogResult.OtherInstrument;
            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            myViewModel.CommunicationViewResult = CommunicationViewModel.DialogResult.Cancel;
            this.Close();
        }

        private void DisplayErrorDialogWhenNotSupportedItemListExist(System.Collections.Generic.HashSet<string> notSupportedItemList)
        {
            // Nothing is shown when the set is null or empty.
            if (notSupportedItemList != null && 0 < notSupportedItemList.Count)
            {
                // Two localized header lines come first, then one bulleted line per item, and each
                // item name is itself looked up as a resource key; every line ends in CRLF.
                System.Text.StringBuilder message = new System.Text.StringBuilder(UI.ResourceConverter.LocalResourceConvert("ID_INFO_EXIST_NOT_SUPPORT_ITEM") + "\r\n");
                message.Append(UI.ResourceConverter.LocalResourceConvert("ID_INFO_SET_INIT") + "\r\n");
                foreach (var notSupportedItem in notSupportedItemList)
                {
                    message.Append(UI.ResourceConverter.LocalResourceConvert("ID_BULLET_POINT_SYMBOL") + " " + UI.ResourceConverter.LocalResourceConvert(notSupportedItem) + "\r\n");
                }

                Mouse.OverrideCursor = Cursors.Arrow;
                UI.ErrorWindowView errorWindow = new UI.ErrorWindowView(message.ToString(), "ID_ERROR");
                errorWindow.Owner = this;
                errorWindow.ShowDialog();
            }
        }
    }
}
