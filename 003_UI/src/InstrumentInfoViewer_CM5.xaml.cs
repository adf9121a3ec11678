using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstrumentInfoViewer_CM5.xaml の相互作用ロジック
    /// </summary>
    public partial class InstrumentInfoViewer_CM5 : UserControl
    {
        private InstrumentInfoViewModel_CM5 myViewModel;

        public InstrumentInfoViewer_CM5(InstrumentInfoViewModel_CM5 viewModel)
        {
            myViewModel = viewModel;
            this.DataContext = myViewModel;
            InitializeComponent();
        }
    }
}
