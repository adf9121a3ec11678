using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Checks a read CM-700d series settings file before it is converted.
    /// </summary>
    public class CM700dImportDataValidator
    {
        public CM700dImportDataValidator()
        {
            NotSupportedList = new Dictionary<string, string>();
        }

        /// <summary>
        /// Settings of the file that this application does not support.
        /// </summary>
        public Dictionary<string, string> NotSupportedList { get; private set; }

        /// <summary>
        /// The file must hold one condition per CM700dConditionDataKeyEnum member.
        /// </summary>
        public void ValidateConditionDataCount(List<ImportExportKeyValueList.KeyValue<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>> conditionDataList)
        {
            if (conditionDataList.Count != Enum.GetNames(typeof(CM700dInstSettingsData.CM700dConditionDataKeyEnum)).Length)
            {
                throw new ArgumentException("Condition Data Count error");
            }
        }

        /// <summary>
        /// The file must hold one default tolerance per default area.
        /// </summary>
        public void ValidateDefaultToleranceDataCount(List<ImportExportKeyValueList.KeyValue<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>> defaultToleranceDataList)
        {
            if (defaultToleranceDataList.Count != CM700dInstSettingsData.ToleranceDataMax)
            {
                throw new ArgumentException("Default Tolerance Data Count error");
            }
        }
    }
}
