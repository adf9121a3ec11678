using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Password box whose Password can be bound (PasswordBox.Password is not a dependency
    /// property), with an IsChanged flag that a user's edit sets.
    /// </summary>
    public class CustomPasswordBox : UserControl
    {
        private readonly PasswordBox passwordBox = new PasswordBox();

        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register
            (
            "Password", typeof(string),
            typeof(CustomPasswordBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(PasswordValueChanged))
            );

        public static readonly DependencyProperty IsChangedProperty =
            DependencyProperty.Register("IsChanged", typeof(bool), typeof(CustomPasswordBox), new PropertyMetadata(false));

        public CustomPasswordBox()
        {
            this.Content = this.passwordBox;
            this.passwordBox.PasswordChanged += (sender, e) =>
            {
                // A bound value already equals Password here; only typing changes it.
                if (this.Password != this.passwordBox.Password)
                {
                    this.Password = this.passwordBox.Password;
                    this.IsChanged = true;
                }
            };
        }

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        public bool IsChanged
        {
            get { return (bool)GetValue(IsChangedProperty); }
            set { SetValue(IsChangedProperty, value); }
        }

        /// <summary>
        /// Copies a bound value into the inner box; skipped when the box itself was the source.
        /// </summary>
        private static void PasswordValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = ((CustomPasswordBox)d).passwordBox;
            string value = (string)e.NewValue ?? string.Empty;
            if (box.Password != value)
            {
                box.Password = value;
            }
        }
    }
}
