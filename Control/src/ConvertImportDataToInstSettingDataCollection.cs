/*
 * Holds an ordered list of import converters and reports the file version of the last one as the
 * latest. Items exposes the same list, so changes made through it affect both the indexer and
 * LatestFileVersion.
 */
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    public class ConvertImportDataToInstSettingDataCollection
    {
	    private readonly IList<IConvertImportDataToInstSettingData> _items;

		public ConvertImportDataToInstSettingDataCollection(IEnumerable<IConvertImportDataToInstSettingData> convertImportDataToInstSettingDataCollection)
	    {
		    // Copies the sequence into a new list, so later changes to the source enumerable do
		    // not reach this collection.
		    _items = new  List<IConvertImportDataToInstSettingData>(convertImportDataToInstSettingDataCollection);
	    }

	    public IList<IConvertImportDataToInstSettingData> Items => _items;

	    public IConvertImportDataToInstSettingData this[int i] => _items[i];

	    /// <summary>
	    /// Relies on construction order, not on sorting by version. On an empty collection, Last()
	    /// throws InvalidOperationException.
	    /// </summary>
	    public string LatestFileVersion => _items.Last().FileVersion;
    }
}
