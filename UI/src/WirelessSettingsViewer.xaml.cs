using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
    /// <summary>
    /// WirelessSettingsViewer.xaml の相互作用ロジック: the ad-hoc, four infrastructure and
    /// Bluetooth tabs, with import, export and apply for all of them.
    /// </summary>
    public partial class WirelessSettingsViewer : UserControl
    {
        private readonly WirelessSettingsViewModel myViewModel;

        public WirelessSettingsViewer(WirelessSettingsViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            DataContext = myViewModel;

            myViewModel.LoadAllViewModel();
            myViewModel.LoadView();
            AdhocTab.Content = myViewModel.GetAdhocView();
            Infra1Tab.Content = myViewModel.GetInfrastructure1View();
            Infra2Tab.Content = myViewModel.GetInfrastructure2View();
            Infra3Tab.Content = myViewModel.GetInfrastructure3View();
            Infra4Tab.Content = myViewModel.GetInfrastructure4View();
            BluetoothTab.Content = myViewModel.GetBluetoothView();
        }

        private void BtnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                myViewModel.ApplySettings();
                Mouse.OverrideCursor = Cursors.Arrow;
                new CompleteWindowView { Owner = Application.Current.MainWindow }.ShowDialog();
            }
            catch (ArgumentOutOfRangeException)
            {
                ShowError("ID_WIRELESS_SETTINGS_WRITE_ERROR");
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                ShowError("ID_WIRELESS_SETTINGS_ERROR_SETTING_SET");
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.SaveFileDialog
            {
                Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEEXPORT_DIALOGTITLE"),
                Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + "(*.wcsf)|*.wcsf"
            };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            try
            {
                myViewModel.WirelessDataExport(dialog.FileName);
                myViewModel.IsOutputFile = true;
                new CompleteWindowView { Owner = Application.Current.MainWindow }.ShowDialog();
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                ShowError("ID_ERROR_SAVEFILE");
            }
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEINPORT_DIALOGTITLE"),
                Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + "(*.wcsf)|*.wcsf"
            };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            try
            {
                myViewModel.WirelessDataImport(dialog.FileName);
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                // The import raises resource IDs as messages.
                ShowError(ex.Message);
            }
        }

        private void ShowError(string message)
        {
            new ErrorWindowView(message, "ID_ERROR") { Owner = Application.Current.MainWindow }.ShowDialog();
        }
    }
}
