using System;
using System.Windows;
using System.Windows.Data;

namespace UI.Converter
{
    /// <summary>
    /// Converts bool states to visibility states. Example use case be row detail on data grid is invisible for row details of multiple rows selected state.
    /// </summary>
    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a real false becomes Visible. True, null and non-bool values all give Hidden,
            // which still reserves layout space, unlike Collapsed.
            return value is bool && !(bool)value ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way binding only.
            throw new NotImplementedException();
        }
    }
}
