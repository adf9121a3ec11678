/*
 * Loads the CM-M6 display settings into ApplicableProperty values carrying their modified flags,
 * and writes them back to the handler's InstSettingsData. The constructor fills the display data
 * choices from the handler's capability list, and the selected choice is kept as a position in
 * that list. LoadDisplayConditionSettings must run before ApplyDisplayConditionSettings or
 * IsModified, because every property is null until it does. Load reads from the InstSettingsData
 * it is given, while Apply always writes to the handler's own InstSettingsData. After loading,
 * PropertyChanged is raised with a null name.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-M6 display condition tab: the display data and which result views
    /// the instrument shows.
    /// </summary>
    public class InstDisplayConditionViewModel_M6 : INotifyPropertyChanged
    {
        private InstrumentHandler _myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The choice list is built once here; the display properties stay null until the settings
        /// are loaded.
        /// </summary>
        public InstDisplayConditionViewModel_M6(InstrumentHandler handler)
        {
            _myHandler = handler;
            DisplayDataTable = new ObservableCollection<ComboBoxItem>();
            LoadComboBoxItems();
        }

        // Combobox
        public ObservableCollection<ComboBoxItem> DisplayDataTable { get; private set; }

        /// <summary>
        /// Holds a position in DisplayDataTable rather than an item code; Apply turns it back into
        /// a code through that list.
        /// </summary>
        public ApplicableProperty<int> SelectedDisplayDataIndex { get; private set; }
        public ApplicableProperty<bool> IsDisplayAbs { get; private set; }
        public ApplicableProperty<bool> IsDisplayDif { get; private set; }
        public ApplicableProperty<bool> IsDisplayAbsDif { get; private set; }
        public ApplicableProperty<bool> IsDisplayPassFail { get; private set; }
        public ApplicableProperty<bool> IsDisplayCustom { get; private set; }
        public ApplicableProperty<bool> IsDisplayAbsGraph { get; private set; }
        public ApplicableProperty<bool> IsDisplayDifGraph { get; private set; }
        public ApplicableProperty<bool> IsDisplaySpecGraph { get; private set; }
        public ApplicableProperty<bool> IsDisplayMI { get; private set; }
        public ApplicableProperty<bool> IsDisplayLineGraph { get; private set; }

        /// <summary>
        /// Each property is replaced by a new instance, so edits made since the last load are
        /// dropped and only the loaded flags remain.
        /// </summary>
        public void LoadDisplayConditionSettings(InstSettingsData settingsData, CapabilityofSettingItemList capabilityofSettingItemList)
        {
            // The stored code becomes a position in DisplayDataTable, since Apply later uses the
            // value to index that same list.
            SelectedDisplayDataIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.DisplayData, DisplayDataTable), settingsData.Modifies.IsModifiedDisplayData);
            IsDisplayAbs = new ApplicableProperty<bool>(settingsData.IsDisplayAbs, settingsData.Modifies.IsModifiedIsDisplayAbs);
            IsDisplayDif = new ApplicableProperty<bool>(settingsData.IsDisplayDif, settingsData.Modifies.IsModifiedIsDisplayDif);
            IsDisplayAbsDif = new ApplicableProperty<bool>(settingsData.IsDisplayAbsDif, settingsData.Modifies.IsModifiedIsDisplayAbsDif);
            IsDisplayPassFail = new ApplicableProperty<bool>(settingsData.IsDisplayPassFail, settingsData.Modifies.IsModifiedIsDisplayPassFail);
            IsDisplayCustom = new ApplicableProperty<bool>(settingsData.IsDisplayCustom, settingsData.Modifies.IsModifiedIsDisplayCustom);
            IsDisplayAbsGraph = new ApplicableProperty<bool>(settingsData.IsDisplayAbsGraph, settingsData.Modifies.IsModifiedIsDisplayAbsGraph);
            IsDisplayDifGraph = new ApplicableProperty<bool>(settingsData.IsDisplayDifGraph, settingsData.Modifies.IsModifiedIsDisplayDifGraph);
            IsDisplaySpecGraph = new ApplicableProperty<bool>(settingsData.IsDisplaySpecGraph, settingsData.Modifies.IsModifiedIsDisplaySpecGraph);
            IsDisplayMI = new ApplicableProperty<bool>(settingsData.IsDisplayMI, settingsData.Modifies.IsModifiedIsDisplayMI);
            IsDisplayLineGraph = new ApplicableProperty<bool>(settingsData.IsDisplayLineGraph, settingsData.Modifies.IsModifiedIsDisplayLineGraph);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        public void ApplyDisplayConditionSettings()
        {
            // The index must be a valid position: ElementAtOrDefault returns null beyond the list,
            // and reading ItemCode from null throws. With items A, B, C and index 1, B's code is
            // written.
            _myHandler.InstSettingsData.DisplayData = DisplayDataTable.ElementAtOrDefault(SelectedDisplayDataIndex.Value).ItemCode;
            _myHandler.InstSettingsData.IsDisplayAbs = IsDisplayAbs.Value;
            _myHandler.InstSettingsData.IsDisplayDif = IsDisplayDif.Value;
            _myHandler.InstSettingsData.IsDisplayAbsDif = IsDisplayAbsDif.Value;
            _myHandler.InstSettingsData.IsDisplayPassFail = IsDisplayPassFail.Value;
            _myHandler.InstSettingsData.IsDisplayCustom = IsDisplayCustom.Value;
            _myHandler.InstSettingsData.IsDisplayAbsGraph = IsDisplayAbsGraph.Value;
            _myHandler.InstSettingsData.IsDisplayDifGraph = IsDisplayDifGraph.Value;
            _myHandler.InstSettingsData.IsDisplaySpecGraph = IsDisplaySpecGraph.Value;
            _myHandler.InstSettingsData.IsDisplayMI = IsDisplayMI.Value;
            _myHandler.InstSettingsData.IsDisplayLineGraph = IsDisplayLineGraph.Value;
            // Flags are copied after the values so that the settings data and its Modifies
            // describe the same edits.
            ApplySettingModifies(_myHandler.InstSettingsData);
        }

        /// <summary>
        /// Stops at the first modified property; the order of the checks does not change the
        /// result.
        /// </summary>
        public bool IsModified()
        {
            if (SelectedDisplayDataIndex.Modified) return true;
            if (IsDisplayAbs.Modified) return true;
            if (IsDisplayDif.Modified) return true;
            if (IsDisplayAbsDif.Modified) return true;
            if (IsDisplayPassFail.Modified) return true;
            if (IsDisplayCustom.Modified) return true;
            if (IsDisplayAbsGraph.Modified) return true;
            if (IsDisplayDifGraph.Modified) return true;
            if (IsDisplaySpecGraph.Modified) return true;
            if (IsDisplayMI.Modified) return true;
            if (IsDisplayLineGraph.Modified) return true;

            return false;
        }

        /// <summary>
        /// Every flag is overwritten, so a property that reports unmodified clears a flag that was
        /// set before.
        /// </summary>
        private void ApplySettingModifies(InstSettingsData settingsData)
        {
            settingsData.Modifies.IsModifiedDisplayData = SelectedDisplayDataIndex.Modified;
            settingsData.Modifies.IsModifiedIsDisplayAbs = IsDisplayAbs.Modified;
            settingsData.Modifies.IsModifiedIsDisplayDif = IsDisplayDif.Modified;
            settingsData.Modifies.IsModifiedIsDisplayAbsDif = IsDisplayAbsDif.Modified;
            settingsData.Modifies.IsModifiedIsDisplayPassFail = IsDisplayPassFail.Modified;
            settingsData.Modifies.IsModifiedIsDisplayCustom = IsDisplayCustom.Modified;
            settingsData.Modifies.IsModifiedIsDisplayAbsGraph = IsDisplayAbsGraph.Modified;
            settingsData.Modifies.IsModifiedIsDisplayDifGraph = IsDisplayDifGraph.Modified;
            settingsData.Modifies.IsModifiedIsDisplaySpecGraph = IsDisplaySpecGraph.Modified;
            settingsData.Modifies.IsModifiedIsDisplayMI = IsDisplayMI.Modified;
            settingsData.Modifies.IsModifiedIsDisplayLineGraph = IsDisplayLineGraph.Modified;
        }


        /// <summary>
        /// Runs only from the constructor, so items are added once; their order follows the
        /// capability list and defines what each selected index means.
        /// </summary>
        private void LoadComboBoxItems()
        {
            foreach (string item in _myHandler.CapabilityofSettingItemList.DisplayDataTable)
            {
                DisplayDataTable.Add(new ComboBoxItem(item));
            }
        }


        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
