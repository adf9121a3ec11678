using System.Windows;

namespace UI
{
    /// <summary>
    /// Turns a string resource ID into the text of the current display language.
    /// </summary>
    public static class ResourceConverter
    {
        /// <summary>
        /// Looks the ID up in the application's resources (the language dictionary merged by
        /// MainWindow.SetLanguage). Text that is not an ID, or an ID with no entry, comes back
        /// unchanged.
        /// </summary>
        public static string LocalResourceConvert(string id)
        {
            if (string.IsNullOrEmpty(id) || Application.Current == null)
            {
                return id;
            }
            return Application.Current.TryFindResource(id) as string ?? id;
        }
    }
}
