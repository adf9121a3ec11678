/*
 * Carries the CM-5 / CR-5 system settings between the instrument handler and a WPF settings page.
 * Construction fills four combo box tables from the handler's lists. LoadSystemSettings wraps
 * twenty-one settings in ApplicableProperty values with their saved flags and turns the four coded
 * choices into table positions. ApplySystemSettings converts positions back to codes and writes
 * every value and flag into the handler's InstSettingsData. IsModified reports whether any
 * property has changed. Load has to come before IsModified and Apply, which read the properties it
 * creates.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-5 / CR-5 system settings tab: loads the settings from CM5InstSettingsData
    /// and writes them, with their modified flags, into the handler's data.
    /// </summary>
    public class InstSystemSettingViewModel_CM5 : INotifyPropertyChanged
    {
        /// <summary>
        /// Provides the language, date format, file format and baudrate lists at construction and
        /// owns the InstSettingsData written by Apply.
        /// </summary>
        private CM5InstrumentHandler _myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public InstSystemSettingViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;
            LanguageTable = new ObservableCollection<ComboBoxItem>();
            DateFormatTable = new ObservableCollection<ComboBoxItem>();
            FileFormatTable = new ObservableCollection<ComboBoxItem>();
            BaudrateTable = new ObservableCollection<ComboBoxItem>();
            // The tables are filled here, ahead of any Load, because each index lookup in Load
            // searches them.
            LoadComboBoxItems();
        }

        // Combobox
        public ObservableCollection<ComboBoxItem> LanguageTable { get; private set; }
        public ObservableCollection<ComboBoxItem> DateFormatTable { get; private set; }
        public ObservableCollection<ComboBoxItem> FileFormatTable { get; private set; }
        public ObservableCollection<ComboBoxItem> BaudrateTable { get; private set; }

        /// <summary>
        /// Language and date format are held as positions in their tables; like every
        /// ApplicableProperty here, each is null until the first Load and is replaced on every
        /// later one.
        /// </summary>
        public ApplicableProperty<int> SelectedLanguageIndex { get; private set; }
        public ApplicableProperty<int> SelectedDateFormatIndex { get; private set; }
        /// <summary>
        /// A switch copied directly between the data and the page, with its own modified flag.
        /// </summary>
        public ApplicableProperty<bool> IsApplyPCDate { get; private set; }
        /// <summary>
        /// Brightness is the only plain number among these settings and passes through without a
        /// table.
        /// </summary>
        public ApplicableProperty<int> Brightness { get; private set; }
        public ApplicableProperty<int> SelectedUsbMemoryFileFormatIndex { get; private set; }
        public ApplicableProperty<bool> IsAutoPrintOn { get; private set; }
        /// <summary>
        /// A position in BaudrateTable; the properties after it are all switches copied as they
        /// are.
        /// </summary>
        public ApplicableProperty<int> SelectedBaudrateIndex { get; private set; }
        public ApplicableProperty<bool> IsSimpleWizardScreenOn { get; private set; }
        public ApplicableProperty<bool> IsAutoWhiteCalibrationOn { get; private set; }
        public ApplicableProperty<bool> IsPeriodicMessageOn { get; private set; }
        /// <summary>
        /// The nine IsKeySetting switches are independent of one another; each has its own value
        /// and modified flag in the data.
        /// </summary>
        public ApplicableProperty<bool> IsKeySettingMeasurement { get; private set; }
        public ApplicableProperty<bool> IsKeySettingPrint { get; private set; }
        public ApplicableProperty<bool> IsKeySettingCalibration { get; private set; }
        public ApplicableProperty<bool> IsKeySettingTargetSample { get; private set; }
        public ApplicableProperty<bool> IsKeySettingDetailList { get; private set; }
        public ApplicableProperty<bool> IsKeySettingMenu { get; private set; }
        public ApplicableProperty<bool> IsKeySettingCursor { get; private set; }
        public ApplicableProperty<bool> IsKeySettingEnterEdit { get; private set; }
        public ApplicableProperty<bool> IsKeySettingBack { get; private set; }
        public ApplicableProperty<bool> IsAutoTargetOn { get; private set; }
        public ApplicableProperty<bool> IsTargetProtectOn { get; private set; }

        public void LoadSystemSettings(CM5InstSettingsData settingsData)
        {
            // IndexFor turns the stored code into a position in the named table; the second
            // argument passes on the flag already recorded in the data, so a setting marked as
            // changed stays marked after Load.
            SelectedLanguageIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Language, LanguageTable), settingsData.Modifies.IsModifiedLanguage);
            SelectedDateFormatIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.DateFormat, DateFormatTable), settingsData.Modifies.IsModifiedDateFormat);
            IsApplyPCDate = new ApplicableProperty<bool>(settingsData.IsApplyPCDate, settingsData.Modifies.IsModifiedIsApplyPCDate);
            Brightness = new ApplicableProperty<int>(settingsData.Brightness, settingsData.Modifies.IsModifiedBrightness);
            // The USB memory file format is looked up in FileFormatTable, the one table whose name
            // differs from that of its property.
            SelectedUsbMemoryFileFormatIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.UsbMemoryFileFormat, FileFormatTable), settingsData.Modifies.IsModifiedUsbMemoryFileFormat);
            IsAutoPrintOn = new ApplicableProperty<bool>(settingsData.IsAutoPrintOn, settingsData.Modifies.IsModifiedIsAutoPrintOn);
            SelectedBaudrateIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Baudrate, BaudrateTable), settingsData.Modifies.IsModifiedBaudrate);
            IsSimpleWizardScreenOn = new ApplicableProperty<bool>(settingsData.IsSimpleWizardScreenOn, settingsData.Modifies.IsModifiedIsSimpleWizardScreenOn);
            IsAutoWhiteCalibrationOn = new ApplicableProperty<bool>(settingsData.IsAutoWhiteCalibrationOn, settingsData.Modifies.IsModifiedIsAutoWhiteCalibrationOn);
            IsPeriodicMessageOn = new ApplicableProperty<bool>(settingsData.IsPeriodicMessageOn, settingsData.Modifies.IsModifiedIsPeriodicMessageOn);
            // The key switches are read in their declared order, each paired with its own flag in
            // Modifies, so a flag set for one key does not affect another.
            IsKeySettingMeasurement = new ApplicableProperty<bool>(settingsData.IsKeySettingMeasurement, settingsData.Modifies.IsModifiedIsKeySettingMeasurement);
            IsKeySettingPrint = new ApplicableProperty<bool>(settingsData.IsKeySettingPrint, settingsData.Modifies.IsModifiedIsKeySettingPrint);
            IsKeySettingCalibration = new ApplicableProperty<bool>(settingsData.IsKeySettingCalibration, settingsData.Modifies.IsModifiedIsKeySettingCalibration);
            IsKeySettingTargetSample = new ApplicableProperty<bool>(settingsData.IsKeySettingTargetSample, settingsData.Modifies.IsModifiedIsKeySettingTargetSample);
            IsKeySettingDetailList = new ApplicableProperty<bool>(settingsData.IsKeySettingDetailList, settingsData.Modifies.IsModifiedIsKeySettingDetailList);
            IsKeySettingMenu = new ApplicableProperty<bool>(settingsData.IsKeySettingMenu, settingsData.Modifies.IsModifiedIsKeySettingMenu);
            IsKeySettingCursor = new ApplicableProperty<bool>(settingsData.IsKeySettingCursor, settingsData.Modifies.IsModifiedIsKeySettingCursor);
            IsKeySettingEnterEdit = new ApplicableProperty<bool>(settingsData.IsKeySettingEnterEdit, settingsData.Modifies.IsModifiedIsKeySettingEnterEdit);
            IsKeySettingBack = new ApplicableProperty<bool>(settingsData.IsKeySettingBack, settingsData.Modifies.IsModifiedIsKeySettingBack);
            IsAutoTargetOn = new ApplicableProperty<bool>(settingsData.IsAutoTargetOn, settingsData.Modifies.IsModifiedIsAutoTargetOn);
            IsTargetProtectOn = new ApplicableProperty<bool>(settingsData.IsTargetProtectOn, settingsData.Modifies.IsModifiedIsTargetProtectOn);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        public void ApplySystemSettings()
        {
            // Each position is mapped back to the ComboBoxItem there and its ItemCode is stored,
            // reversing the IndexFor lookup in Load; ElementAtOrDefault returns the default value
            // instead of throwing when the position lies past the end of the table.
            _myHandler.InstSettingsData.Language = LanguageTable.ElementAtOrDefault(SelectedLanguageIndex.Value).ItemCode;
            _myHandler.InstSettingsData.DateFormat = DateFormatTable.ElementAtOrDefault(SelectedDateFormatIndex.Value).ItemCode;
            // Switches and the brightness value are written as they stand, without conversion.
            _myHandler.InstSettingsData.IsApplyPCDate = IsApplyPCDate.Value;
            _myHandler.InstSettingsData.Brightness = Brightness.Value;
            // Uses FileFormatTable, matching the lookup Load made for UsbMemoryFileFormat.
            _myHandler.InstSettingsData.UsbMemoryFileFormat = FileFormatTable.ElementAtOrDefault(SelectedUsbMemoryFileFormatIndex.Value).ItemCode;
            _myHandler.InstSettingsData.IsAutoPrintOn = IsAutoPrintOn.Value;
            _myHandler.InstSettingsData.Baudrate = BaudrateTable.ElementAtOrDefault(SelectedBaudrateIndex.Value).ItemCode;
            _myHandler.InstSettingsData.IsSimpleWizardScreenOn = IsSimpleWizardScreenOn.Value;
            _myHandler.InstSettingsData.IsAutoWhiteCalibrationOn = IsAutoWhiteCalibrationOn.Value;
            _myHandler.InstSettingsData.IsPeriodicMessageOn = IsPeriodicMessageOn.Value;
            _myHandler.InstSettingsData.IsKeySettingMeasurement = IsKeySettingMeasurement.Value;
            _myHandler.InstSettingsData.IsKeySettingPrint = IsKeySettingPrint.Value;
            _myHandler.InstSettingsData.IsKeySettingCalibration = IsKeySettingCalibration.Value;
            _myHandler.InstSettingsData.IsKeySettingTargetSample = IsKeySettingTargetSample.Value;
            _myHandler.InstSettingsData.IsKeySettingDetailList = IsKeySettingDetailList.Value;
            _myHandler.InstSettingsData.IsKeySettingMenu = IsKeySettingMenu.Value;
            _myHandler.InstSettingsData.IsKeySettingCursor = IsKeySettingCursor.Value;
            _myHandler.InstSettingsData.IsKeySettingEnterEdit = IsKeySettingEnterEdit.Value;
            _myHandler.InstSettingsData.IsKeySettingBack = IsKeySettingBack.Value;
            _myHandler.InstSettingsData.IsAutoTargetOn = IsAutoTargetOn.Value;
            _myHandler.InstSettingsData.IsTargetProtectOn = IsTargetProtectOn.Value;
            // Flags go in after every value, and all twenty-one are copied, so an unmodified
            // property clears a flag the handler's data may still hold.
            ApplySettingModifies(_myHandler.InstSettingsData);
        }

        public bool IsModified()
        {
            // Returns at the first modified property and false only when all twenty-one are
            // unmodified; before Load the properties are null, so this must not run first.
            if (SelectedLanguageIndex.Modified) return true;
            if (SelectedDateFormatIndex.Modified) return true;
            if (IsApplyPCDate.Modified) return true;
            if (Brightness.Modified) return true;
            if (SelectedUsbMemoryFileFormatIndex.Modified) return true;
            if (IsAutoPrintOn.Modified) return true;
            if (SelectedBaudrateIndex.Modified) return true;
            if (IsSimpleWizardScreenOn.Modified) return true;
            if (IsAutoWhiteCalibrationOn.Modified) return true;
            if (IsPeriodicMessageOn.Modified) return true;
            if (IsKeySettingMeasurement.Modified) return true;
            if (IsKeySettingPrint.Modified) return true;
            if (IsKeySettingCalibration.Modified) return true;
            if (IsKeySettingTargetSample.Modified) return true;
            if (IsKeySettingDetailList.Modified) return true;
            if (IsKeySettingMenu.Modified) return true;
            if (IsKeySettingCursor.Modified) return true;
            if (IsKeySettingEnterEdit.Modified) return true;
            if (IsKeySettingBack.Modified) return true;
            if (IsAutoTargetOn.Modified) return true;
            if (IsTargetProtectOn.Modified) return true;

            return false;
        }

        private void ApplySettingModifies(CM5InstSettingsData settingsData)
        {
            // One flag per property; a setting added to Load and IsModified needs its line here
            // too, or its change would not be flagged in the handler's data.
            settingsData.Modifies.IsModifiedLanguage = SelectedLanguageIndex.Modified;
            settingsData.Modifies.IsModifiedDateFormat = SelectedDateFormatIndex.Modified;
            settingsData.Modifies.IsModifiedIsApplyPCDate = IsApplyPCDate.Modified;
            settingsData.Modifies.IsModifiedBrightness = Brightness.Modified;
            settingsData.Modifies.IsModifiedUsbMemoryFileFormat = SelectedUsbMemoryFileFormatIndex.Modified;
            settingsData.Modifies.IsModifiedIsAutoPrintOn = IsAutoPrintOn.Modified;
            settingsData.Modifies.IsModifiedBaudrate = SelectedBaudrateIndex.Modified;
            settingsData.Modifies.IsModifiedIsSimpleWizardScreenOn = IsSimpleWizardScreenOn.Modified;
            settingsData.Modifies.IsModifiedIsAutoWhiteCalibrationOn = IsAutoWhiteCalibrationOn.Modified;
            settingsData.Modifies.IsModifiedIsPeriodicMessageOn = IsPeriodicMessageOn.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingMeasurement = IsKeySettingMeasurement.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingPrint = IsKeySettingPrint.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingCalibration = IsKeySettingCalibration.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingTargetSample = IsKeySettingTargetSample.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingDetailList = IsKeySettingDetailList.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingMenu = IsKeySettingMenu.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingCursor = IsKeySettingCursor.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingEnterEdit = IsKeySettingEnterEdit.Modified;
            settingsData.Modifies.IsModifiedIsKeySettingBack = IsKeySettingBack.Modified;
            settingsData.Modifies.IsModifiedIsAutoTargetOn = IsAutoTargetOn.Modified;
            settingsData.Modifies.IsModifiedIsTargetProtectOn = IsTargetProtectOn.Modified;
        }


        private void LoadComboBoxItems()
        {
            // Handler strings are appended in order as ComboBoxItems, so the index a combo box
            // selects is the position in the handler's list; only the constructor calls this, so
            // each table is filled once.
            foreach (string item in _myHandler.LanguageTable)
            {
                LanguageTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.DateFormatTable)
            {
                DateFormatTable.Add(new ComboBoxItem(item));
            }

            // The file format list feeds FileFormatTable, which Load and Apply both use for the
            // USB memory file format.
            foreach (string item in _myHandler.FileFormatTable)
            {
                FileFormatTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.BaudrateTable)
            {
                BaudrateTable.Add(new ComboBoxItem(item));
            }
        }


        protected void OnPropertyChanged(string name)
        {
            // A null name, as Load passes, tells WPF that all properties changed; with no
            // subscriber nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
