/*
 * A Label subclass exposing two bindable flags, IsChanged and RemoveBlank, both dependency
 * properties that default to false and have a change callback; its default style is keyed to its
 * own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    public class CustomTextBlock : Label
    {
        public bool IsChanged
        {
            get { return (bool)GetValue(IsChangedProperty); }
            set { SetValue(IsChangedProperty, value); }
        }


        public bool RemoveBlank
        {
            get { return (bool)GetValue(RemoveBlankProperty); }
            set { SetValue(RemoveBlankProperty, value); }
        }

        /// <summary>
        /// Registered with this class as owner, so it is a separate property from the IsChanged of
        /// CustomCheckBox even though the name matches.
        /// </summary>
        public static readonly DependencyProperty IsChangedProperty =
            DependencyProperty.Register
            (
            "IsChanged", typeof(bool),
            typeof(CustomTextBlock),
            new PropertyMetadata(false,
                new PropertyChangedCallback(IsChangedValueChanged))
            );


        public static readonly DependencyProperty RemoveBlankProperty =
            DependencyProperty.Register
            (
            "RemoveBlank", typeof(bool),
            typeof(CustomTextBlock),
            new PropertyMetadata(false,
                new PropertyChangedCallback(RemoveBlankValueChanged))
            );
        
        static CustomTextBlock()
        {
            // Makes WPF take the default template from a style keyed on CustomTextBlock rather
            // than from the Label theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomTextBlock), new FrameworkPropertyMetadata(typeof(CustomTextBlock)));
        }

        private static void IsChangedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void RemoveBlankValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
