/*
 * Holds the SCI and SCE tolerance rows of one default area, each row pairing the item's settings
 * from list 1 with the same item from list 2. LoadDefaultSettings rebuilds both row collections
 * from a DefaultToleranceData and its modified dictionaries. ApplyDefaultSettings writes the row
 * values and flags back into those tables and dictionaries, matching rows by item code. A row's
 * modified state comes from its ApplicableProperty values, and IsModified combines every row.
 * Apply only walks rows that already exist, so Load must run first or nothing is written.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of one default tolerance area of the CM-700d: the SCI and SCE tolerance rows,
    /// each pairing observer/illuminant 1 and 2, loaded from and written to a DefaultToleranceData.
    /// </summary>
    public class InstDefaultSettingsViewSubModel_700d : INotifyPropertyChanged
    {
        /// <summary>
        /// One tolerance item as shown in the tolerance list.
        /// </summary>
        public class ToleranceTableForDisplay
        {
            /// <summary>
            /// table1 is read before any null check, so it must not be null; table2 may be null.
            /// modified1 and modified2 seed all four properties of their set, so one flag marks the
            /// whole set as modified.
            /// </summary>
            public ToleranceTableForDisplay(ToleranceTable700d table1, bool modified1, ToleranceTable700d table2, bool modified2)
            {
                ItemCode = table1.ItemCode;
                DisplayText = ResourceConverter.LocalResourceConvert(table1.ItemCode);
                UpperLimit1 = new ApplicableProperty<double>(table1.UpperLimit, modified1);
                LowerLimit1 = new ApplicableProperty<double>(table1.LowerLimit, modified1);
                IsUpperActive1 = new ApplicableProperty<bool>(table1.IsUpperActive, modified1);
                IsLowerActive1 = new ApplicableProperty<bool>(table1.IsLowerActive, modified1);
                // LoadRows passes null when list 2 has no item with this code; a fresh table with
                // the same code still gives the second set of properties starting values.
                table2 = table2 ?? new ToleranceTable700d(ItemCode);
                UpperLimit2 = new ApplicableProperty<double>(table2.UpperLimit, modified2);
                LowerLimit2 = new ApplicableProperty<double>(table2.LowerLimit, modified2);
                IsUpperActive2 = new ApplicableProperty<bool>(table2.IsUpperActive, modified2);
                IsLowerActive2 = new ApplicableProperty<bool>(table2.IsLowerActive, modified2);
                // Limits step by 0.01 and show two decimals, so an upper limit of 1.5 displays as
                // "1.50".
                DecimalIncrement = 0.01;
                DecimalFormatString = "F2";
            }

            public string ItemCode { get; private set; }
            public string DisplayText { get; private set; }
            public ApplicableProperty<double> UpperLimit1 { get; private set; }
            public ApplicableProperty<double> LowerLimit1 { get; private set; }
            public ApplicableProperty<bool> IsUpperActive1 { get; private set; }
            public ApplicableProperty<bool> IsLowerActive1 { get; private set; }
            public ApplicableProperty<double> UpperLimit2 { get; private set; }
            public ApplicableProperty<double> LowerLimit2 { get; private set; }
            public ApplicableProperty<bool> IsUpperActive2 { get; private set; }
            public ApplicableProperty<bool> IsLowerActive2 { get; private set; }
            public double DecimalIncrement { get; private set; }
            public string DecimalFormatString { get; private set; }

            /// <summary>
            /// True as soon as any one of the four set-1 properties reports Modified; IsModified2
            /// does the same for set 2.
            /// </summary>
            public bool IsModified1
            {
                get { return UpperLimit1.Modified || LowerLimit1.Modified || IsUpperActive1.Modified || IsLowerActive1.Modified; }
            }

            public bool IsModified2
            {
                get { return UpperLimit2.Modified || LowerLimit2.Modified || IsUpperActive2.Modified || IsLowerActive2.Modified; }
            }
        }

        private CM700dInstrumentHandler myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public InstDefaultSettingsViewSubModel_700d(CM700dInstSettingsData.DefaultAreaKeyEnum key, CM700dInstrumentHandler handler)
        {
            DefaultAreaKey = key;
            myHandler = handler;
            SCIToleranceDataTable = new ObservableCollection<ToleranceTableForDisplay>();
            SCEToleranceDataTable = new ObservableCollection<ToleranceTableForDisplay>();
        }

        public CM700dInstSettingsData.DefaultAreaKeyEnum DefaultAreaKey { get; }

        public ObservableCollection<ToleranceTableForDisplay> SCIToleranceDataTable { get; }

        public ObservableCollection<ToleranceTableForDisplay> SCEToleranceDataTable { get; }

        /// <summary>
        /// SCI rows load first, then SCE; each call replaces the whole content of its collection. A
        /// null modified dictionary reads as "nothing modified" through IsModifiedItem.
        /// </summary>
        public void LoadDefaultSettings(DefaultToleranceData toleranceData, DefaultToleranceDataModifies modified)
        {
            LoadRows(SCIToleranceDataTable, toleranceData.SCIDefaultToleranceData1, modified.IsModifiedSCIDefaultToleranceData1,
                toleranceData.SCIDefaultToleranceData2, modified.IsModifiedSCIDefaultToleranceData2);
            LoadRows(SCEToleranceDataTable, toleranceData.SCEDefaultToleranceData1, modified.IsModifiedSCEDefaultToleranceData1,
                toleranceData.SCEDefaultToleranceData2, modified.IsModifiedSCEDefaultToleranceData2);
        }

        /// <summary>
        /// Writes into the tables of the given toleranceData in place and stores each row's flags
        /// in the given dictionaries, so the caller's objects carry the result.
        /// </summary>
        public void ApplyDefaultSettings(DefaultToleranceData toleranceData, DefaultToleranceDataModifies modified)
        {
            ApplyRows(SCIToleranceDataTable, toleranceData.SCIDefaultToleranceData1, modified.IsModifiedSCIDefaultToleranceData1,
                toleranceData.SCIDefaultToleranceData2, modified.IsModifiedSCIDefaultToleranceData2);
            ApplyRows(SCEToleranceDataTable, toleranceData.SCEDefaultToleranceData1, modified.IsModifiedSCEDefaultToleranceData1,
                toleranceData.SCEDefaultToleranceData2, modified.IsModifiedSCEDefaultToleranceData2);
        }

        /// <summary>
        /// Any stops at the first modified row; with both collections empty the result is false.
        /// </summary>
        public bool IsModified()
        {
            return SCIToleranceDataTable.Concat(SCEToleranceDataTable).Any(row => row.IsModified1 || row.IsModified2);
        }

        /// <summary>
        /// Rows follow the order of tables1, and an item that exists only in tables2 gets no row.
        /// If tables2 holds the same code twice, FirstOrDefault pairs the first one.
        /// </summary>
        private static void LoadRows(ObservableCollection<ToleranceTableForDisplay> rows,
            List<ToleranceTable700d> tables1, IDictionary<string, bool> modified1,
            List<ToleranceTable700d> tables2, IDictionary<string, bool> modified2)
        {
            // Clearing keeps the same collection instance, which the sub view's list views were
            // built over, so a reload shows in place instead of appending to the old rows.
            rows.Clear();
            foreach (ToleranceTable700d table1 in tables1)
            {
                rows.Add(new ToleranceTableForDisplay(table1, IsModifiedItem(modified1, table1.ItemCode),
                    tables2.FirstOrDefault(table => table.ItemCode == table1.ItemCode), IsModifiedItem(modified2, table1.ItemCode)));
            }
        }

        /// <summary>
        /// Rows find their tables by item code, not by position. If a code is missing from a list,
        /// that list and its flag stay untouched. Flags are overwritten with the row's current
        /// state, so a row that now reports unmodified turns an earlier true into false.
        /// </summary>
        private static void ApplyRows(ObservableCollection<ToleranceTableForDisplay> rows,
            List<ToleranceTable700d> tables1, IDictionary<string, bool> modified1,
            List<ToleranceTable700d> tables2, IDictionary<string, bool> modified2)
        {
            foreach (ToleranceTableForDisplay row in rows)
            {
                ToleranceTable700d table1 = tables1.FirstOrDefault(table => table.ItemCode == row.ItemCode);
                if (table1 != null)
                {
                    table1.UpperLimit = row.UpperLimit1.Value;
                    table1.LowerLimit = row.LowerLimit1.Value;
                    table1.IsUpperActive = row.IsUpperActive1.Value;
                    table1.IsLowerActive = row.IsLowerActive1.Value;
                    modified1[row.ItemCode] = row.IsModified1;
                }

                ToleranceTable700d table2 = tables2.FirstOrDefault(table => table.ItemCode == row.ItemCode);
                if (table2 != null)
                {
                    table2.UpperLimit = row.UpperLimit2.Value;
                    table2.LowerLimit = row.LowerLimit2.Value;
                    table2.IsUpperActive = row.IsUpperActive2.Value;
                    table2.IsLowerActive = row.IsLowerActive2.Value;
                    modified2[row.ItemCode] = row.IsModified2;
                }
            }
        }

        /// <summary>
        /// A null dictionary or a missing code counts as unmodified; with {"A": true}, code "A"
        /// gives true and code "B" gives false.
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
