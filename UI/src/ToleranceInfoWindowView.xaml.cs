using System.Windows;

/// <summary>
/// UI controls and related programs
/// </summary>
namespace UI
{
    /// <summary>
    /// Debug Tolerance Info
    /// </summary>
    public partial class ToleranceInfoWindowView : Window
    {
        /// <summary>Initializes a new instance of the ToleranceInfoWindowView class.</summary>
        public ToleranceInfoWindowView()
        {
            InitializeComponent();
        }

        /// <summary> OK Button click event. </summary>
        /// <param name="sender">Event issuer</param>
        /// <param name="e">Event information</param>
        private void Btn_OKClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Set focus
        /// </summary>
        /// <param name="sender">Event issuer</param>
        /// <param name="e">Event data</param>
        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            // Brings the window to the front with focus once its content has been drawn.
            Activate();
        }
    }
}
