/*
 * Shows instrument information by binding to the view model passed in.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// CM-700d版の InstrumentInfoViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class InstrumentInfoViewer_700d : UserControl
    {
        private InstrumentInfoViewModel_700d myViewModel;

        public InstrumentInfoViewer_700d(InstrumentInfoViewModel_700d viewModel)
        {
            // DataContext is set before InitializeComponent, so bindings created while loading the
            // XAML find the view model at once.
            myViewModel = viewModel;
            this.DataContext = myViewModel;
            InitializeComponent();
        }
    }
}
