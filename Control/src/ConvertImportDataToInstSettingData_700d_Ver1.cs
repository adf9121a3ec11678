/*
 * Turns deserialized export data of file version "1" into a new CM700dInstSettingsData. Scalar
 * settings are copied directly. Each key-value list is count-checked by CM700dImportDataValidator
 * and then rebuilt into a dictionary. The validator's NotSupportedList is returned through the out
 * parameter.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    public class ConvertImportDataToInstSettingData_700d_Ver1 : IConvertImportDataToInstSettingData_700d
    {
        public ConvertImportDataToInstSettingData_700d_Ver1()
        {
            this.FileVersion = "1";
        }
        public string FileVersion { get; }

        public CM700dInstSettingsData ConvertImportDataToInstSettingData(CM700dInstSettingsExportData filedata, CM700dInstSettingsData instSettingsData, out Dictionary<string, string> outerNotSupportedList)
        {
            CM700dInstSettingsData instSettingData = new CM700dInstSettingsData();
            CM700dImportDataValidator importDataValidator = new CM700dImportDataValidator();

            try
            {
                instSettingData.Language = filedata.Language;
                instSettingData.DateFormat = filedata.DateFormat;
                instSettingData.LowPowerMin = filedata.LowPowerMin;
                // Any nonzero byte gives true, which mirrors the 1/0 written by SetExportData.
                instSettingData.IsTargetDataOptionOn = System.Convert.ToBoolean(filedata.IsTargetDataOptionOn);

                // The count is checked before the list is rebuilt. If either step throws, the
                // catch below replaces that exception.
                importDataValidator.ValidateConditionDataCount(filedata.CM700dConditionDataDictionary);
                instSettingData.CM700dConditionDataDictionary = ImportExportKeyValueList.ConvertListToDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>(filedata.CM700dConditionDataDictionary);

                importDataValidator.ValidateDefaultToleranceDataCount(filedata.DefaultToleranceDataDictionary);
                instSettingData.DefaultToleranceDataDictionary = ImportExportKeyValueList.ConvertListToDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>(filedata.DefaultToleranceDataDictionary);
            }
            catch
            {
                // The original exception is dropped, so callers see only this message key.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }


            // Reached only when every step succeeds, because a throw from the try leaves the
            // method before this assignment.
            outerNotSupportedList = importDataValidator.NotSupportedList;
            return instSettingData;
        }
    }
}
