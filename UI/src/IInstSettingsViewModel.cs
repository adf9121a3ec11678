/*
 * The view model contract these factories receive: instrument info, change notification, applying
 * settings, a modified check, and export and import of settings data through files.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Control;

namespace UI
{
    public interface IInstSettingsViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        ConnectedInstInfo GetInstrumentInfo { get; }
        bool IsOutputFile { get; set; }

        void ApplySettings(ref List<string> errorMessageList);
        void SettingDataExport(string fileName);
        InstSettingsData SettingDataImport(string fileName, out Dictionary<string, string> notSupportedList);
        bool IsModified();
    }
}
