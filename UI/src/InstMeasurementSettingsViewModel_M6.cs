/*
 * Carries the CM-M6 measurement conditions between the instrument handler and a WPF settings page.
 * Construction fills six combo box tables from the handler's CapabilityofSettingItemList.
 * LoadMeasureConditionSettings wraps fifteen settings from an InstSettingsData in
 * ApplicableProperty values, each with its saved modified flag, and converts the six coded choices
 * into table positions. ApplyMeasureConditionSettings reverses that and writes codes, angle and
 * tilt switches, averages and modified flags into the handler's InstSettingsData. IsModified and
 * Apply read the properties that Load creates, so Load has to run first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the CM-M6 measurement condition tab: observers, illuminants, color space,
    /// equation, measurement angles, tilt detection and averaging.
    /// </summary>
    public class InstMeasurementSettingsViewModel_M6 : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the capability tables at construction and holds the InstSettingsData that Apply
        /// overwrites.
        /// </summary>
        private InstrumentHandler _myHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public InstMeasurementSettingsViewModel_M6(InstrumentHandler handler)
        {
            _myHandler = handler;
            Observer1Table = new ObservableCollection<ComboBoxItem>();
            Illuminant1Table = new ObservableCollection<ComboBoxItem>();
            Observer2Table = new ObservableCollection<ComboBoxItem>();
            Illuminant2Table = new ObservableCollection<ComboBoxItem>();
            ColorSpaceTable = new ObservableCollection<ComboBoxItem>();
            EquationTable = new ObservableCollection<ComboBoxItem>();
            // The tables come from the handler's CapabilityofSettingItemList and are filled before
            // any Load, since the index lookups in Load search them.
            LoadComboBoxItems();
        }

        // Combobox
        public ObservableCollection<ComboBoxItem> Observer1Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Illuminant1Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Observer2Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Illuminant2Table { get; private set; }
        public ObservableCollection<ComboBoxItem> ColorSpaceTable { get; private set; }
        public ObservableCollection<ComboBoxItem> EquationTable { get; private set; }

        /// <summary>
        /// Six positions into the matching tables above; every ApplicableProperty here is null
        /// until the first Load and is replaced by a new instance on each later one.
        /// </summary>
        public ApplicableProperty<int> SelectedObserver1Index { get; private set; }
        public ApplicableProperty<int> SelectedIlluminant1Index { get; private set; }
        public ApplicableProperty<int> SelectedObserver2Index { get; private set; }
        public ApplicableProperty<int> SelectedIlluminant2Index { get; private set; }
        public ApplicableProperty<int> SelectedColorSpaceIndex { get; private set; }
        public ApplicableProperty<int> SelectedEquationIndex { get; private set; }
        /// <summary>
        /// Seven plain switches, the six angles and tilt detection, are copied between the data and
        /// the page without any table lookup.
        /// </summary>
        public ApplicableProperty<bool> IsMeasurementAngleM15 { get; private set; }
        public ApplicableProperty<bool> IsMeasurementAngle15 { get; private set; }
        public ApplicableProperty<bool> IsMeasurementAngle25 { get; private set; }
        public ApplicableProperty<bool> IsMeasurementAngle45 { get; private set; }
        public ApplicableProperty<bool> IsMeasurementAngle75 { get; private set; }
        public ApplicableProperty<bool> IsMeasurementAngle110 { get; private set; }
        public ApplicableProperty<bool> IsTiltDetection { get; private set; }
        /// <summary>
        /// The two averaging counts are also copied as they are.
        /// </summary>
        public ApplicableProperty<int> AutoAverageNum { get; private set; }
        public ApplicableProperty<int> ManualAverageNum { get; private set; }

        /// <summary>
        /// The codes in settingsData are looked up against tables that were built at construction
        /// from the handler, not from the data itself.
        /// </summary>
        public void LoadMeasureConditionSettings(InstSettingsData settingsData,
            CapabilityofSettingItemList capabilityofSettingItemList,
            List<FunctionID> capabilityofSettingFunctionList,
            Dictionary<string, bool> hasUVCCoefficient,
            string userIlluName)
        {
            // IndexFor turns each stored code into its position in its own table, with Observer1
            // and Illuminant1 and the second pair each using separate tables; the second argument
            // carries the flag recorded in the data, so a setting already flagged stays flagged
            // after Load.
            SelectedObserver1Index = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Observer1, Observer1Table), settingsData.Modifies.IsModifiedObserver1);
            SelectedIlluminant1Index = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Illminant1, Illuminant1Table), settingsData.Modifies.IsModifiedIllminant1);
            SelectedObserver2Index = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Observer2, Observer2Table), settingsData.Modifies.IsModifiedObserver2);
            SelectedIlluminant2Index = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Illminant2, Illuminant2Table), settingsData.Modifies.IsModifiedIllminant2);
            SelectedColorSpaceIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.ColorSpace, ColorSpaceTable), settingsData.Modifies.IsModifiedColorSpace);
            SelectedEquationIndex = new ApplicableProperty<int>(ComboBoxItem.IndexFor(settingsData.Equation, EquationTable), settingsData.Modifies.IsModifiedEquation);
            // The switches and counts take the data's values directly, each with the modified flag
            // stored beside it in Modifies.
            IsMeasurementAngleM15 = new ApplicableProperty<bool>(settingsData.IsMeasurementAngleM15, settingsData.Modifies.IsModifiedIsMeasurementAngleM15);
            IsMeasurementAngle15 = new ApplicableProperty<bool>(settingsData.IsMeasurementAngle15, settingsData.Modifies.IsModifiedIsMeasurementAngle15);
            IsMeasurementAngle25 = new ApplicableProperty<bool>(settingsData.IsMeasurementAngle25, settingsData.Modifies.IsModifiedIsMeasurementAngle25);
            IsMeasurementAngle45 = new ApplicableProperty<bool>(settingsData.IsMeasurementAngle45, settingsData.Modifies.IsModifiedIsMeasurementAngle45);
            IsMeasurementAngle75 = new ApplicableProperty<bool>(settingsData.IsMeasurementAngle75, settingsData.Modifies.IsModifiedIsMeasurementAngle75);
            IsMeasurementAngle110 = new ApplicableProperty<bool>(settingsData.IsMeasurementAngle110, settingsData.Modifies.IsModifiedIsMeasurementAngle110);
            IsTiltDetection = new ApplicableProperty<bool>(settingsData.IsTiltDetection, settingsData.Modifies.IsModifiedIsTiltDetection);
            AutoAverageNum = new ApplicableProperty<int>(settingsData.AutoAverageNum, settingsData.Modifies.IsModifiedAutoAverageNum);
            ManualAverageNum = new ApplicableProperty<int>(settingsData.ManualAverageNum, settingsData.Modifies.IsModifiedManualAverageNum);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        public void ApplyMeasureConditionSettings()
        {
            // Positions map back to the ComboBoxItem at that place, and its ItemCode is stored;
            // ElementAtOrDefault returns the default instead of throwing when a position is past
            // the end of its table.
            _myHandler.InstSettingsData.Observer1 = Observer1Table.ElementAtOrDefault(SelectedObserver1Index.Value).ItemCode;
            _myHandler.InstSettingsData.Illminant1 = Illuminant1Table.ElementAtOrDefault(SelectedIlluminant1Index.Value).ItemCode;
            _myHandler.InstSettingsData.Observer2 = Observer2Table.ElementAtOrDefault(SelectedObserver2Index.Value).ItemCode;
            _myHandler.InstSettingsData.Illminant2 = Illuminant2Table.ElementAtOrDefault(SelectedIlluminant2Index.Value).ItemCode;
            _myHandler.InstSettingsData.ColorSpace = ColorSpaceTable.ElementAtOrDefault(SelectedColorSpaceIndex.Value).ItemCode;
            _myHandler.InstSettingsData.Equation = EquationTable.ElementAtOrDefault(SelectedEquationIndex.Value).ItemCode;
            // Switches and counts need no conversion and are written as they stand.
            _myHandler.InstSettingsData.IsMeasurementAngleM15 = IsMeasurementAngleM15.Value;
            _myHandler.InstSettingsData.IsMeasurementAngle15 = IsMeasurementAngle15.Value;
            _myHandler.InstSettingsData.IsMeasurementAngle25 = IsMeasurementAngle25.Value;
            _myHandler.InstSettingsData.IsMeasurementAngle45 = IsMeasurementAngle45.Value;
            _myHandler.InstSettingsData.IsMeasurementAngle75 = IsMeasurementAngle75.Value;
            _myHandler.InstSettingsData.IsMeasurementAngle110 = IsMeasurementAngle110.Value;
            _myHandler.InstSettingsData.IsTiltDetection = IsTiltDetection.Value;
            _myHandler.InstSettingsData.AutoAverageNum = AutoAverageNum.Value;
            _myHandler.InstSettingsData.ManualAverageNum = ManualAverageNum.Value;
            // Runs after every value is written and copies all fifteen flags, so a flag left true
            // in the handler's data becomes false when its property is unmodified.
            ApplySettingModifies(_myHandler.InstSettingsData);
        }

        public bool IsModified()
        {
            // Returns true at the first modified property and false only when none of the fifteen
            // are; it must not be called before Load, while the properties are still null.
            if (SelectedObserver1Index.Modified) return true;
            if (SelectedIlluminant1Index.Modified) return true;
            if (SelectedObserver2Index.Modified) return true;
            if (SelectedIlluminant2Index.Modified) return true;
            if (SelectedColorSpaceIndex.Modified) return true;
            if (SelectedEquationIndex.Modified) return true;
            if (IsMeasurementAngleM15.Modified) return true;
            if (IsMeasurementAngle15.Modified) return true;
            if (IsMeasurementAngle25.Modified) return true;
            if (IsMeasurementAngle45.Modified) return true;
            if (IsMeasurementAngle75.Modified) return true;
            if (IsMeasurementAngle110.Modified) return true;
            if (IsTiltDetection.Modified) return true;
            if (AutoAverageNum.Modified) return true;
            if (ManualAverageNum.Modified) return true;

            return false;
        }

        private void ApplySettingModifies(InstSettingsData settingsData)
        {
            // One assignment per property, in the same order as Load and IsModified; a setting
            // added to one of the three needs a line in the other two.
            settingsData.Modifies.IsModifiedObserver1 = SelectedObserver1Index.Modified;
            settingsData.Modifies.IsModifiedIllminant1 = SelectedIlluminant1Index.Modified;
            settingsData.Modifies.IsModifiedObserver2 = SelectedObserver2Index.Modified;
            settingsData.Modifies.IsModifiedIllminant2 = SelectedIlluminant2Index.Modified;
            settingsData.Modifies.IsModifiedColorSpace = SelectedColorSpaceIndex.Modified;
            settingsData.Modifies.IsModifiedEquation = SelectedEquationIndex.Modified;
            settingsData.Modifies.IsModifiedIsMeasurementAngleM15 = IsMeasurementAngleM15.Modified;
            settingsData.Modifies.IsModifiedIsMeasurementAngle15 = IsMeasurementAngle15.Modified;
            settingsData.Modifies.IsModifiedIsMeasurementAngle25 = IsMeasurementAngle25.Modified;
            settingsData.Modifies.IsModifiedIsMeasurementAngle45 = IsMeasurementAngle45.Modified;
            settingsData.Modifies.IsModifiedIsMeasurementAngle75 = IsMeasurementAngle75.Modified;
            settingsData.Modifies.IsModifiedIsMeasurementAngle110 = IsMeasurementAngle110.Modified;
            settingsData.Modifies.IsModifiedIsTiltDetection = IsTiltDetection.Modified;
            settingsData.Modifies.IsModifiedAutoAverageNum = AutoAverageNum.Modified;
            settingsData.Modifies.IsModifiedManualAverageNum = ManualAverageNum.Modified;
        }


        private void LoadComboBoxItems()
        {
            // Each capability string becomes one ComboBoxItem, appended in list order, so the
            // selected index a combo box reports equals the position in the handler's list; only
            // the constructor calls this, so the tables are filled once.
            foreach (string item in _myHandler.CapabilityofSettingItemList.Observer1Table)
            {
                Observer1Table.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.CapabilityofSettingItemList.Illuminant1Table)
            {
                Illuminant1Table.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.CapabilityofSettingItemList.Observer2Table)
            {
                Observer2Table.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.CapabilityofSettingItemList.Illuminant2Table)
            {
                Illuminant2Table.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.CapabilityofSettingItemList.ColorSpaceTable)
            {
                ColorSpaceTable.Add(new ComboBoxItem(item));
            }

            foreach (string item in _myHandler.CapabilityofSettingItemList.EquationTable)
            {
                EquationTable.Add(new ComboBoxItem(item));
            }
        }


        protected void OnPropertyChanged(string name)
        {
            // Load passes null here, which WPF reads as a change to every property of the object;
            // nothing happens when no page has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
