using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// WirelessSettingsInfrastructureViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class WirelessSettingsInfrastructureViewer : UserControl
    {
        private readonly WirelessSettingsInfrastructureViewModel myViewModel;

        public WirelessSettingsInfrastructureViewer(WirelessSettingsInfrastructureViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            DataContext = myViewModel;
        }

        /// <summary>
        /// True for four dot-separated numbers of 0 to 255, such as 192.168.0.1.
        /// </summary>
        public static bool IsAddress(string text)
        {
            string[] parts = (text ?? string.Empty).Split('.');
            return parts.Length == 4 && parts.All(x => int.TryParse(x, out int n) && 0 <= n && n <= 255);
        }

        private void Address_LostFocus(object sender, RoutedEventArgs e)
        {
            myViewModel.IPAddrOutRange = !IsAddress(IPAddrBox.Text);
            myViewModel.SubnetOutRange = !IsAddress(SubnetBox.Text);
            myViewModel.GatewayOutRange = !IsAddress(GatewayBox.Text);
        }

        private void BtnConnectTest_Click(object sender, RoutedEventArgs e)
        {
            myViewModel.ConnectTest();
        }
    }
}
