// Stand-in for Xceed.Wpf.Toolkit.DecimalUpDown.
using System.Globalization;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>Up-down control for decimal values.</summary>
    public class DecimalUpDown : UpDownBase<decimal>
    {
        /// <summary>
        /// No default Increment is set here, so spinning does nothing until one is given; Xceed's
        /// DecimalUpDown steps by 1.
        /// </summary>
        protected override decimal Add(decimal value, decimal increment)
        {
            return value + increment;
        }

        protected override decimal Subtract(decimal value, decimal increment)
        {
            return value - increment;
        }

        protected override bool TryParse(string text, out decimal value)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
        }
    }
}
