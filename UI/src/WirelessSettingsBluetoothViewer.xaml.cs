using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// WirelessSettingsBluetoothViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class WirelessSettingsBluetoothViewer : UserControl
    {
        private readonly WirelessSettingsBluetoothViewModel myViewModel;

        public WirelessSettingsBluetoothViewer(WirelessSettingsBluetoothViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            DataContext = myViewModel;
            // The scanner fields show only for an instrument that holds a scanner pairing.
            Loaded += (s, e) => ScannerArea.Visibility = myViewModel.VisiblityScannerArea ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
