/*
 * Converts an imported settings export by finding the converter whose FileVersion string equals
 * the file's and delegating to it. When no converter matches, the version number decides the
 * error. A version newer than the collection's latest gives ID_ERROR_READSETTINGFILE_NOTSUPPORTED;
 * any other unmatched version gives ID_ERROR_READSETTINGFILE.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    public class ImportDataConverter
    {
        private readonly ConvertImportDataToInstSettingDataCollection _convertImportDataToInstSettingDataCollection;

        public ImportDataConverter(ConvertImportDataToInstSettingDataCollection convertImportDataToInstSettingDataCollection)
        {
            _convertImportDataToInstSettingDataCollection = convertImportDataToInstSettingDataCollection;
        }

        public InstSettingsData SetInstSettingsData(IInstSettingsExportData filedata, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList,
            InstSettingsData currnetInstSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            try
            {
                outerNotSupportedList = new Dictionary<string, string>();

                // The scan stops at the first item whose version string is equal to the file's, so
                // if two items share a version, the earlier one is used.
                foreach (var item in _convertImportDataToInstSettingDataCollection.Items)
                {
                    if (item.FileVersion == filedata.FileVersion)
                    {
                        return item.ConvertImportDataToInstSettingData(filedata, capabilityofSettingItemList, capabilityofFunctionList, currnetInstSettingsData, hasUVCCoefficient, iDResourceConverter, out outerNotSupportedList);
                    }
                }

                // For example, with LatestFileVersion "4", an unmatched file version "5" gives the
                // not-supported error and "0" gives the generic one. A non-integer such as
                // "1.00.0005" makes int.Parse throw FormatException, which the catch turns into
                // the generic error.
                if (int.Parse(filedata.FileVersion) > int.Parse(_convertImportDataToInstSettingDataCollection.LatestFileVersion))
                {
                    throw new Exception("ID_ERROR_READSETTINGFILE_NOTSUPPORTED");
                }
                else
                {
                    throw new Exception("ID_ERROR_READSETTINGFILE");
                }
            }
            catch (Exception ex) when (ex.Message != "ID_ERROR_READSETTINGFILE_NOTSUPPORTED")
            {
                // Every exception except the not-supported one leaves as ID_ERROR_READSETTINGFILE
                // with its original detail dropped. That includes the converters' own errors and
                // the NullReferenceException from a null filedata.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
        }
    }
}
