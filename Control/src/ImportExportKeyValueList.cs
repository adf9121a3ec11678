/*
 * Converts between a dictionary and a list of settable Key/Value objects, in both directions. A
 * dictionary can be stored as a plain list and then rebuilt, with duplicate keys rejected on the
 * way back.
 */
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    public class ImportExportKeyValueList
    {
        /// <summary>
        /// A parameterless constructor and public setters let instances be created empty and filled
        /// property by property.
        /// </summary>
        public class KeyValue<TKey, TValue>
        {
            public KeyValue()
            { }

            public KeyValue(KeyValuePair<TKey, TValue> pair)
            {
                this.Key = pair.Key;
                this.Value = pair.Value;
            }

            public TKey Key { get; set; }
            public TValue Value { get; set; }
        }

        public static List<KeyValue<TKey, TValue>> ConvertDictionaryToList<TKey, TValue>(IDictionary<TKey, TValue> dic)
        {
            // The list follows the dictionary's enumeration order, one entry per pair.
            return dic.Select(pair => new KeyValue<TKey, TValue>(pair)).ToList();
        }

        public static Dictionary<TKey, TValue> ConvertListToDictionary<TKey, TValue>(List<KeyValue<TKey, TValue>> lst)
        {
            var ret = new Dictionary<TKey, TValue>();

            foreach (var o in lst)
            {
                // A repeated key throws instead of overwriting. Example: the list [(a,1),(a,2)]
                // fails on its second entry, and no partial dictionary is returned.
                if (ret.ContainsKey(o.Key))
                {
                    throw new System.ArgumentException("ImportExportKeyValueList key duplicate error");
                }

                ret.Add(o.Key, o.Value);
            }

            return ret;
        }
    }
}
