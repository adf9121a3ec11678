/*
 * Modal confirmation dialog whose message, title and button captions are resource IDs converted to
 * localized text, with the user's choice reported through DialogResult.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
	/// <summary>
	/// ConfirmWindowView.xaml の相互作用ロジック
	/// </summary>
	public partial class ConfirmWindowView : Window
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="title">エラーメッセージタイトル</param>
		/// <param name="button">表示物の少なさ</param>
		public ConfirmWindowView(string message, string title, bool button = false)
		{
			InitializeComponent();
            this.message.Text = ResourceConverter.LocalResourceConvert(message);
			//エラーメッセージを表示する
			this.Title = ResourceConverter.LocalResourceConvert(title);
            // With button true only OK is shown, centered by equal side margins and with Cancel
            // hidden; otherwise OK and Cancel sit side by side with mirrored margins.
            if (button)
            {
                Yes.Margin = new Thickness(150, 0, 150, 0);
                Yes.Content = ResourceConverter.LocalResourceConvert("ID_OK");
                No.Visibility = Visibility.Hidden;
            }
            else
            {
                Yes.Margin = new Thickness(70, 0, 230, 0);
                Yes.Content = ResourceConverter.LocalResourceConvert("ID_OK");
                No.Margin = new Thickness(230, 0, 70, 0);
                No.Content = ResourceConverter.LocalResourceConvert("ID_CANCEL");
            }
		}

        void Click_YES(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // true; the No handler returns false the same way.
            this.DialogResult = true;
        }

        void Click_NO(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
	}
}
