/*
 * Converts numeric text between the invariant culture and the culture the current thread had when
 * the class was first used, and picks a matching argument separator. The static constructor
 * captures that culture once. Every conversion method returns its input unchanged when it is null
 * or empty, or when both decimal separators are equal. The Convert methods parse the number and
 * reformat it, returning an empty string on parse failure. The Repacle methods swap separators as
 * plain text.
 */
using System;
using System.Globalization;
using System.Threading;

namespace Control
{
    public class NumericUtil
    {
        public static readonly string InvariantNumberDecimalSeparator;
        public static readonly string InvariantArgumentSeparator;
        public static readonly string SemiColonArgumentSeparator;

        private static string _currentCultureNumberDecimalSeparator;
        public static string CurrentCultureNumberDecimalSeparator => _currentCultureNumberDecimalSeparator;
        private static string _currentCultureArgumentSeparator;
        public static string CurrentCultureArgumentSeparator => _currentCultureArgumentSeparator;
        /// <summary>
        /// Captured once in the static constructor and used as the format provider by both Convert
        /// methods.
        /// </summary>
        private static CultureInfo _currentCultureInfo;

        static NumericUtil()
        {
            InvariantNumberDecimalSeparator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            InvariantArgumentSeparator = ",";
            SemiColonArgumentSeparator = ";";

            // Read only at type initialization, so later changes to the thread's CurrentCulture
            // are not picked up by any member.
            _currentCultureInfo = Thread.CurrentThread.CurrentCulture;
            // The current-culture separators come from that culture; when its decimal separator
            // differs from the invariant one, arguments are separated by semicolons.
            _currentCultureNumberDecimalSeparator = _currentCultureInfo.NumberFormat.NumberDecimalSeparator;
            _currentCultureArgumentSeparator = _currentCultureNumberDecimalSeparator == InvariantNumberDecimalSeparator
                ? InvariantArgumentSeparator
                : SemiColonArgumentSeparator;
        }

        public static string NumberDecimalSeparator(bool isInvariantCulture)
        {
            return isInvariantCulture ? InvariantNumberDecimalSeparator : CurrentCultureNumberDecimalSeparator;
        }
        public static string ArgumentSeparator(bool isInvariantCulture)
        {
            return isInvariantCulture ? InvariantArgumentSeparator : CurrentCultureArgumentSeparator;
        }
        public static double DoubleParseInvariantCulture(string pInData)
        {
            // Unlike the Convert methods, this throws on text it cannot parse; NumberStyles.Number
            // allows sign and group separators but not exponents.
            return double.Parse(pInData, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static string ConvertInvariantToCurrentCultureNumericalString(string invariantNumericalString)
        {
            if(string.IsNullOrEmpty(invariantNumericalString) ||
                _currentCultureNumberDecimalSeparator == InvariantNumberDecimalSeparator)
            {
                return invariantNumericalString;
            }
 
            // NumberStyles.Any accepts group separators and exponents: "1,234.5" parses to 1234.5,
            // which a culture with a comma decimal separator formats as "1234,5".
            if(!double.TryParse(invariantNumericalString, NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
            {
                return string.Empty;
            }

            return value.ToString(_currentCultureInfo);
        }
        public static string ConvertCurrentCultureToInvariantNumericalString(string currentCultureNumericalString)
        {
            if (string.IsNullOrEmpty(currentCultureNumericalString) ||
                _currentCultureNumberDecimalSeparator == InvariantNumberDecimalSeparator)
            {
                return currentCultureNumericalString;
            }

            if (!double.TryParse(currentCultureNumericalString, NumberStyles.Any, _currentCultureInfo, out var value))
            {
                return string.Empty;
            }

            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string RepacleInvariantToCurrentCultureSeparator(string invariantString)
        {
            if (string.IsNullOrEmpty(invariantString) ||
                _currentCultureNumberDecimalSeparator == InvariantNumberDecimalSeparator)
            {
                return invariantString;
            }

            // The order matters: with ',' as the current decimal separator, "1.5,2.5" becomes
            // "1.5;2.5" and then "1,5;2,5"; swapping the steps would turn every comma into a
            // semicolon.
            return invariantString
                .Replace(InvariantArgumentSeparator, SemiColonArgumentSeparator)
                .Replace(InvariantNumberDecimalSeparator, _currentCultureNumberDecimalSeparator);
        }
        public static string RepacleCurrentCultureToInvariantSeparator(string currentCultureString)
        {
            if(string.IsNullOrEmpty(currentCultureString) ||
                _currentCultureNumberDecimalSeparator == InvariantNumberDecimalSeparator)
            {
                return currentCultureString;
            }

            // The reverse order of the steps above: "1,5;2,5" becomes "1.5;2.5" and then
            // "1.5,2.5"; replacing semicolons first would leave "1,5,2,5", whose commas would all
            // become dots.
            return currentCultureString
                .Replace(_currentCultureNumberDecimalSeparator, InvariantNumberDecimalSeparator)
                .Replace(SemiColonArgumentSeparator, InvariantArgumentSeparator);
        }


    }
}
