/*
 * Imports an instrument settings file and compares two settings objects. GetImportSettingFileData
 * checks the file extension for the given instrument name, loads the file as XML and deserializes
 * it into that instrument's export type. It then passes the result to the injected
 * ImportDataConverter, which produces the InstSettingsData. ExtractInstSettingsDataDifference
 * walks the public properties of InstSettingsData by reflection and builds a copy of the primary
 * object's values. For each property it sets a Modifies flag: true where primary and secondary
 * differ, otherwise secondary's existing flag. Private helpers do the comparison for each kind of
 * property, and TrySplitUserClass parses the user class strings that the user equation comparison
 * needs.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Reflection;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Holds no mutable state besides the converter passed to the constructor, so the difference
    /// methods depend only on their arguments.
    /// </summary>
    public class InstSettingsDataImport
    {
        /// <summary>
        /// ExtractInstSettingsDataDifference skips these property names entirely, so the result
        /// keeps whatever a new InstSettingsData gives them and sets no Modifies flag for them.
        /// </summary>
        static readonly string[] _ignorePropertyNames = { "Date", "UserIllname" };
        /// <summary>
        /// Used only by GetImportSettingFileData to turn the deserialized file object into
        /// settings.
        /// </summary>
        private readonly ImportDataConverter _importDataConverter;

        public InstSettingsDataImport(ImportDataConverter importDataConverter)
        {
            _importDataConverter = importDataConverter;
        }

        /// <summary>
        /// The steps run in a fixed order: extension check, read and deserialize, then conversion.
        /// The out dictionary starts empty and is replaced by the converter's own out value on the
        /// last line.
        /// </summary>
        public InstSettingsData GetImportSettingFileData(string filename, string pInstName, CapabilityofSettingItemList capabilityofSettingItemList,List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData,Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
        {
            //ファイルが存在した場合の挙動
            outerNotSupportedList = new Dictionary<string, string>();
            // Runs before the file is opened, so a file with the wrong extension is rejected with
            // the ID_ERROR_SELECT_FILE_EXTENSION key without being read.
            CheckFileExt(filename, pInstName);
            IInstSettingsExportData xmldata = null;

            try
            {
                // The file is opened read-only, and the using block closes it before conversion,
                // so the converter works only on the deserialized object.
                using (var myFileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // The serializer is built from the same instrument name that Deserialize
                    // switches on, so the object it produces should match the cast chosen there.
                    xmldata = Deserialize(pInstName, InstSettingsDataExport.CreateXmlSerializer(pInstName), myFileStream);
                }
            }
            catch (FileNotFoundException)
            {
                // A missing file is reported by a message key rather than the original exception.
                // This catch must come before the general one, which would otherwise take it.
                throw new Exception("ID_ERROR_READ_NOTHING_FILE");
            }
            catch (Exception)
            {
                // Every other failure becomes this one key, and the original exception is
                // discarded. That includes malformed XML, serializer errors and an
                // InvalidCastException from Deserialize.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // xmldata is null here only if Deserialize reached its default branch and the
            // assertion call returned.
            return _importDataConverter.SetInstSettingsData(xmldata, capabilityofSettingItemList, capabilityofFunctionList, instSettingsData , hasUVCCoefficient, iDResourceConverter, out  outerNotSupportedList);
        }

        /// <summary>
        /// Loads the whole stream into an XmlDocument and deserializes from a node reader on its
        /// root element. PreserveWhitespace keeps whitespace text nodes, so leading and trailing
        /// spaces in element text reach the deserialized values.
        /// </summary>
        private static IInstSettingsExportData Deserialize(string pInstName, XmlSerializer mySerializer, FileStream myFileStream)
        {
            IInstSettingsExportData xmldata = null;
            XmlDocument xmlDoc = new XmlDocument
            {
                PreserveWhitespace = true
            };
            xmlDoc.Load(myFileStream);
            XmlNodeReader xmlReader = new XmlNodeReader(xmlDoc.DocumentElement);

            // The cast picks the concrete export type for the instrument. If the serializer
            // produced another type, the cast throws, and the caller reports that as a read error.
            switch (pInstName)
            {
                case "CM-26dG":
                    xmldata = (InstSettingsExportData_26dG)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-26d":
                    xmldata = (InstSettingsExportData_26d)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-25d":
                    xmldata = (InstSettingsExportData_25d)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-23d":
                    xmldata = (InstSettingsExportData_23d)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-25cG":
                    xmldata = (InstSettingsExportData_25cG)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-M6":
                    xmldata = (InstSettingsExportData_M6)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-17d":
                    xmldata = (InstSettingsExportData_17d)mySerializer.Deserialize(xmlReader);
                    break;
                case "CM-16d":
                    xmldata = (InstSettingsExportData_16d)mySerializer.Deserialize(xmlReader);
                    break;
                default:
                    // Unknown instrument names are flagged through the assertion helper. If that
                    // call returns, xmldata stays null and null is returned.
                    DradeVio.Hathor.Libs.Infrastructure.HathorAssert.Assert2(false, String.Concat("Unexpected pInstName [",pInstName,"]"));
                    break;
            }

            return xmldata;
        }

        //選択したファイル拡張子のチェック
        private void CheckFileExt(string pFileName, string pInstName) 
        {
            // The extension is lowercased before comparing, so ".CM26D" passes for the matching
            // instrument. For an unknown instrument the expected extension is empty, so only a
            // file with no extension would pass.
            if (Path.GetExtension(pFileName).ToLower() != this.GetExtensionForEachInst(pInstName))
            {
                throw new Exception("ID_ERROR_SELECT_FILE_EXTENSION");
            }
        }

        //確認用メソッド
        private string GetExtensionForEachInst(string pInstName)
        {
            // Unknown instrument names fall through to this empty string.
            string ext = string.Empty;
            switch (pInstName)
            {
                case "CM-26dG":
                    ext = ".cm26dg";
                    break;
                case "CM-26d":
                    ext = ".cm26d";
                    break;
                case "CM-25d":
                    ext = ".cm25d";
                    break;
                case "CM-23d":
                    ext = ".cm23d";
                    break;
                case "CM-25cG":
                    ext = ".cm25cg";
                    break;
                case "CM-M6":
                    ext = ".cmm6";
                    break;
                case "CM-17d":
                    ext = ".cm17d";
                    break;
                case "CM-16d":
                    ext = ".cm16d";
                    break;
                default:
                    break;
            }

            return ext;
        }
        #region ImportSettingFileData変更比較メソッド

        /// <summary>
        /// Values in the result come from primary, and lists are copied so the result does not
        /// share primary's list objects. The Modifies flags combine the comparison with
        /// secondary.Modifies. For example, an int property with 5 and 5 and a secondary flag of
        /// false gets false, while 5 and 6 gets true whatever the old flag was.
        /// </summary>
        public InstSettingsData ExtractInstSettingsDataDifference(InstSettingsData primary, InstSettingsData secondary)
        {
            InstSettingsData difference = new InstSettingsData();
            // Each compared property needs a matching property named "IsModified" plus the
            // property name on InstSettingsDataModifies, and its flag type differs per branch:
            // bool, list or dictionary.
            Type instSettingsDataModifies = typeof(InstSettingsDataModifies);
            // Modifies itself is excluded because it is the flag container, and it is filled on
            // the result rather than compared.
            foreach (PropertyInfo p in typeof(InstSettingsData).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.Name != "Modifies"))
            {

                object value1 = p.GetValue(primary);
                object value2 = p.GetValue(secondary);
                Type propertyType = p.PropertyType;
                // The flag property is looked up before the ignore check, but for ignored names
                // the lookup result is never used.
                PropertyInfo isModifedValue = instSettingsDataModifies.GetProperty("IsModified" + p.Name,
                    BindingFlags.Instance | BindingFlags.Public);
                if (_ignorePropertyNames.Contains(p.Name))
                {
                    continue;
                }
                else if (p.Name.Equals("SelectGroupFilterTable"))
                {
                    // Compares the whole list element by element in order and yields a single
                    // flag, so a reordering such as [1,2] against [2,1] counts as modified.
                    if (!IsSameCollection(value1, value2))
                    {
                        isModifedValue.SetValue(difference.Modifies, true);
                    }
                    else
                    {
                        isModifedValue.SetValue(difference.Modifies, isModifedValue.GetValue(secondary.Modifies));
                    }

                    // The copy requires primary's list to be non-null.
                    p.SetValue(difference, new List<int>(value1 as List<int>));
                }
                else if (p.Name.Equals("AllGroupNameTable"))
                {
                    // Here the flag is a list of bools with one entry per group name, built from
                    // secondary's per-item flags.
                    isModifedValue.SetValue(difference.Modifies,
                        IsSameCollectionItems(value1, value2, isModifedValue.GetValue(secondary.Modifies)));
                    p.SetValue(difference, new List<string>(value1 as List<string>));
                }
                else if (propertyType == typeof(List<ToleranceTable>))
                {
                    List<ToleranceTable> toleranceTableList;
                    // The helper returns flags keyed by ItemCode and outputs a fresh copy of
                    // primary's rows, which becomes the result's value.
                    isModifedValue.SetValue(
                        difference.Modifies,
                        IsSameToleranceTable(value1 as List<ToleranceTable>,
                            value2 as List<ToleranceTable>,
                            isModifedValue.GetValue(secondary.Modifies) as IDictionary<string, bool>,
                            out toleranceTableList));

                    p.SetValue(difference, toleranceTableList);
                }
                else if (IsPrimitiveObject(propertyType))
                {
                    if (!IsSame(value1, value2))
                    {
                        isModifedValue.SetValue(difference.Modifies, true);
                    }
                    else
                    {
                        isModifedValue.SetValue(difference.Modifies, isModifedValue.GetValue(secondary.Modifies));
                    }
                    // The value is assigned directly. Value types are boxed copies and strings are
                    // immutable, so sharing it with primary is harmless.
                    p.SetValue(difference, value1);
                }
                else if (propertyType == typeof(List<ParametricTable>))
                {
                    List<ParametricTable> parametricTableListTmp;
                    isModifedValue.SetValue(
                        difference.Modifies,
                        IsSameParametricTable(value1 as List<ParametricTable>,
                            value2 as List<ParametricTable>,
                            isModifedValue.GetValue(secondary.Modifies) as IDictionary<string, bool>,
                            out parametricTableListTmp));

                    // The parametric helper both computes the per-parameter flags and builds the
                    // copied table assigned here.
                    p.SetValue(difference, parametricTableListTmp);
                }
                else if (p.Name.Equals("DefaultToreranceId"))
                {
                    // This case is matched by name because List<string> is not handled by any
                    // earlier type check.
                    List<string> toleranceIdListTmp;
                    isModifedValue.SetValue(
                        difference.Modifies,
                        IsSameDefaultToreranceIdTable(value1 as List<string>,
                            value2 as List<string>,
                            isModifedValue.GetValue(secondary.Modifies) as IDictionary<string, bool>,
                            out toleranceIdListTmp));

                    p.SetValue(difference, toleranceIdListTmp);
                }
                else if (propertyType == typeof(List<UserEquationInfo>))
                {
                    List<UserEquationInfo> userEquationTableList;
                    isModifedValue.SetValue(
                        difference.Modifies,
                        IsSameUserEquationTable(value1 as List<UserEquationInfo>,
                            value2 as List<UserEquationInfo>,
                            isModifedValue.GetValue(secondary.Modifies) as IList<ModifiedUserIndexData>,
                            out userEquationTableList));

                    // For user equations the flags are a list with one ModifiedUserIndexData per
                    // equation, not a dictionary.
                    p.SetValue(difference, userEquationTableList);
                }
                else
                {
                    // Any property type not matched above is only flagged, and the result keeps
                    // its default value and flag for it.
                    HathorAssert.Assert2(false, string.Format("Unchecked Type {0}", propertyType.Name));
                }
            }

            return difference;
        }

        /// <summary>
        /// Treats CLR primitive types and string as scalars that IsSame can compare directly.
        /// </summary>
        private bool IsPrimitiveObject(Type type)
        {
            if (type.IsPrimitive)
            {
                return true;
            }
            if (type == typeof(string))
            {
                return true;
            }

            return false;
        }

        private bool IsPrimitiveCollection(Type type)
        {
            if (type.GetGenericArguments().Any(x=>IsPrimitiveObject(x)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as different. Otherwise equality comes from
        /// IComparable.CompareTo, so the two values must be of comparable types.
        /// </summary>
        private bool IsSame(object value1, object value2)
        {
            if (value1 == null && value2 == null)
            {
                return true;
            }

            if (value1 == null || value2 == null)
            {
                return false;
            }

            if (value1 is IComparable)
            {
                // For boxed doubles CompareTo treats NaN as equal to NaN, so NaN against NaN
                // counts as unchanged.
                return (value1 as IComparable).CompareTo(value2) == 0;
            }
            // Values that are not IComparable are flagged through the assertion helper and then
            // treated as equal.
            HathorAssert.Assert2(false, "[" + value1.ToString() + "]/[" + value2.ToString() + "]");
            return true;
        }
        /// <summary>
        /// The lists are equal only with the same count and pairwise IsSame elements in the same
        /// order. A null list equals only another null list.
        /// </summary>
        private bool IsSameCollection(object value1, object value2)
        {
            if (value1 == null && value2 == null)
            {
                return true;
            }

            if (value1 == null || value2 == null)
            {
                return false;
            }

            var col1 = (value1 as System.Collections.IEnumerable).Cast<object>();
            var col2 = (value2 as System.Collections.IEnumerable).Cast<object>();

            int col1count = col1.Count();
            int col2count = col2.Count();

            if (col1count != col2count)
            {
                return false;
            }

            for (int i = 0; i < col1count; i++)
            {
                if (!IsSame(col1.ElementAt(i), col2.ElementAt(i)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns one flag per index. An equal element keeps secondary's flag and a different one
        /// becomes true. For example, ["A","B"] against ["A","C"] with flags [false,false] gives
        /// [false,true]. The flag list must have at least as many entries as value1.
        /// </summary>
        private IList<bool> IsSameCollectionItems(object value1, object value2, object modifies)
        {
            if (value1 == null || value2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "CollectionItems Check Modified Error");
            }

            var modifiedCol = modifies as List<bool>;
            if (modifiedCol == null)
            {
                HathorAssert.Assert2(false, "Modifies Get Error");
            }
            List<bool> modifiedColTmp = new List<bool>();
            var col1 = (value1 as System.Collections.IEnumerable).Cast<object>();
            var col2 = (value2 as System.Collections.IEnumerable).Cast<object>();

            int col1count = col1.Count();
            int col2count = col2.Count();

            if (col1count != col2count)
            {
                HathorAssert.Assert2(false, "Collection Count Error");
            }

            for (int i = 0; i < col1count; i++)
            {
                if (IsSame(col1.ElementAt(i), col2.ElementAt(i)))
                {
                    modifiedColTmp.Add(modifiedCol[i]);
                }
                else
                {
                    modifiedColTmp.Add(true);
                }
            }

            return modifiedColTmp;
        }

        /// <summary>
        /// Rows are matched by ItemCode, iterating primary only. Rows present only in secondary are
        /// neither flagged nor copied. Each ItemCode in primary must be unique, because
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        private IDictionary<string, bool> IsSameToleranceTable(List<ToleranceTable> value1, List<ToleranceTable> value2, IDictionary<string, bool> modifies, out List<ToleranceTable> toleranceTableList)
        {
            if (value1 == null || value2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "ToleranceTable Check Modified Error");
            }

            Dictionary<string, bool> modifiedTableTmp = new Dictionary<string, bool>();
            toleranceTableList = new List<ToleranceTable>();

            foreach (ToleranceTable tolerance1 in value1)
            {
                ToleranceTable tolerance2 = value2.Find(s => s.ItemCode == tolerance1.ItemCode);
                bool isContained;
                bool isModifed;
                // When the key is missing, TryGetValue leaves isModifed false, so an unchanged row
                // with no prior flag is reported as unmodified.
                isContained = modifies.TryGetValue(tolerance1.ItemCode, out isModifed);

                if (tolerance2 == null || !isContained)
                {
                    HathorAssert.Assert2(false, "ToleranceTable ItemCode Error");
                }

                // All four fields must match for the row to keep its previous flag. A single
                // differing limit or active switch marks the ItemCode true.
                if (IsSame(tolerance1.UpperLimit, tolerance2.UpperLimit) &&
                    IsSame(tolerance1.LowerLimit, tolerance2.LowerLimit) &&
                    IsSame(tolerance1.IsUpperActive, tolerance2.IsUpperActive) &&
                    IsSame(tolerance1.IsLowerActive, tolerance2.IsLowerActive))
                {
                    modifiedTableTmp.Add(tolerance1.ItemCode, isModifed);
                }
                else
                {
                    modifiedTableTmp.Add(tolerance1.ItemCode, true);
                }

                // Each result row is a new ToleranceTable built from primary's fields, so the
                // result does not share row objects with primary.
                toleranceTableList.Add(new ToleranceTable(tolerance1.ItemCode, tolerance1.UpperLimit, tolerance1.LowerLimit, tolerance1.IsUpperActive, tolerance1.IsLowerActive));
            }
            return modifiedTableTmp;
        }

        /// <summary>
        /// Produces eight flags keyed by parameter ID. Because the keys are fixed, value1 can hold
        /// at most one row: a second row would add the same keys again and Dictionary.Add would
        /// throw. An empty value1 gives an empty dictionary and list.
        /// </summary>
        private IDictionary<string, bool> IsSameParametricTable(List<ParametricTable> value1, List<ParametricTable> value2, IDictionary<string, bool> modified, out List<ParametricTable> parametricTableList)
        {
            if (value1 == null || value2 == null || modified == null)
            {
                HathorAssert.Assert2(false, "ParametricTable Check Modified Error");
            }

            if (!value1.Count.Equals(value2.Count))
            {
                HathorAssert.Assert2(false, "ParametricTable Count Error");
            }

            Dictionary<string, bool> modifiedTableTmp = new Dictionary<string, bool>();
            parametricTableList = new List<ParametricTable>();

            foreach (ParametricTable parametric1 in value1)
            {
                // Every primary row is compared with the first secondary row, so secondary must
                // have at least one row.
                ParametricTable parametric2 = value2[0];
                modifiedTableTmp.Add("ID_PARAM_LCMC", IsParametricModified("ID_PARAM_LCMC", parametric1.ParametricCMCl, parametric2.ParametricCMCl, modified));

                modifiedTableTmp.Add("ID_PARAM_CCMC", IsParametricModified("ID_PARAM_CCMC", parametric1.ParametricCMCc, parametric2.ParametricCMCc, modified));

                modifiedTableTmp.Add("ID_PARAM_LDEST94", IsParametricModified("ID_PARAM_LDEST94", parametric1.ParametricE94l, parametric2.ParametricE94l, modified));

                modifiedTableTmp.Add("ID_PARAM_CDEST94", IsParametricModified("ID_PARAM_CDEST94", parametric1.ParametricE94c, parametric2.ParametricE94c, modified));

                modifiedTableTmp.Add("ID_PARAM_HDEST94", IsParametricModified("ID_PARAM_HDEST94", parametric1.ParametricE94h, parametric2.ParametricE94h, modified));

                modifiedTableTmp.Add("ID_PARAM_LDE00", IsParametricModified("ID_PARAM_LDE00", parametric1.ParametricE00l, parametric2.ParametricE00l, modified));

                modifiedTableTmp.Add("ID_PARAM_CDE00", IsParametricModified("ID_PARAM_CDE00", parametric1.ParametricE00c, parametric2.ParametricE00c, modified));

                modifiedTableTmp.Add("ID_PARAM_HDE00", IsParametricModified("ID_PARAM_HDE00", parametric1.ParametricE00h, parametric2.ParametricE00h, modified));

                // The copy passes primary's values in the constructor's parameter order, with the
                // E00 values before the E94 values.
                parametricTableList.Add( new ParametricTable(parametric1.ParametricCMCl, parametric1.ParametricCMCc, parametric1.ParametricE00l, parametric1.ParametricE00c, parametric1.ParametricE00h, parametric1.ParametricE94l, parametric1.ParametricE94c, parametric1.ParametricE94h));
            }

            return modifiedTableTmp;
        }

        /// <summary>
        /// An equal value keeps the previous flag, and a different value gives true. A name missing
        /// from the dictionary counts as previously false, so 0.5 against 0.5 with no entry gives
        /// false, and 0.5 against 0.6 gives true.
        /// </summary>
        private bool IsParametricModified(string name,double value1,double value2,IDictionary<string,bool> modified)
        {
            bool isModified;
            modified.TryGetValue(name, out isModified);
            return IsSame(value1, value2) == true ? isModified : true;
        }

        /// <summary>
        /// Compares the two ID lists as sets. An ID in both keeps secondary's flag, or false if it
        /// has none, and stays in the list. An ID only in secondary is flagged true and dropped. An
        /// ID only in primary is flagged true and appended. For example, primary [A,C], secondary
        /// [A,B] and flags {A:false} give {A:false,B:true,C:true} and the list [A,C].
        /// </summary>
        private IDictionary<string, bool> IsSameDefaultToreranceIdTable(List<string> value1, List<string> value2, IDictionary<string, bool> modifies, out List<string> toleranceIdList)
        {
            if (value1 == null || value2 == null || modifies == null)
            {
                HathorAssert.Assert2(false, "DefaultToreranceId Check Modified Error");
            }

            Dictionary<string, bool> modifiedTableTmp = new Dictionary<string, bool>();
            toleranceIdList = new List<string>();

            // The result list takes its order from secondary for shared IDs. A repeated ID in
            // either list makes Dictionary.Add throw.
            foreach (string tolerance2 in value2)
            {
                if (value1.Contains(tolerance2))
                {
                    bool isModified;
                    if (modifies.TryGetValue(tolerance2, out isModified))
                    {
                        modifiedTableTmp.Add(tolerance2, isModified);
                    }
                    else
                    {
                        modifiedTableTmp.Add(tolerance2, false);
                    }
                    toleranceIdList.Add(tolerance2);
                }
                else
                {
                    modifiedTableTmp.Add(tolerance2, true);
                }
            }

            foreach (string tolerance1 in value1)
            {
                if (!value2.Contains(tolerance1))
                {
                    modifiedTableTmp.Add(tolerance1, true);
                    toleranceIdList.Add(tolerance1);
                }
            }

            return modifiedTableTmp;
        }

        /// <summary>
        /// Compares user equations index by index. A flag stays set once set: it is true if the
        /// instrument flag was already true or the file value differs.
        /// </summary>
        private IList<ModifiedUserIndexData> IsSameUserEquationTable(List<UserEquationInfo> fileUserIndexTable, List<UserEquationInfo> instrumentUserIndexTable, IList<ModifiedUserIndexData> instrumentModified, out List<UserEquationInfo> userEquationTableList)
        {
            if (fileUserIndexTable == null || instrumentUserIndexTable == null || instrumentModified == null)
            {
                HathorAssert.Assert2(false, "UserEquationTable Check Modified Error");
            }

            List<ModifiedUserIndexData> modifiedTableTmp = new List<ModifiedUserIndexData>();

            // When the file has no equations but the instrument has some, the result keeps copies
            // of the instrument's equations. Every flag is cleared, with class flag lists of the
            // same length as the instrument's.
            if (fileUserIndexTable.Count == 0 && instrumentUserIndexTable.Count > 0)
            {
                userEquationTableList = new List<UserEquationInfo>();
                foreach (UserEquationInfo instUserEquationInfo in instrumentUserIndexTable)
                {
                    userEquationTableList.Add(new UserEquationInfo(instUserEquationInfo.Formula,
                        instUserEquationInfo.UserClass,
                        instUserEquationInfo.FormulaName,
                        instUserEquationInfo.UserClassName));
                }
                foreach (ModifiedUserIndexData instModifiedUserIndexData in instrumentModified)
                {
                    // new bool[n] supplies n false entries, so each cleared class flag list keeps
                    // the instrument list's length.
                    List<bool> modifieUserClassTableTmp = new List<bool>(new bool[instModifiedUserIndexData.IsModifieUserClassTable.Count]);
                    modifiedTableTmp.Add(new ModifiedUserIndexData(false, false, false, false, modifieUserClassTableTmp));
                }

                return modifiedTableTmp;
            }

            // The file list itself is used as the result value, so the returned settings share
            // this list object with the caller's argument.
            userEquationTableList = fileUserIndexTable;

            // If either side is empty, or there are no instrument flags, no comparison is made and
            // the flag list is empty. For example, two empty tables give an empty result.
            if (fileUserIndexTable.Count == 0 || instrumentUserIndexTable.Count == 0 || instrumentModified.Count == 0)
            {
                return modifiedTableTmp;
            }

            ///
            /// 仕様では、60UserIndex分ファイルと計器情報が存在する
            /// タイプ：　60分配列
            /// しかし、60分比較しても比較する価値がない
            /// 3回分繰り返すように簡略化
            /// 
            if (!fileUserIndexTable.Count.Equals(3))
            {
                HathorAssert.Assert2(false, "UserEquationTable Count Error");
            }

            if (!instrumentUserIndexTable.Count.Equals(3))
            {
                HathorAssert.Assert2(false, "UserEquationTable Count Error");
            }

            if (!instrumentModified.Count.Equals(3))
            {
                HathorAssert.Assert2(false, "UserEquationTable Count Error");
            }

            for (int i = 0; i < fileUserIndexTable.Count; i++)
            {
                ModifiedUserIndexData modifiedValueTmp = new ModifiedUserIndexData();
                if (instrumentModified[i].IsModifiedUserEquationName || !fileUserIndexTable[i].FormulaName.Equals(instrumentUserIndexTable[i].FormulaName))
                {
                    modifiedValueTmp.IsModifiedUserEquationName = true;
                }

                if (instrumentModified[i].IsModifiedUserIndexFormula || !fileUserIndexTable[i].Formula.Equals(instrumentUserIndexTable[i].Formula))
                {
                    modifiedValueTmp.IsModifiedUserIndexFormula = true;
                }

                if (instrumentModified[i].IsModifieUserClassName || !fileUserIndexTable[i].UserClassName.Equals(instrumentUserIndexTable[i].UserClassName))
                {
                    modifiedValueTmp.IsModifieUserClassName = true;
                }

                List<UserClassData> fileUserClassData;
                List<UserClassData> instrumentUserClassData;
                // The class tables are compared only when both strings parse. If either parse
                // fails, the class count flag and class flag list keep their ModifiedUserIndexData
                // defaults. With && the instrument string is not parsed at all when the file
                // string fails.
                if (TrySplitUserClass(fileUserIndexTable[i].UserClass, out fileUserClassData) &&
                    TrySplitUserClass(instrumentUserIndexTable[i].UserClass, out instrumentUserClassData))
                {
                    // A change in the number of classes sets the count flag, even though the
                    // per-class loop below still runs over the file's classes.
                    if (instrumentModified[i].IsModifieUserClassNum || fileUserClassData.Count != instrumentUserClassData.Count)
                    {
                        modifiedValueTmp.IsModifieUserClassNum = true;
                    }

                    // One flag is produced for each class in the file. For example, 3 file classes
                    // against 2 instrument classes with flags [false,false] compare positions 0
                    // and 1, and position 2 has no instrument class and becomes true.
                    for (int j = 0; j < fileUserClassData.Count; j++)
                    {
                        bool isModified = false;
                        bool isModifiedInstTable = false;
                        ///
                        /// Modifieの数があうかどうか
                        /// 
                        if (instrumentModified[i].IsModifieUserClassTable.Count > j)
                        {
                            isModifiedInstTable = instrumentModified[i].IsModifieUserClassTable[j];
                        }

                        if (isModifiedInstTable)
                        {
                            isModified = true;
                        }
                        else if (instrumentUserClassData.Count > j)
                        {
                            // The threshold and comment are compared as strings, so "5" against
                            // "5.0" counts as a change.
                            if (fileUserClassData[j].Threshold != instrumentUserClassData[j].Threshold ||
                            fileUserClassData[j].Comment != instrumentUserClassData[j].Comment )
                            {
                                isModified = true;
                            }
                        }
                        else
                        {
                            isModified = true;
                        }

                        modifiedValueTmp.IsModifieUserClassTable.Add(isModified);
                    }

                }

                modifiedTableTmp.Add(modifiedValueTmp);
            }

            return modifiedTableTmp;
        }
        /// <summary>
        /// UserClassのSplitに使用
        /// </summary>
        private bool TrySplitUserClass(string userClassFormula,out List<UserClassData> userClassTable)
        {
            // Parses a user class string. Characters 0 to 5 are not examined. Next comes a decimal
            // count N, then N entries of the form ,"comment",threshold, then a final ,"name". Null
            // or empty input succeeds with an empty list. Any format error returns false, and the
            // partly built entries are not used.
            userClassTable = new List<UserClassData>();

            if (string.IsNullOrEmpty(userClassFormula))
            {
                return true;
            }

            var myid = userClassFormula.ToCharArray();
            int formulaIndex = 6;
            string formulaclassnum = string.Empty;
            // Reads consecutive digits from index 6. If there are none, the empty string fails
            // TryParse and the method returns false.
            while (formulaIndex < myid.Count())
            {
                char myidat = myid.ElementAtOrDefault(formulaIndex);
                if (!Char.IsDigit(myidat))
                {
                    break;
                }
                formulaclassnum += myidat;
                formulaIndex++;
            }
            
            int isclassnum;
            if (!Int32.TryParse(formulaclassnum, out isclassnum))
            {
                return false;
            }

            // Entries are numbered downward from N+1, so the final name entry gets number 1. With
            // N=2 the numbers are 3, 2 and then 1.
            int userclassnum = isclassnum + 1;

            int numIndex = 0;
            bool isError = false;

            List<UserClassData> userClassDatasReverse = new List<UserClassData>();

            // Because this is a do-while, a count of 0 still reads one comment and threshold pair.
            // Numbering then goes 1 and then 0 for the name entry.
            do
            {
                if (!(formulaIndex < myid.Count() && myid.ElementAtOrDefault(formulaIndex).Equals(',')))
                {
                    isError = true;
                    break;
                }
                formulaIndex++;
                if (!(formulaIndex < myid.Count() && myid.ElementAtOrDefault(formulaIndex).Equals('"')))
                {
                    isError = true;
                    break;
                }
                formulaIndex++;

                string commentStr = string.Empty;
                // Past the end, ElementAtOrDefault yields '\0' and the k counter caps the scan at
                // the string length. A missing closing quote therefore ends the loop, and the
                // comma check after it fails.
                for (int k = 0; k < myid.Count(); k++)
                {
                    char myidat = myid.ElementAtOrDefault(formulaIndex);
                    if (myidat.Equals('"'))
                    {
                        break;
                    }
                    commentStr += myidat;
                    formulaIndex++;
                }

                // Steps past the closing quote of the comment.
                formulaIndex++;

                if (!(formulaIndex < myid.Count() && myid.ElementAtOrDefault(formulaIndex).Equals(',')))
                {
                    isError = true;
                    break;
                }
                formulaIndex++;

                string thresholdStr = string.Empty;
                // The threshold is taken as text, made only of digits, '.', '+' and '-', with no
                // numeric check. An empty threshold is accepted. Reaching the end of the string
                // here is an error, because the final name must still follow.
                for (int k = 0; k < myid.Count(); k++)
                {
                    if (formulaIndex >= myid.Count())
                    {
                        isError = true;
                        break;
                    }
                    char myidat = myid.ElementAtOrDefault(formulaIndex);
                    // Cut when not applicable
                    if (!Char.IsDigit(myidat) && !myidat.Equals('.') && !myidat.Equals('+') && !myidat.Equals('-'))
                    {
                        break;
                    }
                    thresholdStr += myidat;
                    formulaIndex++;
                }

                // Thresholds longer than 20 characters make the whole parse fail.
                if (thresholdStr.Length > 20)
                {
                    isError = true;
                    break;
                }

                // Records this entry as number, threshold and comment, with the fourth constructor
                // argument always false.
                userClassDatasReverse.Add(new UserClassData(userclassnum, thresholdStr, commentStr,false));

                userclassnum--;
                numIndex++;
            }
            while (numIndex < isclassnum);

            if (isError)
            {
                return false;
            }

            // After the loop, the string must continue with a comma and an opening quote for the
            // final name entry.
            if (!(formulaIndex < myid.Count() && myid.ElementAtOrDefault(formulaIndex).Equals(',')))
            {
                return false;
            }
            formulaIndex++;
            if (!(formulaIndex < myid.Count() && myid.ElementAtOrDefault(formulaIndex).Equals('"')))
            {
                return false;
            }
            formulaIndex++;
            string commentName = string.Empty;
            // Unlike the comment loop, this one checks the end of the string, so a name without a
            // closing quote fails.
            for (int k = 0; k < myid.Count(); k++)
            {
                if (formulaIndex >= myid.Count())
                {
                    isError = true;
                    break;
                }
                char myidat = myid.ElementAtOrDefault(formulaIndex);
                if (myidat.Equals('"'))
                {
                    break;
                }
                commentName += myidat;
                formulaIndex++;
            }
            if (isError)
            {
                return false;
            }
            // The name entry has no threshold and takes the remaining number, which is 1 after N
            // loop passes.
            userClassDatasReverse.Add(new UserClassData(userclassnum, string.Empty, commentName, false));

            // Entries were collected from the highest number down, so reversing them gives
            // ascending order. For example, with characters 0 to 5 followed by
            // 2,"hi",10,"lo",5,"base", the result is (1,"",base), (2,"5",lo), (3,"10",hi).
            for (int i = userClassDatasReverse.Count - 1; i >= 0; i--)
            {
                userClassTable.Add(userClassDatasReverse[i]);
            }
        
            return true;
        }

        #endregion

    }
}
