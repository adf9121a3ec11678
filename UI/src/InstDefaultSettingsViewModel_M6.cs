/*
 * Turns the default tolerance lists of the settings data into editable rows, each holding one
 * item's tables for twelve angles side by side, and adds one row of parametric factors for each DP
 * angle list that has data. ToleranceLists1/2 and ToleranceModifies1/2 fix the angle order that
 * GetTable and IsModifiedAngle index into: index 0 is LM15 and 11 is DP110 throughout.
 * LoadDefaultSettings or SetToleranceTables fill the rows. ApplyDefaultSettings writes them, with
 * per-value modified flags, into the handler's current InstSettingsData, matched by item code or
 * by angle name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-M6 default tolerance and parametric tabs. A tolerance row holds one
    /// tolerance item for the twelve angles (L-15 ... L110, DP-15 ... DP110); one list of rows a
    /// observer/illuminant. The parametric rows hold the factors of each DP angle.
    /// </summary>
    public class InstDefaultSettingsViewModel_M6 : INotifyPropertyChanged
    {
        /// <summary>
        /// One tolerance item for every angle, as shown in the tolerance list.
        /// </summary>
        public class ToleranceTableForDisplay
        {
            /// <summary>
            /// tables and modifieds must hold at least twelve entries each, in the fixed angle
            /// order; fewer would throw on indexing. LoadRows supplies exactly one per angle list,
            /// blank tables included.
            /// </summary>
            public ToleranceTableForDisplay(string itemCode, IList<ToleranceTable> tables, IList<bool> modifieds)
            {
                ItemCode = itemCode;
                DisplayText = ResourceConverter.LocalResourceConvert(itemCode);
                DecimalIncrement = 0.01;
                DecimalFormatString = "F2";
                // Each angle's four values share that angle's single stored flag, so they begin
                // flagged or unflagged together.
                UpperLimitLM15 = new ApplicableProperty<double>(tables[0].UpperLimit, modifieds[0]);
                LowerLimitLM15 = new ApplicableProperty<double>(tables[0].LowerLimit, modifieds[0]);
                IsUpperActiveLM15 = new ApplicableProperty<bool>(tables[0].IsUpperActive, modifieds[0]);
                IsLowerActiveLM15 = new ApplicableProperty<bool>(tables[0].IsLowerActive, modifieds[0]);
                UpperLimitL15 = new ApplicableProperty<double>(tables[1].UpperLimit, modifieds[1]);
                LowerLimitL15 = new ApplicableProperty<double>(tables[1].LowerLimit, modifieds[1]);
                IsUpperActiveL15 = new ApplicableProperty<bool>(tables[1].IsUpperActive, modifieds[1]);
                IsLowerActiveL15 = new ApplicableProperty<bool>(tables[1].IsLowerActive, modifieds[1]);
                UpperLimitL25 = new ApplicableProperty<double>(tables[2].UpperLimit, modifieds[2]);
                LowerLimitL25 = new ApplicableProperty<double>(tables[2].LowerLimit, modifieds[2]);
                IsUpperActiveL25 = new ApplicableProperty<bool>(tables[2].IsUpperActive, modifieds[2]);
                IsLowerActiveL25 = new ApplicableProperty<bool>(tables[2].IsLowerActive, modifieds[2]);
                UpperLimitL45 = new ApplicableProperty<double>(tables[3].UpperLimit, modifieds[3]);
                LowerLimitL45 = new ApplicableProperty<double>(tables[3].LowerLimit, modifieds[3]);
                IsUpperActiveL45 = new ApplicableProperty<bool>(tables[3].IsUpperActive, modifieds[3]);
                IsLowerActiveL45 = new ApplicableProperty<bool>(tables[3].IsLowerActive, modifieds[3]);
                UpperLimitL75 = new ApplicableProperty<double>(tables[4].UpperLimit, modifieds[4]);
                LowerLimitL75 = new ApplicableProperty<double>(tables[4].LowerLimit, modifieds[4]);
                IsUpperActiveL75 = new ApplicableProperty<bool>(tables[4].IsUpperActive, modifieds[4]);
                IsLowerActiveL75 = new ApplicableProperty<bool>(tables[4].IsLowerActive, modifieds[4]);
                UpperLimitL110 = new ApplicableProperty<double>(tables[5].UpperLimit, modifieds[5]);
                LowerLimitL110 = new ApplicableProperty<double>(tables[5].LowerLimit, modifieds[5]);
                IsUpperActiveL110 = new ApplicableProperty<bool>(tables[5].IsUpperActive, modifieds[5]);
                IsLowerActiveL110 = new ApplicableProperty<bool>(tables[5].IsLowerActive, modifieds[5]);
                // Indexes 6 to 11 are the DP angles, in the same order as the parametric angle
                // names.
                UpperLimitDPM15 = new ApplicableProperty<double>(tables[6].UpperLimit, modifieds[6]);
                LowerLimitDPM15 = new ApplicableProperty<double>(tables[6].LowerLimit, modifieds[6]);
                IsUpperActiveDPM15 = new ApplicableProperty<bool>(tables[6].IsUpperActive, modifieds[6]);
                IsLowerActiveDPM15 = new ApplicableProperty<bool>(tables[6].IsLowerActive, modifieds[6]);
                UpperLimitDP15 = new ApplicableProperty<double>(tables[7].UpperLimit, modifieds[7]);
                LowerLimitDP15 = new ApplicableProperty<double>(tables[7].LowerLimit, modifieds[7]);
                IsUpperActiveDP15 = new ApplicableProperty<bool>(tables[7].IsUpperActive, modifieds[7]);
                IsLowerActiveDP15 = new ApplicableProperty<bool>(tables[7].IsLowerActive, modifieds[7]);
                UpperLimitDP25 = new ApplicableProperty<double>(tables[8].UpperLimit, modifieds[8]);
                LowerLimitDP25 = new ApplicableProperty<double>(tables[8].LowerLimit, modifieds[8]);
                IsUpperActiveDP25 = new ApplicableProperty<bool>(tables[8].IsUpperActive, modifieds[8]);
                IsLowerActiveDP25 = new ApplicableProperty<bool>(tables[8].IsLowerActive, modifieds[8]);
                UpperLimitDP45 = new ApplicableProperty<double>(tables[9].UpperLimit, modifieds[9]);
                LowerLimitDP45 = new ApplicableProperty<double>(tables[9].LowerLimit, modifieds[9]);
                IsUpperActiveDP45 = new ApplicableProperty<bool>(tables[9].IsUpperActive, modifieds[9]);
                IsLowerActiveDP45 = new ApplicableProperty<bool>(tables[9].IsLowerActive, modifieds[9]);
                UpperLimitDP75 = new ApplicableProperty<double>(tables[10].UpperLimit, modifieds[10]);
                LowerLimitDP75 = new ApplicableProperty<double>(tables[10].LowerLimit, modifieds[10]);
                IsUpperActiveDP75 = new ApplicableProperty<bool>(tables[10].IsUpperActive, modifieds[10]);
                IsLowerActiveDP75 = new ApplicableProperty<bool>(tables[10].IsLowerActive, modifieds[10]);
                UpperLimitDP110 = new ApplicableProperty<double>(tables[11].UpperLimit, modifieds[11]);
                LowerLimitDP110 = new ApplicableProperty<double>(tables[11].LowerLimit, modifieds[11]);
                IsUpperActiveDP110 = new ApplicableProperty<bool>(tables[11].IsUpperActive, modifieds[11]);
                IsLowerActiveDP110 = new ApplicableProperty<bool>(tables[11].IsLowerActive, modifieds[11]);
            }

            /// <summary>
            /// ItemCode is the key ApplyRows uses to find this item in each angle list.
            /// </summary>
            public string ItemCode { get; private set; }
            public string DisplayText { get; private set; }
            public double DecimalIncrement { get; private set; }
            public string DecimalFormatString { get; private set; }
            public ApplicableProperty<double> UpperLimitLM15 { get; private set; }
            public ApplicableProperty<double> LowerLimitLM15 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveLM15 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveLM15 { get; private set; }
            public ApplicableProperty<double> UpperLimitL15 { get; private set; }
            public ApplicableProperty<double> LowerLimitL15 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveL15 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveL15 { get; private set; }
            public ApplicableProperty<double> UpperLimitL25 { get; private set; }
            public ApplicableProperty<double> LowerLimitL25 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveL25 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveL25 { get; private set; }
            public ApplicableProperty<double> UpperLimitL45 { get; private set; }
            public ApplicableProperty<double> LowerLimitL45 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveL45 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveL45 { get; private set; }
            public ApplicableProperty<double> UpperLimitL75 { get; private set; }
            public ApplicableProperty<double> LowerLimitL75 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveL75 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveL75 { get; private set; }
            public ApplicableProperty<double> UpperLimitL110 { get; private set; }
            public ApplicableProperty<double> LowerLimitL110 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveL110 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveL110 { get; private set; }
            public ApplicableProperty<double> UpperLimitDPM15 { get; private set; }
            public ApplicableProperty<double> LowerLimitDPM15 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveDPM15 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveDPM15 { get; private set; }
            public ApplicableProperty<double> UpperLimitDP15 { get; private set; }
            public ApplicableProperty<double> LowerLimitDP15 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveDP15 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveDP15 { get; private set; }
            public ApplicableProperty<double> UpperLimitDP25 { get; private set; }
            public ApplicableProperty<double> LowerLimitDP25 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveDP25 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveDP25 { get; private set; }
            public ApplicableProperty<double> UpperLimitDP45 { get; private set; }
            public ApplicableProperty<double> LowerLimitDP45 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveDP45 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveDP45 { get; private set; }
            public ApplicableProperty<double> UpperLimitDP75 { get; private set; }
            public ApplicableProperty<double> LowerLimitDP75 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveDP75 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveDP75 { get; private set; }
            public ApplicableProperty<double> UpperLimitDP110 { get; private set; }
            public ApplicableProperty<double> LowerLimitDP110 { get; private set; }
            public ApplicableProperty<bool> IsUpperActiveDP110 { get; private set; }
            public ApplicableProperty<bool> IsLowerActiveDP110 { get; private set; }

            /// <summary>
            /// The row's values for one angle, in the order of the angle lists.
            /// </summary>
            public ToleranceTable GetTable(int angle)
            {
                // Builds a new table from the row's current values rather than handing out a
                // stored one. For example, GetTable(7) carries the DP15 values. An index outside 0
                // to 11 gives null, which ApplyRows never requests because it stops at the list
                // count of twelve.
                switch (angle)
                {
                    case 0: return new ToleranceTable(ItemCode, UpperLimitLM15.Value, LowerLimitLM15.Value, IsUpperActiveLM15.Value, IsLowerActiveLM15.Value);
                    case 1: return new ToleranceTable(ItemCode, UpperLimitL15.Value, LowerLimitL15.Value, IsUpperActiveL15.Value, IsLowerActiveL15.Value);
                    case 2: return new ToleranceTable(ItemCode, UpperLimitL25.Value, LowerLimitL25.Value, IsUpperActiveL25.Value, IsLowerActiveL25.Value);
                    case 3: return new ToleranceTable(ItemCode, UpperLimitL45.Value, LowerLimitL45.Value, IsUpperActiveL45.Value, IsLowerActiveL45.Value);
                    case 4: return new ToleranceTable(ItemCode, UpperLimitL75.Value, LowerLimitL75.Value, IsUpperActiveL75.Value, IsLowerActiveL75.Value);
                    case 5: return new ToleranceTable(ItemCode, UpperLimitL110.Value, LowerLimitL110.Value, IsUpperActiveL110.Value, IsLowerActiveL110.Value);
                    case 6: return new ToleranceTable(ItemCode, UpperLimitDPM15.Value, LowerLimitDPM15.Value, IsUpperActiveDPM15.Value, IsLowerActiveDPM15.Value);
                    case 7: return new ToleranceTable(ItemCode, UpperLimitDP15.Value, LowerLimitDP15.Value, IsUpperActiveDP15.Value, IsLowerActiveDP15.Value);
                    case 8: return new ToleranceTable(ItemCode, UpperLimitDP25.Value, LowerLimitDP25.Value, IsUpperActiveDP25.Value, IsLowerActiveDP25.Value);
                    case 9: return new ToleranceTable(ItemCode, UpperLimitDP45.Value, LowerLimitDP45.Value, IsUpperActiveDP45.Value, IsLowerActiveDP45.Value);
                    case 10: return new ToleranceTable(ItemCode, UpperLimitDP75.Value, LowerLimitDP75.Value, IsUpperActiveDP75.Value, IsLowerActiveDP75.Value);
                    case 11: return new ToleranceTable(ItemCode, UpperLimitDP110.Value, LowerLimitDP110.Value, IsUpperActiveDP110.Value, IsLowerActiveDP110.Value);
                    default: return null;
                }
            }

            public bool IsModifiedAngle(int angle)
            {
                // Uses the same index order as GetTable; an index outside 0 to 11 counts as
                // unmodified.
                switch (angle)
                {
                    case 0: return UpperLimitLM15.Modified || LowerLimitLM15.Modified || IsUpperActiveLM15.Modified || IsLowerActiveLM15.Modified;
                    case 1: return UpperLimitL15.Modified || LowerLimitL15.Modified || IsUpperActiveL15.Modified || IsLowerActiveL15.Modified;
                    case 2: return UpperLimitL25.Modified || LowerLimitL25.Modified || IsUpperActiveL25.Modified || IsLowerActiveL25.Modified;
                    case 3: return UpperLimitL45.Modified || LowerLimitL45.Modified || IsUpperActiveL45.Modified || IsLowerActiveL45.Modified;
                    case 4: return UpperLimitL75.Modified || LowerLimitL75.Modified || IsUpperActiveL75.Modified || IsLowerActiveL75.Modified;
                    case 5: return UpperLimitL110.Modified || LowerLimitL110.Modified || IsUpperActiveL110.Modified || IsLowerActiveL110.Modified;
                    case 6: return UpperLimitDPM15.Modified || LowerLimitDPM15.Modified || IsUpperActiveDPM15.Modified || IsLowerActiveDPM15.Modified;
                    case 7: return UpperLimitDP15.Modified || LowerLimitDP15.Modified || IsUpperActiveDP15.Modified || IsLowerActiveDP15.Modified;
                    case 8: return UpperLimitDP25.Modified || LowerLimitDP25.Modified || IsUpperActiveDP25.Modified || IsLowerActiveDP25.Modified;
                    case 9: return UpperLimitDP45.Modified || LowerLimitDP45.Modified || IsUpperActiveDP45.Modified || IsLowerActiveDP45.Modified;
                    case 10: return UpperLimitDP75.Modified || LowerLimitDP75.Modified || IsUpperActiveDP75.Modified || IsLowerActiveDP75.Modified;
                    case 11: return UpperLimitDP110.Modified || LowerLimitDP110.Modified || IsUpperActiveDP110.Modified || IsLowerActiveDP110.Modified;
                    default: return false;
                }
            }
        }

        /// <summary>
        /// The parametric factors of one DP angle.
        /// </summary>
        public class ParametricTableForDisplay
        {
            /// <summary>
            /// Only the values are read from the table. Each factor's flag comes from the
            /// dictionary under a fixed key, and a null dictionary or missing key gives false.
            /// </summary>
            public ParametricTableForDisplay(string angle, ParametricTable table, IDictionary<string, bool> modified)
            {
                Angle = angle;
                // These keys must match the ones ApplyTo writes, or a flag stored on save would
                // not be found on the next load.
                ParametricCMCl = new ApplicableProperty<double>(table.ParametricCMCl, IsModifiedItem(modified, "ID_PARAM_LCMC"));
                ParametricCMCc = new ApplicableProperty<double>(table.ParametricCMCc, IsModifiedItem(modified, "ID_PARAM_CCMC"));
                ParametricE94l = new ApplicableProperty<double>(table.ParametricE94l, IsModifiedItem(modified, "ID_PARAM_LDEST94"));
                ParametricE94c = new ApplicableProperty<double>(table.ParametricE94c, IsModifiedItem(modified, "ID_PARAM_CDEST94"));
                ParametricE94h = new ApplicableProperty<double>(table.ParametricE94h, IsModifiedItem(modified, "ID_PARAM_HDEST94"));
                ParametricE94SPl = new ApplicableProperty<double>(table.ParametricE94SPl, IsModifiedItem(modified, "ID_PARAM_LDEST94SP"));
                ParametricE94SPc = new ApplicableProperty<double>(table.ParametricE94SPc, IsModifiedItem(modified, "ID_PARAM_CDEST94SP"));
                ParametricE94SPh = new ApplicableProperty<double>(table.ParametricE94SPh, IsModifiedItem(modified, "ID_PARAM_HDEST94SP"));
                ParametricE00l = new ApplicableProperty<double>(table.ParametricE00l, IsModifiedItem(modified, "ID_PARAM_LDE00"));
                ParametricE00c = new ApplicableProperty<double>(table.ParametricE00c, IsModifiedItem(modified, "ID_PARAM_CDE00"));
                ParametricE00h = new ApplicableProperty<double>(table.ParametricE00h, IsModifiedItem(modified, "ID_PARAM_HDE00"));
            }

            /// <summary>
            /// The angle name the row was loaded under; ApplyDefaultSettings switches on it to find
            /// the list and dictionary to write back to.
            /// </summary>
            public string Angle { get; private set; }
            public ApplicableProperty<double> ParametricCMCl { get; private set; }
            public ApplicableProperty<double> ParametricCMCc { get; private set; }
            public ApplicableProperty<double> ParametricE94l { get; private set; }
            public ApplicableProperty<double> ParametricE94c { get; private set; }
            public ApplicableProperty<double> ParametricE94h { get; private set; }
            public ApplicableProperty<double> ParametricE94SPl { get; private set; }
            public ApplicableProperty<double> ParametricE94SPc { get; private set; }
            public ApplicableProperty<double> ParametricE94SPh { get; private set; }
            public ApplicableProperty<double> ParametricE00l { get; private set; }
            public ApplicableProperty<double> ParametricE00c { get; private set; }
            public ApplicableProperty<double> ParametricE00h { get; private set; }

            /// <summary>
            /// Writes each factor and its flag under the same key used when loading. The indexer
            /// adds or overwrites each entry, so afterwards the dictionary holds all eleven keys.
            /// </summary>
            public void ApplyTo(ParametricTable table, IDictionary<string, bool> modified)
            {
                table.ParametricCMCl = ParametricCMCl.Value;
                modified["ID_PARAM_LCMC"] = ParametricCMCl.Modified;
                table.ParametricCMCc = ParametricCMCc.Value;
                modified["ID_PARAM_CCMC"] = ParametricCMCc.Modified;
                table.ParametricE94l = ParametricE94l.Value;
                modified["ID_PARAM_LDEST94"] = ParametricE94l.Modified;
                table.ParametricE94c = ParametricE94c.Value;
                modified["ID_PARAM_CDEST94"] = ParametricE94c.Modified;
                table.ParametricE94h = ParametricE94h.Value;
                modified["ID_PARAM_HDEST94"] = ParametricE94h.Modified;
                table.ParametricE94SPl = ParametricE94SPl.Value;
                modified["ID_PARAM_LDEST94SP"] = ParametricE94SPl.Modified;
                table.ParametricE94SPc = ParametricE94SPc.Value;
                modified["ID_PARAM_CDEST94SP"] = ParametricE94SPc.Modified;
                table.ParametricE94SPh = ParametricE94SPh.Value;
                modified["ID_PARAM_HDEST94SP"] = ParametricE94SPh.Modified;
                table.ParametricE00l = ParametricE00l.Value;
                modified["ID_PARAM_LDE00"] = ParametricE00l.Modified;
                table.ParametricE00c = ParametricE00c.Value;
                modified["ID_PARAM_CDE00"] = ParametricE00c.Modified;
                table.ParametricE00h = ParametricE00h.Value;
                modified["ID_PARAM_HDE00"] = ParametricE00h.Modified;
            }

            /// <summary>
            /// True when any of the eleven factors is flagged.
            /// </summary>
            public bool IsModified()
            {
                return ParametricCMCl.Modified
                    || ParametricCMCc.Modified
                    || ParametricE94l.Modified
                    || ParametricE94c.Modified
                    || ParametricE94h.Modified
                    || ParametricE94SPl.Modified
                    || ParametricE94SPc.Modified
                    || ParametricE94SPh.Modified
                    || ParametricE00l.Modified
                    || ParametricE00c.Modified
                    || ParametricE00h.Modified;
            }
        }

        private InstrumentHandler myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// All three collections are created once here and later only cleared and refilled, so
        /// views built over them keep showing the current rows.
        /// </summary>
        public InstDefaultSettingsViewModel_M6(InstrumentHandler handler)
        {
            myHandler = handler;
            ObsIllmiToleranceDataTable = new ObservableCollection<ToleranceTableForDisplay>();
            ObsIllmi2ToleranceDataTable = new ObservableCollection<ToleranceTableForDisplay>();
            ParametricTable = new ObservableCollection<ParametricTableForDisplay>();
        }

        /// <summary>
        /// Tolerance rows of observer/illuminant 1; empty until the tolerance data has been read.
        /// </summary>
        public ObservableCollection<ToleranceTableForDisplay> ObsIllmiToleranceDataTable { get; private set; }

        /// <summary>
        /// Tolerance rows of observer/illuminant 2.
        /// </summary>
        public ObservableCollection<ToleranceTableForDisplay> ObsIllmi2ToleranceDataTable { get; private set; }

        /// <summary>
        /// Holds at most one row per DP angle, in DPM15 to DP110 order, and only for angles whose
        /// list has a table.
        /// </summary>
        public ObservableCollection<ParametricTableForDisplay> ParametricTable { get; private set; }

        /// <summary>
        /// Loads the parametric factors, and the tolerances unless an imported file holds none
        /// (the tolerance read from the instrument then stays).
        /// </summary>
        public void LoadDefaultSettings(InstSettingsData data, bool isImport)
        {
            // Without import the tolerance rows are always reloaded. On import only the
            // observer/illuminant 1 lists are checked: if all twelve are empty, the current rows
            // of both lists are kept; if any holds a table, both lists are reloaded.
            if (!isImport || ToleranceLists1(data).Any(list => list.Count > 0))
            {
                SetToleranceTables(data);
            }

            // Parametric rows are rebuilt on every load, import or not.
            ParametricTable.Clear();
            // Each angle name passed here must match a case in ApplyDefaultSettings, which uses it
            // to find the list to write back to.
            LoadParametric("DPM15",
                data.ParametricDPM15,
                data.Modifies.IsModifiedParametricDPM15);
            LoadParametric("DP15",
                data.ParametricDP15,
                data.Modifies.IsModifiedParametricDP15);
            LoadParametric("DP25",
                data.ParametricDP25,
                data.Modifies.IsModifiedParametricDP25);
            LoadParametric("DP45",
                data.ParametricDP45,
                data.Modifies.IsModifiedParametricDP45);
            LoadParametric("DP75",
                data.ParametricDP75,
                data.Modifies.IsModifiedParametricDP75);
            LoadParametric("DP110",
                data.ParametricDP110,
                data.Modifies.IsModifiedParametricDP110);
        }

        /// <summary>
        /// Refills the tolerance rows from data, e.g. after the tolerance data has been read.
        /// </summary>
        public void SetToleranceTables(InstSettingsData data)
        {
            // Each row collection is built only from its own twelve lists and twelve flag
            // dictionaries.
            LoadRows(ObsIllmiToleranceDataTable, ToleranceLists1(data), ToleranceModifies1(data));
            LoadRows(ObsIllmi2ToleranceDataTable, ToleranceLists2(data), ToleranceModifies2(data));
        }

        /// <summary>
        /// Writes the rows and their modified flags into the handler's settings data.
        /// </summary>
        public void ApplyDefaultSettings(ref List<string> errorMessageList)
        {
            // Writes into the handler's current settings data, which may not be the object last
            // loaded; tolerance rows are matched to it by item code.
            InstSettingsData data = myHandler.InstSettingsData;
            ApplyRows(ObsIllmiToleranceDataTable, ToleranceLists1(data), ToleranceModifies1(data));
            ApplyRows(ObsIllmi2ToleranceDataTable, ToleranceLists2(data), ToleranceModifies2(data));

            foreach (ParametricTableForDisplay row in ParametricTable)
            {
                List<ParametricTable> list;
                IDictionary<string, bool> modified;
                // Maps the row's angle name back to its list and flag dictionary; a name with no
                // case skips the row.
                switch (row.Angle)
                {
                    case "DPM15": list = data.ParametricDPM15; modified = data.Modifies.IsModifiedParametricDPM15; break;
                    case "DP15": list = data.ParametricDP15; modified = data.Modifies.IsModifiedParametricDP15; break;
                    case "DP25": list = data.ParametricDP25; modified = data.Modifies.IsModifiedParametricDP25; break;
                    case "DP45": list = data.ParametricDP45; modified = data.Modifies.IsModifiedParametricDP45; break;
                    case "DP75": list = data.ParametricDP75; modified = data.Modifies.IsModifiedParametricDP75; break;
                    case "DP110": list = data.ParametricDP110; modified = data.Modifies.IsModifiedParametricDP110; break;
                    default: continue;
                }
                // Only the first table of the list is written, as it is the only one loaded; an
                // empty list is left alone.
                if (list.Count > 0)
                {
                    row.ApplyTo(list[0], modified);
                }
            }
        }

        public bool IsModified()
        {
            // Example: a row whose DP45 upper limit alone is flagged gives true through
            // IsModifiedAngle(9); a tab with nothing flagged, or with no rows at all, gives false.
            return ObsIllmiToleranceDataTable.Concat(ObsIllmi2ToleranceDataTable).Any(row => Enumerable.Range(0, 12).Any(row.IsModifiedAngle))
                || ParametricTable.Any(row => row.IsModified());
        }

        /// <summary>
        /// An empty list adds no row, so that angle does not appear in ParametricTable and
        /// ApplyDefaultSettings never touches it.
        /// </summary>
        private void LoadParametric(string angle, List<ParametricTable> list, IDictionary<string, bool> modified)
        {
            if (list.Count > 0)
            {
                ParametricTable.Add(new ParametricTableForDisplay(angle, list[0], modified));
            }
        }

        /// <summary>
        /// One row a tolerance item, the items taken in the order they first appear in the angles.
        /// </summary>
        private static void LoadRows(ObservableCollection<ToleranceTableForDisplay> rows, IList<List<ToleranceTable>> lists, IList<IDictionary<string, bool>> modifieds)
        {
            // Clears and refills in place so views bound to the collection follow the new rows.
            rows.Clear();
            // Codes come from all twelve lists in the order first seen. Example: LM15 holding A
            // and B and L15 holding B and C give rows A, B, C in that order; row C gets a blank
            // LM15 table and row A a blank L15 table.
            foreach (string code in lists.SelectMany(list => list).Select(table => table.ItemCode).Distinct())
            {
                // A code missing from an angle list gets a blank table built from the code alone,
                // so every row has twelve tables. ApplyRows finds no table there and never writes
                // the blank back. With duplicate codes in one list, only the first is used.
                var tables = lists.Select(list => list.FirstOrDefault(table => table.ItemCode == code) ?? new ToleranceTable(code)).ToList();
                // Flags follow the same angle order; a null dictionary or a missing code reads as
                // unmodified.
                var flags = modifieds.Select(modified => IsModifiedItem(modified, code)).ToList();
                rows.Add(new ToleranceTableForDisplay(code, tables, flags));
            }
        }

        /// <summary>
        /// For each row and each angle, copies the row's values into the first table carrying the
        /// row's item code and stores that angle's flag; an angle list without the code is skipped,
        /// flag included.
        /// </summary>
        private static void ApplyRows(ObservableCollection<ToleranceTableForDisplay> rows, IList<List<ToleranceTable>> lists, IList<IDictionary<string, bool>> modifieds)
        {
            foreach (ToleranceTableForDisplay row in rows)
            {
                for (int angle = 0; angle < lists.Count; angle++)
                {
                    ToleranceTable table = lists[angle].FirstOrDefault(t => t.ItemCode == row.ItemCode);
                    if (table == null)
                    {
                        continue;
                    }
                    // The same angle index selects the list, the dictionary and the row's values,
                    // so the order of the lists must match GetTable.
                    ToleranceTable shown = row.GetTable(angle);
                    table.UpperLimit = shown.UpperLimit;
                    table.LowerLimit = shown.LowerLimit;
                    table.IsUpperActive = shown.IsUpperActive;
                    table.IsLowerActive = shown.IsLowerActive;
                    // The indexer adds the flag for a new code or overwrites the old one.
                    modifieds[angle][row.ItemCode] = row.IsModifiedAngle(angle);
                }
            }
        }

        /// <summary>
        /// This order fixes the angle index used everywhere: LM15 to L110 are 0 to 5, DPM15 to
        /// DP110 are 6 to 11. Changing it without changing GetTable and IsModifiedAngle would pair
        /// values with the wrong angle.
        /// </summary>
        private static IList<List<ToleranceTable>> ToleranceLists1(InstSettingsData data)
        {
            return new List<List<ToleranceTable>>
            {
                data.ObsIllmi1DefaultToleranceLM15,
                data.ObsIllmi1DefaultToleranceL15,
                data.ObsIllmi1DefaultToleranceL25,
                data.ObsIllmi1DefaultToleranceL45,
                data.ObsIllmi1DefaultToleranceL75,
                data.ObsIllmi1DefaultToleranceL110,
                data.ObsIllmi1DefaultToleranceDPM15,
                data.ObsIllmi1DefaultToleranceDP15,
                data.ObsIllmi1DefaultToleranceDP25,
                data.ObsIllmi1DefaultToleranceDP45,
                data.ObsIllmi1DefaultToleranceDP75,
                data.ObsIllmi1DefaultToleranceDP110
            };
        }

        /// <summary>
        /// Must list the flag dictionaries in the same angle order as ToleranceLists1, since
        /// LoadRows and ApplyRows pair them by index.
        /// </summary>
        private static IList<IDictionary<string, bool>> ToleranceModifies1(InstSettingsData data)
        {
            return new List<IDictionary<string, bool>>
            {
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceL15,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceL25,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceL45,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceL75,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceL110,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75,
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110
            };
        }

        /// <summary>
        /// Same angle order as ToleranceLists1, for observer/illuminant 2.
        /// </summary>
        private static IList<List<ToleranceTable>> ToleranceLists2(InstSettingsData data)
        {
            return new List<List<ToleranceTable>>
            {
                data.ObsIllmi2DefaultToleranceLM15,
                data.ObsIllmi2DefaultToleranceL15,
                data.ObsIllmi2DefaultToleranceL25,
                data.ObsIllmi2DefaultToleranceL45,
                data.ObsIllmi2DefaultToleranceL75,
                data.ObsIllmi2DefaultToleranceL110,
                data.ObsIllmi2DefaultToleranceDPM15,
                data.ObsIllmi2DefaultToleranceDP15,
                data.ObsIllmi2DefaultToleranceDP25,
                data.ObsIllmi2DefaultToleranceDP45,
                data.ObsIllmi2DefaultToleranceDP75,
                data.ObsIllmi2DefaultToleranceDP110
            };
        }

        /// <summary>
        /// Paired by index with ToleranceLists2, in the same angle order.
        /// </summary>
        private static IList<IDictionary<string, bool>> ToleranceModifies2(InstSettingsData data)
        {
            return new List<IDictionary<string, bool>>
            {
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceL15,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceL25,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceL45,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceL75,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceL110,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75,
                data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110
            };
        }

        /// <summary>
        /// Only a stored true counts, so null dictionaries and absent codes read as unmodified.
        /// </summary>
        private static bool IsModifiedItem(IDictionary<string, bool> modified, string code)
        {
            bool value;
            return modified != null && modified.TryGetValue(code, out value) && value;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
