// Stand-in for the vendor framework's text check (DradeVio.Hathor.Libs.Sensor.TextValidator).
using System.Text.RegularExpressions;

namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>Accepts text of at most MaxLength characters, each matching the character class UsableCharactorsPattern.</summary>
    public class TextValidator
    {
        public int MaxLength { get; set; }

        /// <summary>The content of a regular-expression character class, e.g. "0-9A-Z".</summary>
        public string UsableCharactorsPattern { get; set; }

        public bool IsValid(string text)
        {
            if (text == null || text.Length > MaxLength)
            {
                return false;
            }
            return string.IsNullOrEmpty(UsableCharactorsPattern) || Regex.IsMatch(text, "^[" + UsableCharactorsPattern + "]*$");
        }
    }
}
