/*
 * Dialog window for choosing a serial port and connecting through the view model it is given,
 * which is also its data context. Connect calls the view model's Connect under a wait cursor,
 * reports any items the instrument does not support, and then closes. On any exception it logs the
 * error, marks the result Error and shows a connection error, leaving the window open for another
 * attempt.
 */
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UI
{
    /// <summary>
    /// Interaction logic for SelectComPortView.xaml
    /// </summary>
    public partial class SelectComPortView : Window
    {
        SelectComPortViewModel myViewModel;

        public SelectComPortView(SelectComPortViewModel viewModel)
        {
            InitializeComponent();

            this.myViewModel = viewModel;
            this.DataContext = myViewModel;
        }

        /// <summary>
        /// The window closes only when Connect returns without throwing.
        /// </summary>
        private void BtnConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                this.myViewModel.Connect(out var notSupportItemList);

                DisplayErrorDialogWhenNotSupportedItemListExist(notSupportItemList);
                this.Close();
            }
            catch (Exception exp)
            {
                TheLogger.Error(exp.ToString());
                // Replaces any result the view model set before the failure, so callers reading
                // the result see Error.
                this.myViewModel.SelectComPortViewResult = SelectComPortViewModel.DialogResult.Error;
                Mouse.OverrideCursor = Cursors.Arrow;
                var instrumentErrorView = new ErrorWindowView("ID_ERROR_CONNECT", "ID_ERROR");
                instrumentErrorView.Owner = this;
                instrumentErrorView.ShowDialog();
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does nothing for a null or empty set. Otherwise it builds one message from two localized
        /// heading lines and one bulleted line per item, using each item name as a resource key,
        /// and shows it in a modal error window.
        /// </summary>
        private void DisplayErrorDialogWhenNotSupportedItemListExist(HashSet<string> notSupportedItemList)
        {
            if (notSupportedItemList == null || notSupportedItemList.Count <= 0)
            {
                return;
            }

            var messageText = new StringBuilder(ResourceConverter.LocalResourceConvert("ID_INFO_EXIST_NOT_SUPPORT_ITEM")+"\r\n");
            messageText.Append(ResourceConverter.LocalResourceConvert("ID_INFO_SET_INIT") + "\r\n");
            foreach (var notSupportItem in notSupportedItemList)
            {
                messageText.Append(ResourceConverter.LocalResourceConvert("ID_BULLET_POINT_SYMBOL") + " " + ResourceConverter.LocalResourceConvert(notSupportItem));
                messageText.Append("\r\n");
            }

            // The wait cursor set by the click handler is still active here, so it is reset before
            // the modal dialog opens.
            Mouse.OverrideCursor = Cursors.Arrow;
            var notSupportItemExistErrorView = new ErrorWindowView(messageText.ToString(), "ID_ERROR");
            notSupportItemExistErrorView.Owner = this;
            notSupportItemExistErrorView.ShowDialog();
        }
    }
}
