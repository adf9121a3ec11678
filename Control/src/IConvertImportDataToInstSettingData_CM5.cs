using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Converts a CM-5/CR-5 settings file of one file version into CM5InstSettingsData; chosen by
    /// CM5ImportDataConverter through FileVersion.
    /// </summary>
    public interface IConvertImportDataToInstSettingData_CM5
    {
        int FileVersion { get; }

        CM5InstSettingsData ConvertImportDataToInstSettingData(CM5InstSettingsExportData fileData, CM5InstSettingsData instSettingsData, CM5IDResourceConverterAdapter iDResourceConverter, string connectedFirmwareVersion, out Dictionary<string, string> outerNotSupportedList);
    }
}
