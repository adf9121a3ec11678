using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstrumentInfoViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class InstrumentInfoViewer : UserControl
    {
        private InstrumentInfoViewModel myViewModel;

        public InstrumentInfoViewer(InstrumentInfoViewModel viewModel)
        {
            myViewModel = viewModel;
            this.DataContext = myViewModel;
            InitializeComponent();
        }
    }
}
