using System.Windows;

namespace UI
{
    /// <summary>
    /// Interaction logic for appstyle.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Loads appstyle.xaml (the tab styles) as this application.
            InitializeComponent();
        }
    }
}
