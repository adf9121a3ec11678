/*
 * An error window that shows a message and a title, each passed through
 * ResourceConverter.LocalResourceConvert before display; its OK button closes it.
 */
using System.Windows;

namespace UI
{
    /// <summary>
    /// コンフィグレーションモード用エラーウィンドウ
    /// </summary>
    public partial class ErrorWindowView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="title">タイトル</param>
        public ErrorWindowView(string message, string title)
        {
            InitializeComponent();
            // message is the named XAML text element, which exists only after InitializeComponent
            // has run.
            this.message.Text = ResourceConverter.LocalResourceConvert(message);
#pragma warning disable CA1416 // Validate platform compatibility
            Title = ResourceConverter.LocalResourceConvert(title);
#pragma warning restore CA1416 // Validate platform compatibility
        }

        private void Btn_OKClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
