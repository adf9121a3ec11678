/*
 * Carries the CM-5 measurement conditions between the instrument handler and a WPF settings page.
 * Construction copies the handler's five option lists into combo box tables.
 * LoadMeasureConditionSettings turns each stored code into a position in its table and wraps it in
 * an ApplicableProperty, together with the modified flag saved in the data; the two averages are
 * wrapped as they are. ApplyMeasureConditionSettings maps positions back to item codes and writes
 * them, the averages and all seven modified flags into the handler's InstSettingsData. Load must
 * run before IsModified or Apply, because the seven properties stay null until it does.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-5 / CR-5 measurement settings tab: loads the measurement conditions from
    /// CM5InstSettingsData and writes them, with their modified flags, into the handler's data.
    /// </summary>
    public class InstMeasurementSettingsViewModel_CM5 : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the option lists read at construction and owns the InstSettingsData that Apply
        /// writes into; Load instead reads whatever data object it is handed.
        /// </summary>
        private CM5InstrumentHandler _myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public InstMeasurementSettingsViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;
            MeasurementTypeTable = new ObservableCollection<ComboBoxItem>();
            MeasurementAreaTable = new ObservableCollection<ComboBoxItem>();
            SpecularComponentTable = new ObservableCollection<ComboBoxItem>();
            ShutterStatusTable = new ObservableCollection<ComboBoxItem>();
            CalibrationModeTable = new ObservableCollection<ComboBoxItem>();
            // The tables are filled now, before any Load, because the IndexFor calls in Load
            // search these tables and so need the handler's options already in place.
            LoadComboBoxItems();
        }

        // Combobox
        public ObservableCollection<ComboBoxItem> MeasurementTypeTable { get; private set; }
        public ObservableCollection<ComboBoxItem> MeasurementAreaTable { get; private set; }
        public ObservableCollection<ComboBoxItem> SpecularComponentTable { get; private set; }
        public ObservableCollection<ComboBoxItem> ShutterStatusTable { get; private set; }
        public ObservableCollection<ComboBoxItem> CalibrationModeTable { get; private set; }

        /// <summary>
        /// All seven ApplicableProperty values are new instances on every Load; their private
        /// setters raise no change event, so the page learns of them only through the notification
        /// at the end of Load.
        /// </summary>
        public ApplicableProperty<int> SelectedMeasurementTypeIndex { get; private set; }
        public ApplicableProperty<int> SelectedMeasurementAreaIndex { get; private set; }
        public ApplicableProperty<int> SelectedSpecularComponentIndex { get; private set; }
        public ApplicableProperty<int> SelectedShutterStatusIndex { get; private set; }
        public ApplicableProperty<int> SelectedCalibrationModeIndex { get; private set; }
        /// <summary>
        /// The two averages are plain numbers copied straight from the data, with no table lookup
        /// in either direction.
        /// </summary>
        public ApplicableProperty<int> MeasurementAutoAverage { get; private set; }
        public ApplicableProperty<int> MeasurementManualAverage { get; private set; }

        public void LoadMeasureConditionSettings(CM5InstSettingsData settingsData)
        {
            // IndexFor converts the stored code into its position in the matching table; the
            // second argument passes on the modified flag recorded in the data, so a setting
            // already marked as changed stays marked after Load.
            SelectedMeasurementTypeIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.MeasurementType, MeasurementTypeTable), settingsData.Modifies.IsModifiedMeasurementType);
            SelectedMeasurementAreaIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.MeasurementArea, MeasurementAreaTable), settingsData.Modifies.IsModifiedMeasurementArea);
            SelectedSpecularComponentIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.SpecularComponent, SpecularComponentTable), settingsData.Modifies.IsModifiedSpecularComponent);
            SelectedShutterStatusIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.ShutterSetatus, ShutterStatusTable), settingsData.Modifies.IsModifiedShutterSetatus);
            SelectedCalibrationModeIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.CalibrationMode, CalibrationModeTable), settingsData.Modifies.IsModifiedCalibrationMode);
            MeasurementAutoAverage = new ApplicableProperty<int>(settingsData.MeasurementAutoAverage, settingsData.Modifies.IsModifiedMeasurementAutoAverage);
            MeasurementManualAverage = new ApplicableProperty<int>(settingsData.MeasurementManualAverage, settingsData.Modifies.IsModifiedMeasurementManualAverage);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        public void ApplyMeasureConditionSettings()
        {
            // Each selected position is mapped back to the ComboBoxItem at that place and its
            // ItemCode is stored, the reverse of the IndexFor lookup in Load; ElementAtOrDefault
            // returns the default value rather than throwing when the position lies outside the
            // table.
            _myHandler.InstSettingsData.MeasurementType = MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex.Value).ItemCode;
            _myHandler.InstSettingsData.MeasurementArea = MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex.Value).ItemCode;
            _myHandler.InstSettingsData.SpecularComponent = SpecularComponentTable.ElementAtOrDefault(SelectedSpecularComponentIndex.Value).ItemCode;
            _myHandler.InstSettingsData.ShutterSetatus = ShutterStatusTable.ElementAtOrDefault(SelectedShutterStatusIndex.Value).ItemCode;
            _myHandler.InstSettingsData.CalibrationMode = CalibrationModeTable.ElementAtOrDefault(SelectedCalibrationModeIndex.Value).ItemCode;
            _myHandler.InstSettingsData.MeasurementAutoAverage = MeasurementAutoAverage.Value;
            _myHandler.InstSettingsData.MeasurementManualAverage = MeasurementManualAverage.Value;
            // Flags are written after the values, and all seven are copied, so an unmodified
            // property also clears any flag the handler's data still held.
            ApplySettingModifies(_myHandler.InstSettingsData);
        }

        public bool IsModified()
        {
            // Returns at the first modified property; the result is false only when all seven
            // report unmodified.
            if (SelectedMeasurementTypeIndex.Modified) return true;
            if (SelectedMeasurementAreaIndex.Modified) return true;
            if (SelectedSpecularComponentIndex.Modified) return true;
            if (SelectedShutterStatusIndex.Modified) return true;
            if (SelectedCalibrationModeIndex.Modified) return true;
            if (MeasurementAutoAverage.Modified) return true;
            if (MeasurementManualAverage.Modified) return true;

            return false;
        }

        private void ApplySettingModifies(CM5InstSettingsData settingsData)
        {
            // Each flag pairs one-to-one with a property; a new setting needs an entry here, in
            // Load and in IsModified to keep the three consistent.
            settingsData.Modifies.IsModifiedMeasurementType = SelectedMeasurementTypeIndex.Modified;
            settingsData.Modifies.IsModifiedMeasurementArea = SelectedMeasurementAreaIndex.Modified;
            settingsData.Modifies.IsModifiedSpecularComponent = SelectedSpecularComponentIndex.Modified;
            settingsData.Modifies.IsModifiedShutterSetatus = SelectedShutterStatusIndex.Modified;
            settingsData.Modifies.IsModifiedCalibrationMode = SelectedCalibrationModeIndex.Modified;
            settingsData.Modifies.IsModifiedMeasurementAutoAverage = MeasurementAutoAverage.Modified;
            settingsData.Modifies.IsModifiedMeasurementManualAverage = MeasurementManualAverage.Modified;
        }


        private void LoadComboBoxItems()
        {
            // Items are appended in the handler's order, so the index a combo box reports equals
            // the position in the handler's list; only the constructor calls this, so each table
            // is filled once.
            foreach (string item in _myHandler.MeasurementTypeTable)
            {
                MeasurementTypeTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.MeasurementAreaTable)
            {
                MeasurementAreaTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.SpecularComponentTable)
            {
                SpecularComponentTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.ShutterStatusTable)
            {
                ShutterStatusTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.CalibrationModeTable)
            {
                CalibrationModeTable.Add(new ComboBoxItem(item));
            }
        }


        protected void OnPropertyChanged(string name)
        {
            // A null name, as Load passes, tells WPF bindings that every property may have
            // changed; with no subscriber the call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
