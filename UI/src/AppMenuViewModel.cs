using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UI
{
    /// <summary>
    /// Backs the display language window: the languages are those whose resource file
    /// (Resource/&lt;culture&gt;.Resource.xaml) ships beside the program, and CultureCode is the one
    /// chosen, starting from the saved setting.
    /// </summary>
    public class AppMenuViewModel
    {
        public class LanguageItem
        {
            public string CultureCode { get; set; }
            public string DisplayText { get; set; }
        }

        public List<LanguageItem> LanguageList { get; private set; }

        public string CultureCode { get; set; }

        public AppMenuViewModel(AppSettings appSettings)
        {
            CultureCode = appSettings.GetLanguageSetting();
            LanguageList = new List<LanguageItem>();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource");
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.Resource.xaml").OrderBy(x => x))
                {
                    string code = Path.GetFileName(file).Replace(".Resource.xaml", "");
                    LanguageList.Add(new LanguageItem { CultureCode = code, DisplayText = new CultureInfo(code).NativeName });
                }
            }
        }
    }
}
