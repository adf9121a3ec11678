using System.Collections.Generic;

namespace UI
{
    /// <summary>
    /// Struct used to put data into combo box
    /// </summary>
    public struct ComboBoxItem
    {
        /// <summary>
        /// Constructor of the struct, display text is taken from the local resources
        /// </summary>
        /// <param name="code">Code to bind with selected data on Combo box</param>
        public ComboBoxItem(string code)
        {
            // Display text is resolved once here, so changing ItemCode later leaves DisplayText
            // unchanged. Because this is a struct, default(ComboBoxItem) has null ItemCode and
            // DisplayText, and items are copied by value.
            ItemCode = code;
            DisplayText = ResourceConverter.LocalResourceConvert(code);
        }

        /// <summary>
        /// Constructor of the struct with a given display text
        /// </summary>
        /// <param name="code">Code to bind with selected data on Combo box</param>
        /// <param name="displayText">Text shown on Combo box</param>
        public ComboBoxItem(string code, string displayText)
        {
            ItemCode = code;
            DisplayText = displayText;
        }

        /// <summary>
        /// Index of a code in a table; 0 when the code is null or not there.
        /// </summary>
        public static int IndexFor(string code, IList<ComboBoxItem> from)
        {
            if (code == null) return 0;
            for (int i = 0; i < from.Count; i++)
            {
                if (from[i].ItemCode == code)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Property for item collection
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// Property for displaying text
        /// </summary>
        public string DisplayText { get; set; }
    }
}
