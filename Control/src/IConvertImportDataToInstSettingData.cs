using System.Collections.Generic;
using Dradevio;

namespace Control
{
    /// <summary>
    /// Converts a settings file of one file version into InstSettingsData; chosen by
    /// ImportDataConverter through FileVersion.
    /// </summary>
    public interface IConvertImportDataToInstSettingData
    {
        string FileVersion { get; }

        InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList);
    }
}
