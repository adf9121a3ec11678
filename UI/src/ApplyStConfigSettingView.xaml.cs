using System.Windows;

namespace UI
{
    /// <summary>
    /// ApplyStConfigSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class ApplyStConfigSettingView : Window
    {
        public ApplyStConfigSettingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yesボタンを押下したらウィンドウを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog makes ShowDialog return this
            // value. Closing by the title bar returns false.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Noボタンを押下したらウィンドウを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }

}
