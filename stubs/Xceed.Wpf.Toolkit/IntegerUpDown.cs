// Stand-in for Xceed.Wpf.Toolkit.IntegerUpDown.
using System.Globalization;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>Up-down control for integer values; steps by one unless Increment says otherwise.</summary>
    public class IntegerUpDown : UpDownBase<int>
    {
        public IntegerUpDown()
        {
            Increment = 1;
        }

        protected override int Add(int value, int increment)
        {
            return value + increment;
        }

        protected override int Subtract(int value, int increment)
        {
            return value - increment;
        }

        protected override bool TryParse(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        }
    }
}
