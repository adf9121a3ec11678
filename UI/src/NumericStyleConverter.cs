using System;
using System.Globalization;

namespace UI
{
    /// <summary>
    /// Formats a number for display and CSV output with the number of decimals given as the
    /// parameter ("2" gives 1.50), using the culture's decimal mark.
    /// </summary>
    public class NumericStyleConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int decimals = 0;
            if (parameter != null)
            {
                decimals = int.Parse(parameter.ToString(), CultureInfo.InvariantCulture);
            }
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("F" + decimals, culture);
        }
    }
}
