using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// WirelessSettingsAdhocViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class WirelessSettingsAdhocViewer : UserControl
    {
        private readonly WirelessSettingsAdhocViewModel myViewModel;

        public WirelessSettingsAdhocViewer(WirelessSettingsAdhocViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            DataContext = myViewModel;
        }

        /// <summary>
        /// Marks an address that is not four numbers of 0 to 255 as out of range, which blocks
        /// apply and the connection test.
        /// </summary>
        private void Address_LostFocus(object sender, RoutedEventArgs e)
        {
            myViewModel.IPAddrOutRange = !WirelessSettingsInfrastructureViewer.IsAddress(IPAddrBox.Text);
            myViewModel.SubnetOutRange = !WirelessSettingsInfrastructureViewer.IsAddress(SubnetBox.Text);
        }

        private void BtnConnectTest_Click(object sender, RoutedEventArgs e)
        {
            myViewModel.ConnectTest();
        }
    }
}
