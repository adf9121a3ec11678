using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Hands a read CM-700d series settings file to the converter of its file version.
    /// </summary>
    public class CM700dImportDataConverter
    {
        private readonly IList<IConvertImportDataToInstSettingData_700d> _converters;

        public CM700dImportDataConverter(IList<IConvertImportDataToInstSettingData_700d> converters)
        {
            _converters = converters;
        }

        /// <summary>
        /// A file of a version no converter reads gives ID_ERROR_READSETTINGFILE.
        /// </summary>
        public CM700dInstSettingsData SetInstSettingsData(CM700dInstSettingsExportData filedata, CM700dInstSettingsData instSettingsData, out Dictionary<string, string> outerNotSupportedList)
        {
            foreach (var converter in _converters)
            {
                if (converter.FileVersion == filedata.FileVersion)
                {
                    return converter.ConvertImportDataToInstSettingData(filedata, instSettingsData, out outerNotSupportedList);
                }
            }

            throw new Exception("ID_ERROR_READSETTINGFILE");
        }
    }
}
