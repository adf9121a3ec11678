/*
 * Reads a settings file back into a CM700dInstSettingsData and builds a per-property change-flag
 * comparison of two settings objects. Import first checks the file extension against the
 * instrument name. It then loads the file into an XmlDocument that resolves no external resources
 * and deserializes it with the serializer from CM700dInstSettingsDataExport. Finally it hands the
 * result to the injected converter to merge into the existing settings. The comparison walks
 * public properties by reflection and pairs each property X with a flag IsModifiedX on the
 * matching Modifies class. A flag becomes true when primary and secondary differ, and otherwise
 * inherits secondary's flag, so earlier changes stay marked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    public class CM700dInstSettingsDataImport
    {
        #region Constants

        /// <summary>
        /// Skipped outright, so they are neither compared nor copied. The returned object keeps the
        /// constructor defaults for them. Neither has an IsModified flag on
        /// CM700dInstSettingsDataModifies.
        /// </summary>
        private static readonly string[] _ignorePropertyNames = new string[]
        {
            "DateAndTime",
            "IsApplyPCDate"
        };

        /// <summary>
        /// Excluded from the per-property loop; ExtractInstDefaultToleranceDictionaryDifference
        /// instead copies IsNoData from the secondary entry after the loop.
        /// </summary>
        private static readonly string[] _ignoreDefaultTolerancePropertyNames = new string[]
        {
            "IsNoData"
        };

        #endregion

        #region Fields

        /// <summary>
        /// Does the final merge of the deserialized export data into existing settings and reports
        /// the items it could not apply.
        /// </summary>
        private readonly CM700dImportDataConverter _importDataConverter;

        #endregion

        #region Constructors

        public CM700dInstSettingsDataImport(CM700dImportDataConverter importDataConverter)
        {
            _importDataConverter = importDataConverter;
        }

        #endregion

        #region Public

        /// <summary>
        /// Order matters: the extension is checked before the file is opened, so a wrong extension
        /// never touches the disk. The try block wraps only opening and deserializing. Any failure
        /// there becomes a message-ID exception, while errors from the converter propagate
        /// unchanged. The not-supported list is assigned first so the out parameter has a value,
        /// and the converter then replaces it.
        /// </summary>
        public CM700dInstSettingsData GetImportSettingFileData(string filename, string pInstName, CM700dInstSettingsData instSettingsData, out Dictionary<string, string> outerNotSupportedList)
        {
            outerNotSupportedList = new Dictionary<string, string>();

            CM700dInstSettingsExportData instSettingsExportData = null;

            // Compares case-insensitively on the file side only. For example, "set.CM700D" becomes
            // ".cm700d", which matches when pInstName is CM700d. For an unknown instrument the
            // expected extension is empty, so only a file without an extension passes.
            // CreateXmlSerializer then throws, and that surfaces as ID_ERROR_READSETTINGFILE.
            if (!IsFileExtensionMatched(filename, pInstName))
            {
                throw new Exception("ID_ERROR_SELECT_FILE_EXTENSION");
            }

            try
            {
                using (FileStream myFileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    instSettingsExportData = Deserialize(pInstName, CM700dInstSettingsDataExport.CreateXmlSerializer(pInstName), myFileStream);

                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception("ID_ERROR_READ_NOTHING_FILE");
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            return _importDataConverter.SetInstSettingsData(instSettingsExportData, instSettingsData, out outerNotSupportedList);
        }

        /// <summary>
        /// Loads the whole stream into a DOM first. XmlResolver = null stops the loader from
        /// fetching external DTDs or entities, and PreserveWhitespace keeps whitespace nodes as
        /// written. The serializer then reads from the document element through an XmlNodeReader.
        /// If the instrument is not in the 700d series, an assertion is raised, and if that
        /// returns, the result is null.
        /// </summary>
        private static CM700dInstSettingsExportData Deserialize(string instName, XmlSerializer mySerializer, FileStream myFileStream)
        {
            CM700dInstSettingsExportData instSettingsExportData = null;

            XmlDocument xmldoc = new XmlDocument()
            {
                PreserveWhitespace = true,
                XmlResolver = null
            };
            // Read the xml from the stream.
            xmldoc.Load(myFileStream);

            // Deserialize the xml.Xmlns
            XmlNodeReader myXmlReader = new XmlNodeReader(xmldoc.DocumentElement);

            if (CM700dInstrumentHandler.Is700dSeries(instName))
            {
                // The serializer was built for CM700dInstSettingsExportData, so the cast holds
                // whenever Deserialize succeeds; a root element of the wrong shape makes
                // Deserialize throw InvalidOperationException instead.
                instSettingsExportData = (CM700dInstSettingsExportData)mySerializer.Deserialize(myXmlReader);
            }
            else
            {
                HathorAssert.Assert2(false, "Unexpected pInstName [" + instName + "]");
            }

            return instSettingsExportData;
        }

        private bool IsFileExtensionMatched(string pFileName, string pInstName)
        {
            if (Path.GetExtension(pFileName).ToLower() != GetExtensionForEachInst(pInstName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares against the InstrumentHandlerFactory name constants exactly, so any other name,
        /// including a different letter case, yields an empty string.
        /// </summary>
        private string GetExtensionForEachInst(string instName)
        {
            string EXT = string.Empty;

            if (InstrumentHandlerFactory.CM700d == instName)
            {
                EXT = ".cm700d";
            }
            else if (InstrumentHandlerFactory.CM700du == instName)
            {
                EXT = ".cm700du";
            }
            else if (InstrumentHandlerFactory.CM600d == instName)
            {
                EXT = ".cm600d";
            }

            return EXT;
        }

        #endregion

        #region ExtractInstSettingsDataDifference
        /// <summary>
        /// Builds a new object holding primary's values, with its Modifies flags set from
        /// comparison with secondary. Modifies is excluded because it has no setter and no
        /// IsModified counterpart. Each remaining property looks up its flag by the name
        /// "IsModified" + property name. The two dictionary types recurse and receive a flag
        /// dictionary instead of a bool. Any other non-primitive type, such as an enum or
        /// DateTimeOffset that is not in the ignore list, reaches the assertion.
        /// </summary>
        public CM700dInstSettingsData ExtractInstSettingsDataDifference(CM700dInstSettingsData primary, CM700dInstSettingsData secondary)
        {
            CM700dInstSettingsData dataDifference = new CM700dInstSettingsData();
            var type = typeof(CM700dInstSettingsDataModifies);

            foreach (var pInfo in typeof(CM700dInstSettingsData).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.Name != "Modifies"))
            {
                var p_value = pInfo.GetValue(primary);
                var s_value = pInfo.GetValue(secondary);
                var p_type = pInfo.PropertyType;
                var io_modify = type.GetProperty("IsModified" + pInfo.Name, BindingFlags.Instance | BindingFlags.Public);

                if (!_ignorePropertyNames.Contains(pInfo.Name))
                {
                    // Matches the declared property type exactly, which is the IDictionary
                    // interface type, so a property declared as a concrete Dictionary would fall
                    // through to the assertion instead.
                    if (p_type == typeof(IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>))
                    {
                        IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData> ancdc;

                        io_modify.SetValue(dataDifference.Modifies, ExtractInstConditionDictionaryDifference(p_value as IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>, s_value as IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>, io_modify.GetValue(secondary.Modifies) as IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies>, out ancdc));

                        pInfo.SetValue(dataDifference, ancdc);
                    }
                    else if (p_type == typeof(IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>))
                    {
                        IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData> adtdc;

                        io_modify.SetValue(dataDifference.Modifies, ExtractInstDefaultToleranceDictionaryDifference(p_value as IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>, s_value as IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>, io_modify.GetValue(secondary.Modifies) as IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies>, out adtdc));

                        pInfo.SetValue(dataDifference, adtdc);
                    }
                    else if (IsPrimitiveObject(p_type))
                    {
                        // For example, LowPowerMin 10 in primary and 5 in secondary sets
                        // IsModifiedLowPowerMin to true. If both were 10, the flag would be copied
                        // from secondary.Modifies and could still be true from an earlier change.
                        if (!IsSame(p_value, s_value))
                        {
                            io_modify.SetValue(dataDifference.Modifies, true);
                        }
                        else
                        {
                            io_modify.SetValue(dataDifference.Modifies, io_modify.GetValue(secondary.Modifies));
                        }
                        pInfo.SetValue(dataDifference, p_value);
                    }
                    else
                    {
                        HathorAssert.Assert2(false, string.Format("Unchecked Type {0}", p_type.Name));
                    }
                }
            }

            return dataDifference;
        }

        /// <summary>
        /// int, bool and double are primitive and string is added explicitly. Decimal, enums and
        /// DateTimeOffset are not primitive, so properties of those types go down the assertion
        /// branch.
        /// </summary>
        private bool IsPrimitiveObject(Type type)
        {
            if (type.IsPrimitive == true) return true;
            if (type == typeof(string)) return true;

            return false;
        }

        /// <summary>
        /// Two nulls count as equal and a single null counts as different. Otherwise the values are
        /// compared through IComparable on the boxed values, which come from the same property and
        /// so share a type. double.CompareTo treats NaN as equal to NaN, so two NaN values count as
        /// unchanged. A value that is not comparable raises an assertion and is then treated as
        /// unchanged.
        /// </summary>
        private bool IsSame(object value1, object value2)
        {
            if (value1 == null && value2 == null) return true;  // 比較対象が無いことは同じ。
            if (value1 == null || value2 == null) return false;
            if (value1 is IComparable)
            {
                return ((IComparable)value1).CompareTo(value2) == 0;
            }

            HathorAssert.Assert2(false, "[" + value1.ToString() + "]/[" + value2.ToString() + "]");

            return true;
        }

        /// <summary>
        /// Walks only primary's keys, so keys present only in the secondary dictionary are dropped
        /// from both results. Each key must also exist in the secondary dictionary and in its flag
        /// dictionary, otherwise an assertion is raised. The merged condition data goes out through
        /// conditionDictionary, and the per-key flag objects are returned.
        /// </summary>
        private IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies> ExtractInstConditionDictionaryDifference(IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData> dictionary1, IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData> dictionary2, IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies> modifies, out IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData> conditionDictionary)
        {
            if (dictionary1 == null || dictionary2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "ConditionData Check Modified Error");
            }

            Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies> resultModifiesList = new Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionDataModifies>();

            conditionDictionary = new Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, CM700dConditionData>();

            foreach (var pcCondKeyValuePair in dictionary1)
            {
                CM700dConditionData comparedCondData = new CM700dConditionData();
                CM700dConditionDataModifies comparedModifies = new CM700dConditionDataModifies();

                // TryGetValue overwrites the freshly created defaults, with null on a miss.
                // Because of the short-circuit, a miss in dictionary2 skips the flag lookup, so
                // comparedModifies keeps its new instance.
                if (!dictionary2.TryGetValue(pcCondKeyValuePair.Key, out comparedCondData) || !modifies.TryGetValue(pcCondKeyValuePair.Key, out comparedModifies))
                {
                    HathorAssert.Assert2(false, "ConditionData Key Error");
                }

                conditionDictionary.Add(pcCondKeyValuePair.Key, ExtractInstConditionDataDifference(pcCondKeyValuePair.Value, comparedCondData, comparedModifies, out CM700dConditionDataModifies condDataModifies));

                resultModifiesList.Add(pcCondKeyValuePair.Key, condDataModifies);
            }

            return resultModifiesList;
        }

        /// <summary>
        /// Every CM700dConditionData property is a string, int, double or bool, so each one takes
        /// the primitive branch. For example, MeasWaitTime 0.5 against 1.0 sets
        /// IsModifiedMeasWaitTime to true and copies 0.5 into the result.
        /// </summary>
        private CM700dConditionData ExtractInstConditionDataDifference(CM700dConditionData primary, CM700dConditionData secondary, CM700dConditionDataModifies secondaryModifies, out CM700dConditionDataModifies conditionDataModifies)
        {
            CM700dConditionData dataDifference = new CM700dConditionData();
            var type = typeof(CM700dConditionDataModifies);
            conditionDataModifies = new CM700dConditionDataModifies();

            foreach (var pInfo in typeof(CM700dConditionData).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var p_value = pInfo.GetValue(primary);
                var s_value = pInfo.GetValue(secondary);
                var p_type = pInfo.PropertyType;
                var io_modify = type.GetProperty("IsModified" + pInfo.Name, BindingFlags.Instance | BindingFlags.Public);

                if (IsPrimitiveObject(p_type))
                {
                    if (!IsSame(p_value, s_value))
                    {
                        io_modify.SetValue(conditionDataModifies, true);
                    }
                    else
                    {
                        io_modify.SetValue(conditionDataModifies, io_modify.GetValue(secondaryModifies));
                    }

                    pInfo.SetValue(dataDifference, p_value);
                }
                else
                {
                    HathorAssert.Assert2(false, string.Format("Unchecked Type {0}", p_type.Name));
                }
            }

            return dataDifference;
        }

        /// <summary>
        /// Has the same shape as the condition-dictionary method: it walks primary's keys, requires
        /// each key in both other dictionaries, and returns per-key flags while the merged data
        /// goes out through defaultToleranceDicionary.
        /// </summary>
        private IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies> ExtractInstDefaultToleranceDictionaryDifference(IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData> dictionary1, IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData> dictionary2, IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies> modifies, out IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData> defaultToleranceDicionary)
        {
            if (dictionary1 == null || dictionary2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "DefaultToleranceData Check Modified Error");
            }

            Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies> resultModifiesList = new Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDataModifies>();

            defaultToleranceDicionary = new Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceData>();

            foreach (var pcCondKeyValuePair in dictionary1)
            {
                DefaultToleranceData comparedCondData = new DefaultToleranceData();
                DefaultToleranceDataModifies comparedModifies = new DefaultToleranceDataModifies();

                if (!dictionary2.TryGetValue(pcCondKeyValuePair.Key, out comparedCondData) || !modifies.TryGetValue(pcCondKeyValuePair.Key, out comparedModifies))
                {
                    HathorAssert.Assert2(false, "DefaultToleranceData Key Error");
                }

                // Because the inner loop skips IsNoData, the value set next is the only one the
                // result gets, and it comes from the secondary entry rather than the primary.
                DefaultToleranceData dtdm = ExtractInstDefaultToleranceDataDifference(pcCondKeyValuePair.Value, comparedCondData, comparedModifies, out DefaultToleranceDataModifies dataModifies);
                // [IsNoData]は算出された値で更新する
                dtdm.IsNoData = comparedCondData.IsNoData;

                defaultToleranceDicionary.Add(pcCondKeyValuePair.Key, dtdm);

                resultModifiesList.Add(pcCondKeyValuePair.Key, dataModifies);
            }

            return resultModifiesList;
        }

        /// <summary>
        /// Scalars are compared as in the other routines. Each of the four ToleranceTable700d lists
        /// is compared row by row, and its IsModified property receives a dictionary of flags keyed
        /// by ItemCode rather than a single bool.
        /// </summary>
        private DefaultToleranceData ExtractInstDefaultToleranceDataDifference(DefaultToleranceData primary, DefaultToleranceData secondary, DefaultToleranceDataModifies secondaryModifies, out DefaultToleranceDataModifies defaultToleranceDataModifies)
        {
            DefaultToleranceData dataDifference = new DefaultToleranceData();
            var type = typeof(DefaultToleranceDataModifies);
            defaultToleranceDataModifies = new DefaultToleranceDataModifies();

            foreach (var pInfo in typeof(DefaultToleranceData).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var p_value = pInfo.GetValue(primary);
                var s_value = pInfo.GetValue(secondary);
                var p_type = pInfo.PropertyType;
                var io_modify = type.GetProperty("IsModified" + pInfo.Name, BindingFlags.Instance | BindingFlags.Public);

                if (!_ignoreDefaultTolerancePropertyNames.Contains(pInfo.Name))
                {
                    if (IsPrimitiveObject(p_type))
                    {
                        if (!IsSame(p_value, s_value))
                        {
                            io_modify.SetValue(defaultToleranceDataModifies, true);
                        }
                        else
                        {
                            io_modify.SetValue(defaultToleranceDataModifies, io_modify.GetValue(secondaryModifies));
                        }

                        pInfo.SetValue(dataDifference, p_value);
                    }
                    else if (p_type == typeof(List<ToleranceTable700d>))
                    {
                        List<ToleranceTable700d> ataDifference;

                        io_modify.SetValue(defaultToleranceDataModifies, IsSameToleranceTable(p_value as List<ToleranceTable700d>, s_value as List<ToleranceTable700d>, io_modify.GetValue(secondaryModifies) as IDictionary<string, bool>, out ataDifference));

                        pInfo.SetValue(dataDifference, ataDifference);
                    }
                    else
                    {
                        HathorAssert.Assert2(false, string.Format("Unchecked Type {0}", p_type.Name));
                    }
                }
            }

            return dataDifference;
        }

        /// <summary>
        /// Pairs rows by index, not by ItemCode, so value2 needs at least as many rows as value1
        /// and the rows must be in the same order. The flag for a row is read from modifies using
        /// secondary's ItemCode but stored under primary's ItemCode. A duplicate ItemCode in value1
        /// makes Add throw. For example, UpperLimit 1.5 against 2.0 marks that row true. If all
        /// four fields match, the row inherits secondary's flag.
        /// </summary>
        private IDictionary<string, bool> IsSameToleranceTable(List<ToleranceTable700d> value1, List<ToleranceTable700d> value2, IDictionary<string, bool> modifies, out List<ToleranceTable700d> toleranceTableList)
        {
            if (value1 == null || value2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "ToleranceTable Check Modified Error");
            }

            Dictionary<string, bool> toleranceTableModifiesList = new Dictionary<string, bool>();

            toleranceTableList = new List<ToleranceTable700d>();

            for (int i = 0; i < value1.Count; i++)
            {
                ToleranceTable700d primaryToleranceTable = value1[i];
                ToleranceTable700d secondaryToleranceTable = value2[i];
                bool secondaryModifies = modifies[secondaryToleranceTable.ItemCode];

                if (IsSame(primaryToleranceTable.UpperLimit, secondaryToleranceTable.UpperLimit)
                && IsSame(primaryToleranceTable.LowerLimit, secondaryToleranceTable.LowerLimit)
                && IsSame(primaryToleranceTable.IsUpperActive, secondaryToleranceTable.IsUpperActive)
                && IsSame(primaryToleranceTable.IsLowerActive, secondaryToleranceTable.IsLowerActive))
                {
                    toleranceTableModifiesList.Add(primaryToleranceTable.ItemCode, secondaryModifies);
                }
                else
                {
                    toleranceTableModifiesList.Add(primaryToleranceTable.ItemCode, true);
                }

                // Adds a new row built from primary's values, so the result list shares no row
                // objects with primary.
                toleranceTableList.Add(new ToleranceTable700d(primaryToleranceTable.ItemCode, primaryToleranceTable.UpperLimit, primaryToleranceTable.LowerLimit, primaryToleranceTable.IsUpperActive, primaryToleranceTable.IsLowerActive));
            }

            return toleranceTableModifiesList;
        }
        #endregion
    }
}
