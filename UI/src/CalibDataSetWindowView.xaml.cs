using System.Windows;

namespace UI
{
    /// <summary>
    /// Asks before calibration plate data is written to the instrument: DialogResult is true only
    /// when the user confirms.
    /// </summary>
    public partial class CalibDataSetWindowView : Window
    {
        public CalibDataSetWindowView()
        {
            InitializeComponent();
            this.message.Text = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_WRITE_CONFIRM");
            Title = ResourceConverter.LocalResourceConvert("ID_CONFIRMATION");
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
