/*
 * Mirrors CM700dInstSettingsData with one change flag per comparable property, named "IsModified"
 * plus that property's name. CM700dInstSettingsDataImport finds each flag by that exact name
 * through reflection. Renaming a property on either side without the other breaks the lookup. The
 * two nested flag dictionaries start empty.
 */
using System.Collections.Generic;

namespace Control
{
    public class CM700dInstSettingsDataModifies
    {
        #region Constructors

        public CM700dInstSettingsDataModifies()
        {
            IsModifiedCM700dConditionDataDictionary = new Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies>();
            IsModifiedDefaultToleranceDataDictionary = new Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies>();
        }

        #endregion

        #region Members

        public bool IsModifiedLanguage { get; set; }

        public bool IsModifiedDateFormat { get; set; }

        public bool IsModifiedLowPowerMin { get; set; }

        public bool IsModifiedIsTargetDataOptionOn { get; set; }

        /// <summary>
        /// Holds one CM700dConditionDataModifies per condition key; the difference routine looks up
        /// every key of the primary conditions here.
        /// </summary>
        public IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies> IsModifiedCM700dConditionDataDictionary { get; set; }

        public IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies> IsModifiedDefaultToleranceDataDictionary { get; set; }
        #endregion
    }
}
