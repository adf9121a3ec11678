using System.Windows;

namespace UI
{
    /// <summary>
    /// Tells the user that a write or an output has finished.
    /// </summary>
    public partial class CompleteWindowView : Window
    {
        public CompleteWindowView()
        {
            InitializeComponent();
            this.message.Text = ResourceConverter.LocalResourceConvert("ID_COMPLETE_MESSAGE");
            Title = ResourceConverter.LocalResourceConvert("ID_COMPLETE");
        }

        private void Btn_OKClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
