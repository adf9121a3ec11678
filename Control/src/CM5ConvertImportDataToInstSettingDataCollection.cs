/*
 * Wraps an ordered list of IConvertImportDataToInstSettingData_CM5 objects and builds that list
 * from an instrument name. The factory turns a name into a collection holding a single object. The
 * collection copies the sequence it is given, gives access by index, and reports the FileVersion
 * of its last element as the latest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    public class CM5ConvertImportDataToInstSettingDataCollection
    {
        private readonly IList<IConvertImportDataToInstSettingData_CM5> _items;

        public CM5ConvertImportDataToInstSettingDataCollection(IEnumerable<IConvertImportDataToInstSettingData_CM5> convertImportDataToInstSettingDataCollection)
        {
            // Copies the sequence into a new list that keeps its order, so later changes to the
            // caller's sequence are not seen here.
            _items = new List<IConvertImportDataToInstSettingData_CM5>(convertImportDataToInstSettingDataCollection);
        }

        /// <summary>
        /// Returns the internal list itself, so items added or removed through it change what the
        /// indexer and LatestFileVersion see.
        /// </summary>
        public IList<IConvertImportDataToInstSettingData_CM5> Items
        {
            get { return _items; }
        }

        public IConvertImportDataToInstSettingData_CM5 this[int i]
        {
            get { return _items[i]; }
        }

        public int LatestFileVersion
        {
            // Reads the last element, so the newest version has to be added last; on an empty list
            // Last() throws InvalidOperationException.
            get { return _items.Last().FileVersion; }
        }
    }

    public class CM5ConvertImportDataToInstSettingDataCollectionFactory
    {
        public static CM5ConvertImportDataToInstSettingDataCollection Create(string instrumentName)
        {
            // Matching is exact and case-sensitive: "cm-5" or a null name falls to the default
            // branch and throws.
            switch (instrumentName)
            {
                case "CM-5":
                    return new CM5ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData_CM5>(){ new ConvertImportDataToInstSettingData_CM5_Ver1()});
                case "CR-5":
                    return new CM5ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData_CM5>(){ new ConvertImportDataToInstSettingData_CR5_Ver1()});
                default:
                    throw new NotSupportedException("Unsupported instrument." + "InstrumentName:" + instrumentName);
            }
        }
    }
}
