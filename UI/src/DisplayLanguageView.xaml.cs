using System.Windows;

namespace UI
{
    /// <summary>
    /// Lets the user pick the display language; the choice is saved by the caller when
    /// DialogResult is true and applies from the next start.
    /// </summary>
    public partial class DisplayLanguageView : Window
    {
        public DisplayLanguageView(AppMenuViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            Title = ResourceConverter.LocalResourceConvert("ID_DISPLAY_LANGUAGE");
            message.Text = ResourceConverter.LocalResourceConvert("ID_DISPLAY_LANGUAGE_MESSAGE");
            Yes.Content = ResourceConverter.LocalResourceConvert("ID_OK");
            No.Content = ResourceConverter.LocalResourceConvert("ID_CANCEL");
        }

        private void Click_YES(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void Click_NO(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
