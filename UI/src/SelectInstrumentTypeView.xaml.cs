/*
 * Modal dialog for picking an instrument model: it binds to the given view model and closes with
 * true only when OK is pressed while a model is selected.
 */
using System.Windows;

namespace UI
{
    /// <summary>
    /// Interaction logic for SelectInstrumentTypeView.xaml: DialogResult is true when a model is
    /// confirmed.
    /// </summary>
    public partial class SelectInstrumentTypeView : Window
    {
        private SelectInstrumentTypeViewModel myViewModel;

        public SelectInstrumentTypeView(SelectInstrumentTypeViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            DataContext = myViewModel;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no model selected, OK closes the dialog as a cancel, since setting DialogResult
            // to any value ends the modal window.
            DialogResult = myViewModel.SelectedInstrumentType != null;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
