/*
 * Turns the default tolerance lists of the settings data into editable rows and writes the edited
 * rows back. Each row joins one item's table from the first list with the same item's table from
 * the second list. Each value carries a modified flag seeded from the stored flag dictionaries.
 * ApplyDefaultSettings matches rows by item code against the handler's current InstSettingsData,
 * so it expects rows loaded by LoadDefaultSettings from the same settings. On instruments without
 * the SCI/SCE function the two row collections are one object, and the SCI lists are neither read
 * nor written.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the default tolerance tab of the SDK models (CM-16d ... CM-26dG).
    /// Each row pairs one tolerance item for observer/illuminant 1 and 2. ToleranceDataTable
    /// shows the plain default tolerance; SCIEToleranceDataTable shows the SCI tolerance on
    /// instruments that set SCI/SCE, and is the same rows as ToleranceDataTable otherwise.
    /// </summary>
    public class InstDefaultSettingsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One tolerance item as shown in the tolerance list.
        /// </summary>
        public class ToleranceTableForDisplay
        {
            /// <summary>
            /// Both columns take the item code of table1; table2 is the same item found by code in
            /// the second list and may be null. Every property of a column starts with that
            /// column's single stored flag, so the four values of a column begin flagged or
            /// unflagged together.
            /// </summary>
            public ToleranceTableForDisplay(ToleranceTable table1, IDictionary<string, bool> modified1,
                ToleranceTable table2, IDictionary<string, bool> modified2, bool isSelectedDefault, bool isModifiedSelectedDefault)
            {
                ItemCode = table1.ItemCode;
                // The display text is looked up by item code, not read from the table.
                DisplayText = ResourceConverter.LocalResourceConvert(table1.ItemCode);
                bool isModified1 = IsModifiedItem(modified1, ItemCode);
                bool isModified2 = IsModifiedItem(modified2, ItemCode);
                UpperLimit1 = new ApplicableProperty<double>(table1.UpperLimit, isModified1);
                LowerLimit1 = new ApplicableProperty<double>(table1.LowerLimit, isModified1);
                IsUpperActive1 = new ApplicableProperty<bool>(table1.IsUpperActive, isModified1);
                IsLowerActive1 = new ApplicableProperty<bool>(table1.IsLowerActive, isModified1);
                // A missing second table becomes a blank one built from the code alone, so the
                // second column always has properties to bind. ApplyRows finds no table for it in
                // the second list and so never writes it back.
                table2 = table2 ?? new ToleranceTable(ItemCode);
                UpperLimit2 = new ApplicableProperty<double>(table2.UpperLimit, isModified2);
                LowerLimit2 = new ApplicableProperty<double>(table2.LowerLimit, isModified2);
                IsUpperActive2 = new ApplicableProperty<bool>(table2.IsUpperActive, isModified2);
                IsLowerActive2 = new ApplicableProperty<bool>(table2.IsLowerActive, isModified2);
                // The selection flag belongs to neither column: it mirrors membership in the list
                // of selected item codes.
                IsSelectedDefault = new ApplicableProperty<bool>(isSelectedDefault, isModifiedSelectedDefault);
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
            public ApplicableProperty<bool> IsSelectedDefault { get; private set; }
            public double DecimalIncrement { get; private set; }
            public string DecimalFormatString { get; private set; }

            /// <summary>
            /// True when any of the four first-column values is flagged; ApplyRows stores this as
            /// the item's flag in the first modified dictionary.
            /// </summary>
            public bool IsModified1
            {
                get { return UpperLimit1.Modified || LowerLimit1.Modified || IsUpperActive1.Modified || IsLowerActive1.Modified; }
            }

            public bool IsModified2
            {
                get { return UpperLimit2.Modified || LowerLimit2.Modified || IsUpperActive2.Modified || IsLowerActive2.Modified; }
            }

            /// <summary>
            /// Only a stored true counts: a null dictionary, a dictionary without the code, or one
            /// mapping the code to false all give false.
            /// </summary>
            private static bool IsModifiedItem(IDictionary<string, bool> modified, string code)
            {
                bool value;
                return modified != null && modified.TryGetValue(code, out value) && value;
            }
        }

        #region Fields and Properties
        private InstrumentHandler myHandler;
        private string groupNameLeft = "SCI";
        private string groupNameRight = "SCE";

        public ObservableCollection<ToleranceTableForDisplay> ToleranceDataTable { get; private set; }
        public ObservableCollection<ToleranceTableForDisplay> SCIEToleranceDataTable { get; private set; }

        /// <summary>
        /// Setting raises PropertyChanged so a bound group header shows the new name.
        /// </summary>
        public string GroupNameLeft
        {
            get { return groupNameLeft; }
            set
            {
                groupNameLeft = value;
                OnPropertyChanged("GroupNameLeft");
            }
        }

        public string GroupNameRight
        {
            get { return groupNameRight; }
            set
            {
                groupNameRight = value;
                OnPropertyChanged("GroupNameRight");
            }
        }
        #endregion Fields and Properties

        /// <summary>
        /// The handler given here is the one whose InstSettingsData ApplyDefaultSettings later
        /// writes to. Its capability list decides once, at construction, whether
        /// SCIEToleranceDataTable is its own collection or the same one as ToleranceDataTable.
        /// </summary>
        public InstDefaultSettingsViewModel(InstrumentHandler handler)
        {
            myHandler = handler;
            ToleranceDataTable = new ObservableCollection<ToleranceTableForDisplay>();
            // Instruments that set SCI/SCE keep their tolerance in the SCI/SCE lists, as the
            // handler reads and writes it.
            SCIEToleranceDataTable = handler.CapabilityofSettingFunctionList.Contains(FunctionID.FUNCID_COND_SCIE)
                ? new ObservableCollection<ToleranceTableForDisplay>()
                : ToleranceDataTable;
        }

        #region Methods
        /// <summary>
        /// Refills the tolerance rows from settingData. The collections stay the same objects,
        /// so the tolerance lists the viewers built over them show the new rows.
        /// </summary>
        public void LoadDefaultSettings(InstSettingsData settingData)
        {
            // Rows follow the order of the first list; an item present only in the second list
            // gets no row.
            LoadRows(ToleranceDataTable, settingData, settingData.DefaultTorerance1, settingData.Modifies.IsModifiedDefaultTorerance1,
                settingData.DefaultTorerance2, settingData.Modifies.IsModifiedDefaultTorerance2);

            // When both properties hold one collection, loading the SCI lists would clear the rows
            // just loaded and replace them, so that step runs only when they differ.
            if (SCIEToleranceDataTable != ToleranceDataTable)
            {
                LoadRows(SCIEToleranceDataTable, settingData, settingData.SCIDefaultTorerance1, settingData.Modifies.IsModifiedSCIDefaultTorerance1,
                    settingData.SCIDefaultTorerance2, settingData.Modifies.IsModifiedSCIDefaultTorerance2);
            }
        }

        /// <summary>
        /// Writes the rows and their modified flags into the handler's settings data.
        /// </summary>
        public void ApplyDefaultSettings()
        {
            // The data comes from the handler, not from the object passed to LoadDefaultSettings,
            // so edits land in whatever settings object the handler holds now.
            InstSettingsData data = myHandler.InstSettingsData;
            ApplyRows(ToleranceDataTable, data.DefaultTorerance1, data.Modifies.IsModifiedDefaultTorerance1,
                data.DefaultTorerance2, data.Modifies.IsModifiedDefaultTorerance2);
            if (SCIEToleranceDataTable != ToleranceDataTable)
            {
                ApplyRows(SCIEToleranceDataTable, data.SCIDefaultTorerance1, data.Modifies.IsModifiedSCIDefaultTorerance1,
                    data.SCIDefaultTorerance2, data.Modifies.IsModifiedSCIDefaultTorerance2);
            }

            // The selected-code list is rewritten only after some selection was edited, so an
            // untouched selection keeps its stored list and flags.
            if (IsModifiedSelectedDefault())
            {
                // The list whose selection was edited decides; rows keep the instrument's order.
                var rows = ToleranceDataTable.Any(row => row.IsSelectedDefault.Modified) ? ToleranceDataTable : SCIEToleranceDataTable;
                // Example: rows A, B, C with B and C selected and only B's selection flagged give
                // DefaultToreranceId [B, C] and flags {A: false, B: true, C: false}. Item codes
                // must be unique within the rows, or ToDictionary throws.
                data.DefaultToreranceId = rows.Where(row => row.IsSelectedDefault.Value).Select(row => row.ItemCode).ToList();
                data.Modifies.IsModifiedDefaultToreranceId = rows.ToDictionary(row => row.ItemCode, row => row.IsSelectedDefault.Modified);
            }
        }

        public bool IsModified()
        {
            // Any flagged value in either column of either list, or any flagged selection, marks
            // the tab modified; when the two collections are one object its rows are checked twice
            // with the same result.
            return ToleranceDataTable.Any(row => row.IsModified1 || row.IsModified2)
                || SCIEToleranceDataTable.Any(row => row.IsModified1 || row.IsModified2)
                || IsModifiedSelectedDefault();
        }

        private bool IsModifiedSelectedDefault()
        {
            return ToleranceDataTable.Any(row => row.IsSelectedDefault.Modified)
                || SCIEToleranceDataTable.Any(row => row.IsSelectedDefault.Modified);
        }

        /// <summary>
        /// Clears and rebuilds the rows in place. Every row in both lists takes its selected state
        /// from the same DefaultToreranceId list and its selection flag from
        /// IsModifiedDefaultToreranceId; a code missing from that dictionary leaves isModifiedId
        /// false.
        /// </summary>
        private static void LoadRows(ObservableCollection<ToleranceTableForDisplay> rows, InstSettingsData settingData,
            List<ToleranceTable> tables1, IDictionary<string, bool> modified1,
            List<ToleranceTable> tables2, IDictionary<string, bool> modified2)
        {
            rows.Clear();
            foreach (ToleranceTable table1 in tables1)
            {
                bool isModifiedId;
                settingData.Modifies.IsModifiedDefaultToreranceId.TryGetValue(table1.ItemCode, out isModifiedId);
                // The second table is matched by code with FirstOrDefault: with duplicate codes
                // only the first match is used, and null is passed when nothing matches.
                rows.Add(new ToleranceTableForDisplay(table1, modified1,
                    tables2.FirstOrDefault(table => table.ItemCode == table1.ItemCode), modified2,
                    settingData.DefaultToreranceId.Contains(table1.ItemCode), isModifiedId));
            }
        }

        /// <summary>
        /// Writes each row back into the first table carrying its item code in each list; a list
        /// without that code is skipped for that row and its flag dictionary is left alone. The
        /// indexer adds the code's flag or overwrites it.
        /// </summary>
        private static void ApplyRows(ObservableCollection<ToleranceTableForDisplay> rows,
            List<ToleranceTable> tables1, IDictionary<string, bool> modified1,
            List<ToleranceTable> tables2, IDictionary<string, bool> modified2)
        {
            foreach (ToleranceTableForDisplay row in rows)
            {
                ToleranceTable table1 = tables1.FirstOrDefault(table => table.ItemCode == row.ItemCode);
                if (table1 != null)
                {
                    table1.UpperLimit = row.UpperLimit1.Value;
                    table1.LowerLimit = row.LowerLimit1.Value;
                    table1.IsUpperActive = row.IsUpperActive1.Value;
                    table1.IsLowerActive = row.IsLowerActive1.Value;
                    modified1[row.ItemCode] = row.IsModified1;
                }

                ToleranceTable table2 = tables2.FirstOrDefault(table => table.ItemCode == row.ItemCode);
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
        #endregion Methods

        #region notifyPropertyChanged
        /// <summary>
        /// Copying the event to a local before the null check means a handler removed between the
        /// check and the call cannot cause a null reference.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion notifyPropertyChanged
    }
}
