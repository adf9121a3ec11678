using System.Collections.Generic;
using Dradevio;

namespace Control
{
    /// <summary>
    /// One model's settings file record (InstSettingsExportData_*): written as XML by
    /// InstSettingsDataExport and read back by InstSettingsDataImport.
    /// </summary>
    public interface IInstSettingsExportData
    {
        string FileVersion { get; set; }

        string InstrumentName { get; set; }

        void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData);
    }
}
