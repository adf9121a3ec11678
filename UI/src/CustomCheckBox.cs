/*
 * A CheckBox subclass carrying a bindable IsChanged dependency property, false by default, whose
 * default style key is its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    public class CustomCheckBox : CheckBox
    {
        public bool IsChanged
        {
            get { return (bool)GetValue(IsChangedProperty); }
            set { SetValue(IsChangedProperty, value); }
        }

        public static readonly DependencyProperty IsChangedProperty =
            DependencyProperty.Register
            (
            "IsChanged", typeof(bool),
            typeof(CustomCheckBox),
            new PropertyMetadata(false,
                new PropertyChangedCallback(IsChangedValueChanged))
            );

        static CustomCheckBox()
        {
            // Runs once for the type and makes WPF look up a style keyed on CustomCheckBox instead
            // of using the base CheckBox theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomCheckBox), new FrameworkPropertyMetadata(typeof(CustomCheckBox)));
        }

        private static void IsChangedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
