using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Converts a CM-700d series settings file of one file version into CM700dInstSettingsData;
    /// chosen by CM700dImportDataConverter through FileVersion.
    /// </summary>
    public interface IConvertImportDataToInstSettingData_700d
    {
        string FileVersion { get; }

        CM700dInstSettingsData ConvertImportDataToInstSettingData(CM700dInstSettingsExportData filedata, CM700dInstSettingsData instSettingsData, out Dictionary<string, string> outerNotSupportedList);
    }
}
