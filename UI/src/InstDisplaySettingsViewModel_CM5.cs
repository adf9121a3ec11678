/*
 * Turns the connected instrument's display settings into list-index properties that a settings
 * page binds to, and writes edits back. The constructor fills four combo lists from the handler.
 * When the instrument name equals InstrumentHandlerFactory.CR5, it drops some color-space and
 * data-setting entries. LoadDisplaySettings maps each stored item code to its position in those
 * lists and keeps the stored modified flags. ApplyDisplaySettings maps the positions back to codes
 * and writes values and flags into the handler's InstSettingsData, so the lists' content and order
 * must stay fixed between a load and an apply.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// Each setting is an ApplicableProperty pairing a value with a Modified flag; the int ones are
    /// positions in one of the four lists below, and the bool ones are copied as they are.
    /// </summary>
    public class InstDisplaySettingsViewModel_CM5 : INotifyPropertyChanged
    {
        // CR‑5(CM‑5) instrument
        private static readonly string[] _visibilityCustomDataSettingListCR5 = new string[] {
            "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_SAMPLE_DATA_ILLUMINANT2",
            "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_TARGET_DATA_ILLUMINANT2",
            "ID_STCONFIG_DISPLAYCOND_CUSTOM_DATA_COLOR_DIFF_ILLUMINANT2"
        };
        /// <summary>
        /// Color-space codes hidden for the CR5 instrument when IsFirmwareVersion reports firmware
        /// older than 1.20.0000.
        /// </summary>
        private static readonly string[] _visibilityCustomColorSpaceListCR5V1_1 = new string[] {
            "ID_CUSTOM_WI_HUNTER", // 「Whiteness index(Hunter)」
            "ID_CUSTOM_ISO_BRIGHTNESS" // 「Brightness(ISO)」
        };
        /// <summary>
        /// Color-space code hidden for the CR5 instrument at firmware 1.20.0000 or newer, so
        /// brightness is hidden at any version while whiteness shows from 1.20.0000 on.
        /// </summary>
        private static readonly string[] _visibilityCustomColorSpaceListCR5V1_2 = new string[] {
            "ID_CUSTOM_ISO_BRIGHTNESS" // 「Brightness(ISO)」
        };
        /// <summary>
        /// Also the source of the combo lists, the instrument's name and version, and the
        /// InstSettingsData that ApplyDisplaySettings writes into.
        /// </summary>
        private CM5InstrumentHandler _myHandler; // needed for loading wavelength data
        
        /// <summary>
        /// Raised with a null name by LoadDisplaySettings, which tells bindings that all properties
        /// may have changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public delegate InstSettingsViewModel_CM5 EventHandlerReturnInstSettingsViewModel(object sender, EventArgs args);

        /// <summary>
        /// The handler is stored and the four lists created before LoadComboBoxItems, which reads
        /// the handler and appends to those lists.
        /// </summary>
        public InstDisplaySettingsViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;
            CustomColorSpaceTable = new System.Collections.ObjectModel.ObservableCollection<ComboBoxItem>();
            CustomDataSettingsTable = new System.Collections.ObjectModel.ObservableCollection<ComboBoxItem>();
            SpectralDataDisplayTable = new System.Collections.ObjectModel.ObservableCollection<ComboBoxItem>();
            SpecificWavelengthTable = new System.Collections.ObjectModel.ObservableCollection<ComboBoxItem>();
            LoadComboBoxItems();
        }

        // Combobox
        public System.Collections.ObjectModel.ObservableCollection<ComboBoxItem> CustomColorSpaceTable { get; private set; }
        /// <summary>
        /// Filtered copy of the handler's DisplayDataSettingsTable, shared by the three custom
        /// data-setting indices.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ComboBoxItem> CustomDataSettingsTable { get; private set; }
        public System.Collections.ObjectModel.ObservableCollection<ComboBoxItem> SpectralDataDisplayTable { get; private set; }
        /// <summary>
        /// Unfiltered copy of the handler's WavelengthTable, shared by the three
        /// specific-wavelength indices.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ComboBoxItem> SpecificWavelengthTable { get; private set; }

        // Custom Data Display
        public ApplicableProperty<bool> IsCustomDataDisplay { get; private set; }
        /// <summary>
        /// The nine color-space indices all point into CustomColorSpaceTable; a value of 0 can mean
        /// either its first entry or a stored code that was not found.
        /// </summary>
        public ApplicableProperty<int> SelectedCustomColorSpace1Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace2Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace3Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace4Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace5Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace6Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace7Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace8Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomColorSpace9Index { get; private set; }
        /// <summary>
        /// The three data-setting indices point into CustomDataSettingsTable, which for CR5 lacks
        /// three of the handler's codes.
        /// </summary>
        public ApplicableProperty<int> SelectedCustomDataSetting1Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomDataSetting2Index { get; private set; }
        public ApplicableProperty<int> SelectedCustomDataSetting3Index { get; private set; }

        // Spectral - Wavelength Data (CR-30)
        public ApplicableProperty<bool> IsSpectralWavelengthDataTarget { get; private set; }
        /// <summary>
        /// Index into SpectralDataDisplayTable, an unfiltered copy of the handler's
        /// SpectralDataDisplayTable.
        /// </summary>
        public ApplicableProperty<int> SelectedSpectralDataDisplayIndex { get; private set; }
        /// <summary>
        /// The three wavelength indices share SpecificWavelengthTable, so the same code can be
        /// chosen for more than one of them.
        /// </summary>
        public ApplicableProperty<int> SelectedSpecificWavelength1Index { get; private set; }
        public ApplicableProperty<int> SelectedSpecificWavelength2Index { get; private set; }
        public ApplicableProperty<int> SelectedSpecificWavelength3Index { get; private set; }

        // Color Assesment Display Settings (CR-5)
        public ApplicableProperty<bool> IsColorAssesment { get; private set; }

        /// <summary>
        /// All ApplicableProperty members stay null until this runs. IsModified and
        /// ApplyDisplaySettings must not be called before it. Each value keeps the modified flag
        /// stored in the data. This replaces the property objects, then tells the page to read them again.
        /// </summary>
        public void LoadDisplaySettings(CM5InstSettingsData settingsData)
        {
            IsCustomDataDisplay = new ApplicableProperty<bool>(settingsData.IsCustomDataDisplay, settingsData.Modifies.IsModifiedIsCustomDataDisplay);
            // Example for CR5 firmware below 1.20.0000: a stored ID_CUSTOM_ISO_BRIGHTNESS is not
            // in the list, so IndexFor gives 0 and a later apply writes the first entry's code
            // instead; the stored modified flag is kept either way.
            SelectedCustomColorSpace1Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem1, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem1);
            SelectedCustomColorSpace2Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem2, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem2);
            SelectedCustomColorSpace3Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem3, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem3);
            SelectedCustomColorSpace4Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem4, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem4);
            SelectedCustomColorSpace5Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem5, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem5);
            SelectedCustomColorSpace6Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem6, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem6);
            SelectedCustomColorSpace7Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem7, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem7);
            SelectedCustomColorSpace8Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem8, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem8);
            SelectedCustomColorSpace9Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomColorSpaceItem9, CustomColorSpaceTable), settingsData.Modifies.IsModifiedCustomColorSpaceItem9);
            SelectedCustomDataSetting1Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomDataSettingItem1, CustomDataSettingsTable), settingsData.Modifies.IsModifiedCustomDataSettingItem1);
            SelectedCustomDataSetting2Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomDataSettingItem2, CustomDataSettingsTable), settingsData.Modifies.IsModifiedCustomDataSettingItem2);
            SelectedCustomDataSetting3Index = new ApplicableProperty<int>(IndexFor(settingsData.CustomDataSettingItem3, CustomDataSettingsTable), settingsData.Modifies.IsModifiedCustomDataSettingItem3);
            IsSpectralWavelengthDataTarget = new ApplicableProperty<bool>(settingsData.IsSpectralWavelengthDataTarget, settingsData.Modifies.IsModifiedIsSpectralWavelengthDataTarget);
            // The spectral and wavelength lists are not filtered, so a stored code falls back to 0
            // here only when the handler's table lacks it.
            SelectedSpectralDataDisplayIndex = new ApplicableProperty<int>(IndexFor(settingsData.SpectralDataDisplay, SpectralDataDisplayTable), settingsData.Modifies.IsModifiedSpectralDataDisplay);
            SelectedSpecificWavelength1Index = new ApplicableProperty<int>(IndexFor(settingsData.SpectralWavelength1, SpecificWavelengthTable), settingsData.Modifies.IsModifiedSpectralWavelength1);
            SelectedSpecificWavelength2Index = new ApplicableProperty<int>(IndexFor(settingsData.SpectralWavelength2, SpecificWavelengthTable), settingsData.Modifies.IsModifiedSpectralWavelength2);
            SelectedSpecificWavelength3Index = new ApplicableProperty<int>(IndexFor(settingsData.SpectralWavelength3, SpecificWavelengthTable), settingsData.Modifies.IsModifiedSpectralWavelength3);
            IsColorAssesment = new ApplicableProperty<bool>(settingsData.IsColorAssesment, settingsData.Modifies.IsModifiedIsColorAssesment);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Reverses LoadDisplaySettings: each index is looked up in the same list it was loaded
        /// from and its ItemCode stored, booleans are copied directly, and the modified flags are
        /// written last.
        /// </summary>
        public void ApplyDisplaySettings()
        {
            _myHandler.InstSettingsData.IsCustomDataDisplay = IsCustomDataDisplay.Value;
            // Example: with the list holding codes A, B, C and index 1, CustomColorSpaceItem1
            // becomes B.
            _myHandler.InstSettingsData.CustomColorSpaceItem1 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace1Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem2 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace2Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem3 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace3Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem4 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace4Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem5 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace5Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem6 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace6Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem7 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace7Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem8 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace8Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomColorSpaceItem9 = CustomColorSpaceTable.ElementAtOrDefault(SelectedCustomColorSpace9Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomDataSettingItem1 = CustomDataSettingsTable.ElementAtOrDefault(SelectedCustomDataSetting1Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomDataSettingItem2 = CustomDataSettingsTable.ElementAtOrDefault(SelectedCustomDataSetting2Index.Value).ItemCode;
            _myHandler.InstSettingsData.CustomDataSettingItem3 = CustomDataSettingsTable.ElementAtOrDefault(SelectedCustomDataSetting3Index.Value).ItemCode;
            _myHandler.InstSettingsData.IsSpectralWavelengthDataTarget = IsSpectralWavelengthDataTarget.Value;
            _myHandler.InstSettingsData.SpectralDataDisplay = SpectralDataDisplayTable.ElementAtOrDefault(SelectedSpectralDataDisplayIndex.Value).ItemCode;
            _myHandler.InstSettingsData.SpectralWavelength1 = SpecificWavelengthTable.ElementAtOrDefault(SelectedSpecificWavelength1Index.Value).ItemCode;
            _myHandler.InstSettingsData.SpectralWavelength2 = SpecificWavelengthTable.ElementAtOrDefault(SelectedSpecificWavelength2Index.Value).ItemCode;
            _myHandler.InstSettingsData.SpectralWavelength3 = SpecificWavelengthTable.ElementAtOrDefault(SelectedSpecificWavelength3Index.Value).ItemCode;
            _myHandler.InstSettingsData.IsColorAssesment = IsColorAssesment.Value;
            // Writes the flags into the same object that was just updated, so a later load from
            // that object restores both values and flags.
            ApplySettingModifies(_myHandler.InstSettingsData);
        }

        /// <summary>
        /// Stops at the first flagged property in declaration order and returns false only when
        /// none of the nineteen settings is flagged.
        /// </summary>
        public bool IsModified()
        {
            if (IsCustomDataDisplay.Modified) return true;
            if (SelectedCustomColorSpace1Index.Modified) return true;
            if (SelectedCustomColorSpace2Index.Modified) return true;
            if (SelectedCustomColorSpace3Index.Modified) return true;
            if (SelectedCustomColorSpace4Index.Modified) return true;
            if (SelectedCustomColorSpace5Index.Modified) return true;
            if (SelectedCustomColorSpace6Index.Modified) return true;
            if (SelectedCustomColorSpace7Index.Modified) return true;
            if (SelectedCustomColorSpace8Index.Modified) return true;
            if (SelectedCustomColorSpace9Index.Modified) return true;
            if (SelectedCustomDataSetting1Index.Modified) return true;
            if (SelectedCustomDataSetting2Index.Modified) return true;
            if (SelectedCustomDataSetting3Index.Modified) return true;
            if (IsSpectralWavelengthDataTarget.Modified) return true;
            if (SelectedSpectralDataDisplayIndex.Modified) return true;
            if (SelectedSpecificWavelength1Index.Modified) return true;
            if (SelectedSpecificWavelength2Index.Modified) return true;
            if (SelectedSpecificWavelength3Index.Modified) return true;
            if (IsColorAssesment.Modified) return true;
            
            return false;
        }

        /// <summary>
        /// Mirrors the flag arguments of LoadDisplaySettings one to one, so each Modifies field
        /// read at load is written back here.
        /// </summary>
        private void ApplySettingModifies(CM5InstSettingsData settingsData)
        {
            settingsData.Modifies.IsModifiedIsCustomDataDisplay = IsCustomDataDisplay.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem1 = SelectedCustomColorSpace1Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem2 = SelectedCustomColorSpace2Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem3 = SelectedCustomColorSpace3Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem4 = SelectedCustomColorSpace4Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem5 = SelectedCustomColorSpace5Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem6 = SelectedCustomColorSpace6Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem7 = SelectedCustomColorSpace7Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem8 = SelectedCustomColorSpace8Index.Modified;
            settingsData.Modifies.IsModifiedCustomColorSpaceItem9 = SelectedCustomColorSpace9Index.Modified;
            settingsData.Modifies.IsModifiedCustomDataSettingItem1 = SelectedCustomDataSetting1Index.Modified;
            settingsData.Modifies.IsModifiedCustomDataSettingItem2 = SelectedCustomDataSetting2Index.Modified;
            settingsData.Modifies.IsModifiedCustomDataSettingItem3 = SelectedCustomDataSetting3Index.Modified;
            settingsData.Modifies.IsModifiedIsSpectralWavelengthDataTarget = IsSpectralWavelengthDataTarget.Modified;
            settingsData.Modifies.IsModifiedSpectralDataDisplay = SelectedSpectralDataDisplayIndex.Modified;
            settingsData.Modifies.IsModifiedSpectralWavelength1 = SelectedSpecificWavelength1Index.Modified;
            settingsData.Modifies.IsModifiedSpectralWavelength2 = SelectedSpecificWavelength2Index.Modified;
            settingsData.Modifies.IsModifiedSpectralWavelength3 = SelectedSpecificWavelength3Index.Modified;
            settingsData.Modifies.IsModifiedIsColorAssesment = IsColorAssesment.Modified;
        }

        /// <summary>
        /// Linear search by ItemCode where the first match wins. A null code, an unmatched code or
        /// an empty list all give 0; for example with codes A, B, C, C gives 2 and Z gives 0.
        /// </summary>
        private int IndexFor(string iD, System.Collections.ObjectModel.ObservableCollection<ComboBoxItem> from)
        {
            if (iD == null)
            {
                return 0;
            }

            for (int i = 0; i < from.Count; i++)
            {
                // Codes are compared with ordinal string equality.
                if (from[i].ItemCode == iD)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Copies the handler tables in their order; the spectral and wavelength lists are taken
        /// whole while the color-space and data-setting lists go through the CR5 filters.
        /// </summary>
        private void LoadComboBoxItems()
        {
            foreach (string item in _myHandler.SpectralDataDisplayTable)
            {
                // Each handler string becomes one item, so positions here match positions in the
                // handler table.
                SpectralDataDisplayTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.WavelengthTable)
            {
                SpecificWavelengthTable.Add(new ComboBoxItem(item));
            }

            CreateCumstomColorSpaceTable();
            CreateCustomDataSettingsTable();
        }

        /// <summary>
        /// Appends to CustomColorSpaceTable without clearing it, keeping the handler's order for
        /// the entries not skipped.
        /// </summary>
        public void CreateCumstomColorSpaceTable()
        {
            // challenge for CM5(CR-5)
            foreach (string item in _myHandler.DisplayColorSpaceTable)
            {
                // The name is checked for each entry; for any other instrument every entry of the
                // handler table is added.
                if (InstrumentHandlerFactory.CR5 == _myHandler.ConnectedInstInfo().InstName)
                {
                    // True means firmware older than 1.20.0000, where both codes in the V1_1 list
                    // are skipped; otherwise only the code in the V1_2 list is.
                    if (IsFirmwareVersion())
                    {
                        if (_visibilityCustomColorSpaceListCR5V1_1.Contains(item))
                            continue;
                    }
                    else
                    {
                        if (_visibilityCustomColorSpaceListCR5V1_2.Contains(item))
                            continue;
                    }
                }
                // The position an entry gets here becomes the index that LoadDisplaySettings and
                // ApplyDisplaySettings use for it.
                CustomColorSpaceTable.Add(new ComboBoxItem(item));
            }

        }

        /// <summary>
        /// For CR5 the three codes in _visibilityCustomDataSettingListCR5 are skipped; other
        /// instruments get the handler table unchanged and in order.
        /// </summary>
        private void CreateCustomDataSettingsTable()
        {
            // challenge for CM5(CR-5)
            foreach (string item in _myHandler.DisplayDataSettingsTable)
            {
                if(InstrumentHandlerFactory.CR5 == _myHandler.ConnectedInstInfo().InstName)
                {
                    if (_visibilityCustomDataSettingListCR5.Contains(item))
                        continue;
                }
                CustomDataSettingsTable.Add(new ComboBoxItem(item));
            }

        }

        /// <summary>
        /// True only when CompareTo is negative, so a connected version equal to 1.20.0000 gives
        /// false and keeps the whiteness entry.
        /// </summary>
        private bool IsFirmwareVersion()
        {
            return FirmwareVersion.Parse(_myHandler.ConnectedInstInfo().Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0;
        }

        /// <summary>
        /// The handler is copied to a local before the null check so a subscriber removed between
        /// the check and the call cannot cause a null invocation; a null name refers to all
        /// properties.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
