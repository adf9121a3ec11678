/*
 * A warning window that passes its message and title through
 * ResourceConverter.LocalResourceConvert and closes on its OK button.
 */
using System.Windows;

namespace UI
{
    /// <summary>
    /// WarningWindowView.xaml の相互作用ロジック
    /// </summary>
    public partial class WarningWindowView : Window
    {
        public WarningWindowView(string message, string title)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the named message element.
            this.message.Text = ResourceConverter.LocalResourceConvert(message);
#pragma warning disable CA1416 // Validate platform compatibility
            Title = ResourceConverter.LocalResourceConvert(title);
#pragma warning restore CA1416 // Validate platform compatibility
        }

        private void Btn_OKClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
