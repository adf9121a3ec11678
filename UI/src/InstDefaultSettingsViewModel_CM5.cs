/*
 * Turns each default tolerance table of the settings data into an editable row and writes edited
 * rows back with one modified flag per item. LoadDefaultSettings rebuilds the rows in the data's
 * order. ApplyDefaultSettings then matches them by item code against the handler's current
 * settings data. IsModified reports whether any row holds a flagged value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-5 / CR-5 default tolerance tab: one row for each tolerance item of
    /// CM5InstSettingsData.DefaultTolerance, written back with its modified flag.
    /// </summary>
    public class InstDefaultSettingsViewModel_CM5 : INotifyPropertyChanged
    {
        /// <summary>
        /// One tolerance item as shown in the tolerance list.
        /// </summary>
        public class ToleranceTableForDisplay
        {
            /// <summary>
            /// All four values start with the single stored flag for this item, so they begin
            /// flagged or unflagged together.
            /// </summary>
            public ToleranceTableForDisplay(ToleranceTableCM5 table, bool modified)
            {
                ItemCode = table.ItemCode;
                DisplayText = ResourceConverter.LocalResourceConvert(table.ItemCode);
                UpperLimit = new ApplicableProperty<double>(table.UpperLimit, modified);
                LowerLimit = new ApplicableProperty<double>(table.LowerLimit, modified);
                IsUpperActive = new ApplicableProperty<bool>(table.IsUpperActive, modified);
                IsLowerActive = new ApplicableProperty<bool>(table.IsLowerActive, modified);
                DecimalIncrement = 0.01;
                DecimalFormatString = "F2";
            }

            public string ItemCode { get; private set; }
            public string DisplayText { get; private set; }
            public ApplicableProperty<double> UpperLimit { get; private set; }
            public ApplicableProperty<double> LowerLimit { get; private set; }
            public ApplicableProperty<bool> IsUpperActive { get; private set; }
            public ApplicableProperty<bool> IsLowerActive { get; private set; }
            public double DecimalIncrement { get; private set; }
            public string DecimalFormatString { get; private set; }

            /// <summary>
            /// Any one flagged value marks the whole item; this is the flag ApplyDefaultSettings
            /// stores for the item.
            /// </summary>
            public bool IsModified
            {
                get { return UpperLimit.Modified || LowerLimit.Modified || IsUpperActive.Modified || IsLowerActive.Modified; }
            }
        }

        private CM5InstrumentHandler _myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public InstDefaultSettingsViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;
            // Created once: the tolerance list is built over this collection before the data loads.
            ToleranceDataTable = new ObservableCollection<ToleranceTableForDisplay>();
        }

        public ObservableCollection<ToleranceTableForDisplay> ToleranceDataTable { get; private set; }

        /// <summary>
        /// Clears the collection rather than replacing it, so views built over it see the new rows.
        /// A code missing from the flag dictionary leaves modified false.
        /// </summary>
        public void LoadDefaultSettings(CM5InstSettingsData settingsData)
        {
            ToleranceDataTable.Clear();
            foreach (ToleranceTableCM5 table in settingsData.DefaultTolerance)
            {
                bool modified;
                settingsData.Modifies.IsModifiedDefaultTolerance.TryGetValue(table.ItemCode, out modified);
                ToleranceDataTable.Add(new ToleranceTableForDisplay(table, modified));
            }
        }

        /// <summary>
        /// Rows are matched by item code to the first table with that code; a row with no matching
        /// table is skipped and its flag left unwritten.
        /// </summary>
        public void ApplyDefaultSettings()
        {
            CM5InstSettingsData data = _myHandler.InstSettingsData;
            foreach (ToleranceTableForDisplay row in ToleranceDataTable)
            {
                ToleranceTableCM5 table = data.DefaultTolerance.FirstOrDefault(t => t.ItemCode == row.ItemCode);
                if (table == null)
                {
                    continue;
                }
                table.UpperLimit = row.UpperLimit.Value;
                table.LowerLimit = row.LowerLimit.Value;
                table.IsUpperActive = row.IsUpperActive.Value;
                table.IsLowerActive = row.IsLowerActive.Value;
                // The indexer adds the flag when the code is new and overwrites it otherwise.
                data.Modifies.IsModifiedDefaultTolerance[row.ItemCode] = row.IsModified;
            }
        }

        public bool IsModified()
        {
            // An empty row list gives false.
            return ToleranceDataTable.Any(row => row.IsModified);
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
