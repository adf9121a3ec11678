/*
 * Holds the colorimetric conditions of a CM-5 / CR-5 for the settings tab as combo positions and
 * parametric factors, each paired with a flag that marks a user change. The constructor fills the
 * combo tables from the handler's lists. LoadColorConditionSettings then turns the stored codes
 * into positions and restores the flags. ApplyColorConditionSettings writes the positions back as
 * codes, together with the factors and the flags, into the handler's settings data. IsModified
 * reports whether any field is flagged. Load must run before Apply or IsModified, because the
 * properties stay null until then.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-5 / CR-5 colorimetric settings tab: observer, illuminants, color space,
    /// equation, color index, hue mode and parametric factors.
    /// </summary>
    public class InstColorSettingsViewModel_CM5 : INotifyPropertyChanged
    {
        /// <summary>
        /// Source of the combo lists and owner of InstSettingsData, the object that
        /// ApplyColorConditionSettings writes into.
        /// </summary>
        private CM5InstrumentHandler _myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public InstColorSettingsViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;
            // The tables are created empty and filled by LoadComboBoxItems; ObservableCollection
            // lets bound combo boxes see the items as they are added.
            ObserverTable = new ObservableCollection<ComboBoxItem>();
            Illuminant1Table = new ObservableCollection<ComboBoxItem>();
            Illuminant2Table = new ObservableCollection<ComboBoxItem>();
            ColorSpaceTable = new ObservableCollection<ComboBoxItem>();
            EquationTable = new ObservableCollection<ComboBoxItem>();
            ColorIndexTable = new ObservableCollection<ComboBoxItem>();
            HueModeTable = new ObservableCollection<ComboBoxItem>();
            // Filling the tables here, before any settings are loaded, lets
            // LoadColorConditionSettings find the index of each stored code.
            LoadComboBoxItems();
        }

        // Combobox
        public ObservableCollection<ComboBoxItem> ObserverTable { get; private set; }
        /// <summary>
        /// Each table holds one entry per code the handler lists, in the handler's order; a
        /// selected index refers to a position in the matching table.
        /// </summary>
        public ObservableCollection<ComboBoxItem> Illuminant1Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Illuminant2Table { get; private set; }
        public ObservableCollection<ComboBoxItem> ColorSpaceTable { get; private set; }
        public ObservableCollection<ComboBoxItem> EquationTable { get; private set; }
        public ObservableCollection<ComboBoxItem> ColorIndexTable { get; private set; }
        public ObservableCollection<ComboBoxItem> HueModeTable { get; private set; }

        /// <summary>
        /// Each index is a position in the matching table above, not a code; the Modified flag that
        /// goes with it marks a user change.
        /// </summary>
        public ApplicableProperty<int> SelectedObserverIndex { get; private set; }
        public ApplicableProperty<int> SelectedIlluminant1Index { get; private set; }
        public ApplicableProperty<int> SelectedIlluminant2Index { get; private set; }
        public ApplicableProperty<int> SelectedColorSpaceIndex { get; private set; }
        public ApplicableProperty<int> SelectedEquationIndex { get; private set; }
        public ApplicableProperty<int> SelectedColorIndexIndex { get; private set; }
        public ApplicableProperty<int> SelectedHueModeIndex { get; private set; }
        /// <summary>
        /// Parametric factors, copied to and from the settings data as they are; only the index
        /// properties go through a table.
        /// </summary>
        public ApplicableProperty<double> ParametricCMCl { get; private set; }
        public ApplicableProperty<double> ParametricCMCc { get; private set; }
        public ApplicableProperty<double> ParametricE94l { get; private set; }
        public ApplicableProperty<double> ParametricE94c { get; private set; }
        public ApplicableProperty<double> ParametricE94h { get; private set; }
        public ApplicableProperty<double> ParametricE00l { get; private set; }
        public ApplicableProperty<double> ParametricE00c { get; private set; }
        public ApplicableProperty<double> ParametricE00h { get; private set; }

        /// <summary>
        /// Each property is rebuilt with the stored value and the stored modified flag, so a change
        /// that was made and applied earlier keeps its mark when the page loads again.
        /// </summary>
        public void LoadColorConditionSettings(CM5InstSettingsData settingsData)
        {
            // IndexFor gives the index used for the stored Observer code within ObserverTable; the
            // same mapping runs for each combo below.
            SelectedObserverIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Observer, ObserverTable), settingsData.Modifies.IsModifiedObserver);
            SelectedIlluminant1Index = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Illuminant1, Illuminant1Table), settingsData.Modifies.IsModifiedIlluminant1);
            SelectedIlluminant2Index = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Illuminant2, Illuminant2Table), settingsData.Modifies.IsModifiedIlluminant2);
            SelectedColorSpaceIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.ColorSpace, ColorSpaceTable), settingsData.Modifies.IsModifiedColorSpace);
            SelectedEquationIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Equation, EquationTable), settingsData.Modifies.IsModifiedEquation);
            SelectedColorIndexIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.ColorIndex, ColorIndexTable), settingsData.Modifies.IsModifiedColorIndex);
            SelectedHueModeIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.HueMode, HueModeTable), settingsData.Modifies.IsModifiedHueMode);
            ParametricCMCl = new ApplicableProperty<double>(settingsData.ParametricCMCl, settingsData.Modifies.IsModifiedParametricCMCl);
            ParametricCMCc = new ApplicableProperty<double>(settingsData.ParametricCMCc, settingsData.Modifies.IsModifiedParametricCMCc);
            ParametricE94l = new ApplicableProperty<double>(settingsData.ParametricE94l, settingsData.Modifies.IsModifiedParametricE94l);
            ParametricE94c = new ApplicableProperty<double>(settingsData.ParametricE94c, settingsData.Modifies.IsModifiedParametricE94c);
            ParametricE94h = new ApplicableProperty<double>(settingsData.ParametricE94h, settingsData.Modifies.IsModifiedParametricE94h);
            ParametricE00l = new ApplicableProperty<double>(settingsData.ParametricE00l, settingsData.Modifies.IsModifiedParametricE00l);
            ParametricE00c = new ApplicableProperty<double>(settingsData.ParametricE00c, settingsData.Modifies.IsModifiedParametricE00c);
            ParametricE00h = new ApplicableProperty<double>(settingsData.ParametricE00h, settingsData.Modifies.IsModifiedParametricE00h);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Writes every field into the handler's InstSettingsData: indexes are turned back into
        /// codes through the tables, factors are copied, and then the flags. Example:
        /// SelectedObserverIndex 1 stores ObserverTable[1].ItemCode as Observer.
        /// </summary>
        public void ApplyColorConditionSettings()
        {
            // ElementAtOrDefault returns the type's default for an index outside the table instead
            // of throwing.
            _myHandler.InstSettingsData.Observer = ObserverTable.ElementAtOrDefault(SelectedObserverIndex.Value).ItemCode;
            _myHandler.InstSettingsData.Illuminant1 = Illuminant1Table.ElementAtOrDefault(SelectedIlluminant1Index.Value).ItemCode;
            _myHandler.InstSettingsData.Illuminant2 = Illuminant2Table.ElementAtOrDefault(SelectedIlluminant2Index.Value).ItemCode;
            _myHandler.InstSettingsData.ColorSpace = ColorSpaceTable.ElementAtOrDefault(SelectedColorSpaceIndex.Value).ItemCode;
            _myHandler.InstSettingsData.Equation = EquationTable.ElementAtOrDefault(SelectedEquationIndex.Value).ItemCode;
            _myHandler.InstSettingsData.ColorIndex = ColorIndexTable.ElementAtOrDefault(SelectedColorIndexIndex.Value).ItemCode;
            _myHandler.InstSettingsData.HueMode = HueModeTable.ElementAtOrDefault(SelectedHueModeIndex.Value).ItemCode;
            // Factors are stored as the double each property holds; no range check is made here.
            _myHandler.InstSettingsData.ParametricCMCl = ParametricCMCl.Value;
            _myHandler.InstSettingsData.ParametricCMCc = ParametricCMCc.Value;
            _myHandler.InstSettingsData.ParametricE94l = ParametricE94l.Value;
            _myHandler.InstSettingsData.ParametricE94c = ParametricE94c.Value;
            _myHandler.InstSettingsData.ParametricE94h = ParametricE94h.Value;
            _myHandler.InstSettingsData.ParametricE00l = ParametricE00l.Value;
            _myHandler.InstSettingsData.ParametricE00c = ParametricE00c.Value;
            _myHandler.InstSettingsData.ParametricE00h = ParametricE00h.Value;
            // Copies the flags too, so the next LoadColorConditionSettings restores them.
            ApplySettingModifies(_myHandler.InstSettingsData);
        }

        /// <summary>
        /// Returns true as soon as one of the fifteen fields (seven indexes and eight factors) is
        /// flagged, and false only when none is; the order of the checks does not change the
        /// result.
        /// </summary>
        public bool IsModified()
        {
            if (SelectedObserverIndex.Modified) return true;
            if (SelectedIlluminant1Index.Modified) return true;
            if (SelectedIlluminant2Index.Modified) return true;
            if (SelectedColorSpaceIndex.Modified) return true;
            if (SelectedEquationIndex.Modified) return true;
            if (SelectedColorIndexIndex.Modified) return true;
            if (SelectedHueModeIndex.Modified) return true;
            if (ParametricCMCl.Modified) return true;
            if (ParametricCMCc.Modified) return true;
            if (ParametricE94l.Modified) return true;
            if (ParametricE94c.Modified) return true;
            if (ParametricE94h.Modified) return true;
            if (ParametricE00l.Modified) return true;
            if (ParametricE00c.Modified) return true;
            if (ParametricE00h.Modified) return true;

            return false;
        }

        /// <summary>
        /// Copies each property's Modified flag into the matching Modifies flag of the given
        /// settings data, field by field.
        /// </summary>
        private void ApplySettingModifies(CM5InstSettingsData settingsData)
        {
            settingsData.Modifies.IsModifiedObserver = SelectedObserverIndex.Modified;
            settingsData.Modifies.IsModifiedIlluminant1 = SelectedIlluminant1Index.Modified;
            settingsData.Modifies.IsModifiedIlluminant2 = SelectedIlluminant2Index.Modified;
            settingsData.Modifies.IsModifiedColorSpace = SelectedColorSpaceIndex.Modified;
            settingsData.Modifies.IsModifiedEquation = SelectedEquationIndex.Modified;
            settingsData.Modifies.IsModifiedColorIndex = SelectedColorIndexIndex.Modified;
            settingsData.Modifies.IsModifiedHueMode = SelectedHueModeIndex.Modified;
            settingsData.Modifies.IsModifiedParametricCMCl = ParametricCMCl.Modified;
            settingsData.Modifies.IsModifiedParametricCMCc = ParametricCMCc.Modified;
            settingsData.Modifies.IsModifiedParametricE94l = ParametricE94l.Modified;
            settingsData.Modifies.IsModifiedParametricE94c = ParametricE94c.Modified;
            settingsData.Modifies.IsModifiedParametricE94h = ParametricE94h.Modified;
            settingsData.Modifies.IsModifiedParametricE00l = ParametricE00l.Modified;
            settingsData.Modifies.IsModifiedParametricE00c = ParametricE00c.Modified;
            settingsData.Modifies.IsModifiedParametricE00h = ParametricE00h.Modified;
        }


        /// <summary>
        /// Fills the tables in the handler's order, so a table position matches the handler's list
        /// position; ColorIndexTable is filled last, through CreateColorIndexTable.
        /// </summary>
        private void LoadComboBoxItems()
        {
            foreach (string item in _myHandler.ObserverTable)
            {
                ObserverTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.Illuminant1Table)
            {
                Illuminant1Table.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.Illuminant2Table)
            {
                Illuminant2Table.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.ColorSpaceTable)
            {
                ColorSpaceTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.EquationTable)
            {
                EquationTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.HueModeTable)
            {
                HueModeTable.Add(new ComboBoxItem(item));
            }

            CreateColorIndexTable();
        }

        /// <summary>
        /// Fills ColorIndexTable from the handler's list, which ends with the user indexes.
        /// </summary>
        public void CreateColorIndexTable()
        {
            // Adds one item per handler entry to whatever ColorIndexTable already holds.
            foreach (string item in _myHandler.ColorIndexTable)
            {
                ColorIndexTable.Add(new ComboBoxItem(item));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for one name, or for all properties when the name is null.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
