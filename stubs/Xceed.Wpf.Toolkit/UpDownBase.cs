// Stand-in for the Xceed.Wpf.Toolkit up-down controls' common base: a text box with up and down buttons.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Numeric up-down: shows Value with FormatString, parses typed text on focus loss or Enter,
    /// and on a button raises Spinned, then steps Value by Increment within Minimum..Maximum.
    /// </summary>
    public abstract class UpDownBase<T> : ContentControl where T : struct, IComparable<T>, IFormattable
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDisplayChanged, CoerceValue));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            "FormatString", typeof(string), typeof(UpDownBase<T>), new PropertyMetadata(string.Empty, OnDisplayChanged));
        public static readonly RoutedEvent SpinnedEvent = EventManager.RegisterRoutedEvent(
            "Spinned", RoutingStrategy.Bubble, typeof(EventHandler<SpinEventArgs>), typeof(UpDownBase<T>));

        private readonly TextBox _textBox = new TextBox();

        protected UpDownBase()
        {
            var up = new RepeatButton { Content = "\u25B2", Padding = new Thickness(0), FontSize = 6 };
            var down = new RepeatButton { Content = "\u25BC", Padding = new Thickness(0), FontSize = 6 };
            up.Click += (s, e) => Spin(SpinDirection.Increase);
            down.Click += (s, e) => Spin(SpinDirection.Decrease);
            var buttons = new UniformGrid { Rows = 2, Columns = 1, Width = 16 };
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            DockPanel.SetDock(buttons, Dock.Right);
            var panel = new DockPanel();
            panel.Children.Add(buttons);
            panel.Children.Add(_textBox);
            Content = panel;
            _textBox.LostFocus += (s, e) => CommitText();
            // Only Enter commits the text here. The Up and Down keys and the mouse wheel do not
            // spin, unlike Xceed's up-down controls.
            _textBox.KeyDown += (s, e) => { if (e.Key == Key.Enter) CommitText(); };
            UpdateText();
        }

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T? Minimum
        {
            get { return (T?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public T? Maximum
        {
            get { return (T?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public T? Increment
        {
            get { return (T?)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public event EventHandler<SpinEventArgs> Spinned
        {
            add { AddHandler(SpinnedEvent, value); }
            remove { RemoveHandler(SpinnedEvent, value); }
        }

        protected abstract T Add(T value, T increment);
        protected abstract T Subtract(T value, T increment);
        protected abstract bool TryParse(string text, out T value);

        private void Spin(SpinDirection direction)
        {
            CommitText();
            RaiseEvent(new SpinEventArgs(SpinnedEvent, direction));
            // A spin with a null Value has no effect here, whereas Xceed's numeric up-downs set
            // Value to DefaultValue or zero.
            if (Value == null || Increment == null)
            {
                return;
            }
            Value = direction == SpinDirection.Increase ? Add(Value.Value, Increment.Value) : Subtract(Value.Value, Increment.Value);
        }

        private void CommitText()
        {
            if (string.IsNullOrWhiteSpace(_textBox.Text))
            {
                Value = null;
            }
            else if (TryParse(_textBox.Text, out T parsed))
            {
                Value = parsed;
            }
            UpdateText();
        }

        private void UpdateText()
        {
            _textBox.Text = Value == null ? string.Empty : Value.Value.ToString(FormatString, CultureInfo.CurrentCulture);
        }

        private static void OnDisplayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UpDownBase<T>)d).UpdateText();
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var control = (UpDownBase<T>)d;
            if (baseValue == null)
            {
                return null;
            }
            T value = (T)baseValue;
            if (control.Minimum != null && value.CompareTo(control.Minimum.Value) < 0)
            {
                return control.Minimum.Value;
            }
            if (control.Maximum != null && value.CompareTo(control.Maximum.Value) > 0)
            {
                return control.Maximum.Value;
            }
            return value;
        }
    }
}
