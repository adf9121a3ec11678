using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the measurement condition tab of the SDK models (CM-16d ... CM-26dG).
    /// Holds the measurement mode, specular component, UV and SMC settings and the fourteen
    /// custom display items, loads them from InstSettingsData and writes them back to the
    /// handler's data with their modified flags.
    /// </summary>
    public class InstMeasurementSettingsViewModel : INotifyPropertyChanged
    {
        #region Fields and Properties
        private InstrumentHandler myHandler;

        private int selectedMeasModeIndex;
        private int selectedSCIEIndex;
        private int selectedUVIndex;
        private bool isSMCMode;
        private bool isEnableSMCMode = true;
        private bool isEnableManualAverageNum = true;

        private bool isModifiedMeasMode;
        private bool isModifiedSpecComp;
        private bool isModifiedUV;
        private bool isModifiedSMCMode;

        /// <summary>
        /// Set while a parameter rule runs, so the values it changes do not start the rules again.
        /// </summary>
        private bool isCheckingParameter;

        public ObservableCollection<ComboBoxItem> MeasModeTable { get; private set; }
        public ObservableCollection<ComboBoxItem> SCIETable { get; private set; }
        public ObservableCollection<ComboBoxItem> UVTable { get; private set; }
        public ObservableCollection<ComboBoxItem> CustomTable { get; private set; }

        public ComboBoxItem SelectedMeasMode { get; set; }
        public ComboBoxItem SelectedSCIE { get; set; }
        public ComboBoxItem SelectedUV { get; set; }

        public int SelectedMeasModeIndex
        {
            get { return selectedMeasModeIndex; }
            set
            {
                if (SetSelection(ref selectedMeasModeIndex, value, MeasModeTable, item => SelectedMeasMode = item, "SelectedMeasModeIndex"))
                {
                    isModifiedMeasMode = true;
                    CheckParameter(vm => vm.ChangeMeasMode());
                }
            }
        }

        public int SelectedSCIEIndex
        {
            get { return selectedSCIEIndex; }
            set
            {
                if (SetSelection(ref selectedSCIEIndex, value, SCIETable, item => SelectedSCIE = item, "SelectedSCIEIndex"))
                {
                    isModifiedSpecComp = true;
                    CheckParameter(vm => vm.ChangeSpecComp());
                }
            }
        }

        public int SelectedUVIndex
        {
            get { return selectedUVIndex; }
            set
            {
                if (SetSelection(ref selectedUVIndex, value, UVTable, item => SelectedUV = item, "SelectedUVIndex"))
                {
                    isModifiedUV = true;
                    CheckParameter(vm => vm.ChangeUV());
                }
            }
        }

        public bool IsSMCMode
        {
            get { return isSMCMode; }
            set
            {
                if (isSMCMode == value) return;
                isSMCMode = value;
                isModifiedSMCMode = true;
                OnPropertyChanged("IsSMCMode");
                CheckParameter(vm => vm.ChangeSMCMode());
            }
        }

        public bool IsEnableSMCMode
        {
            get { return isEnableSMCMode; }
            set
            {
                isEnableSMCMode = value;
                OnPropertyChanged("IsEnableSMCMode");
            }
        }

        public bool IsEnableManualAverageNum
        {
            get { return isEnableManualAverageNum; }
            set
            {
                isEnableManualAverageNum = value;
                OnPropertyChanged("IsEnableManualAverageNum");
            }
        }

        public ApplicableProperty<int> SelectedCustom1Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom2Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom3Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom4Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom5Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom6Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom7Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom8Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom9Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom10Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom11Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom12Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom13Index { get; private set; }
        public ApplicableProperty<int> SelectedCustom14Index { get; private set; }
        #endregion Fields and Properties

        #region event
        public delegate InstSettingsViewModel EventHandlerReturnInstSettingsViewModel(object sender, EventArgs args);

        /// <summary>
        /// The viewer answers with the settings view model it was built with; the parameter rules
        /// of the connected model run through it when a selection changes.
        /// </summary>
        public event EventHandlerReturnInstSettingsViewModel CallGetInstSettingsViewModel;
        #endregion

        #region constructor
        public InstMeasurementSettingsViewModel(InstrumentHandler handler)
        {
            myHandler = handler;
            MeasModeTable = new ObservableCollection<ComboBoxItem>();
            SCIETable = new ObservableCollection<ComboBoxItem>();
            UVTable = new ObservableCollection<ComboBoxItem>();
            CustomTable = new ObservableCollection<ComboBoxItem>();
            InitMeasModeTable();
            InitScieTable();
            InitUVTable();
        }
        #endregion constructor

        #region Methods
        /// <summary>
        /// Loads the settings to show. Codes missing from a table select its first entry.
        /// </summary>
        public void LoadMeasureConditionSettings(InstSettingsData settingData,
            CapabilityofSettingItemList capabilityofSettingItemList,
            List<FunctionID> capabilityofSettingFunctionList,
            Dictionary<string, bool> hasUVCCoefficient,
            List<string> userIllName)
        {
            CustomTable.Clear();
            foreach (string code in capabilityofSettingItemList.CustomItemTable)
            {
                CustomTable.Add(new ComboBoxItem(code));
            }

            isCheckingParameter = true;
            selectedMeasModeIndex = IndexFor(settingData.MeasMode, MeasModeTable);
            selectedSCIEIndex = IndexFor(settingData.SpecComp, SCIETable);
            selectedUVIndex = IndexFor(settingData.UV, UVTable);
            SelectedMeasMode = MeasModeTable.ElementAtOrDefault(selectedMeasModeIndex);
            SelectedSCIE = SCIETable.ElementAtOrDefault(selectedSCIEIndex);
            SelectedUV = UVTable.ElementAtOrDefault(selectedUVIndex);
            isSMCMode = settingData.IsSMCMode;
            isCheckingParameter = false;

            isModifiedMeasMode = settingData.Modifies.IsModifiedMeasMode;
            isModifiedSpecComp = settingData.Modifies.IsModifiedSpecComp;
            isModifiedUV = settingData.Modifies.IsModifiedUV;
            isModifiedSMCMode = settingData.Modifies.IsModifiedIsSMCMode;

            SelectedCustom1Index = CustomProperty(settingData.CustomItem1, settingData.Modifies.IsModifiedCustomItem1);
            SelectedCustom2Index = CustomProperty(settingData.CustomItem2, settingData.Modifies.IsModifiedCustomItem2);
            SelectedCustom3Index = CustomProperty(settingData.CustomItem3, settingData.Modifies.IsModifiedCustomItem3);
            SelectedCustom4Index = CustomProperty(settingData.CustomItem4, settingData.Modifies.IsModifiedCustomItem4);
            SelectedCustom5Index = CustomProperty(settingData.CustomItem5, settingData.Modifies.IsModifiedCustomItem5);
            SelectedCustom6Index = CustomProperty(settingData.CustomItem6, settingData.Modifies.IsModifiedCustomItem6);
            SelectedCustom7Index = CustomProperty(settingData.CustomItem7, settingData.Modifies.IsModifiedCustomItem7);
            SelectedCustom8Index = CustomProperty(settingData.CustomItem8, settingData.Modifies.IsModifiedCustomItem8);
            SelectedCustom9Index = CustomProperty(settingData.CustomItem9, settingData.Modifies.IsModifiedCustomItem9);
            SelectedCustom10Index = CustomProperty(settingData.CustomItem10, settingData.Modifies.IsModifiedCustomItem10);
            SelectedCustom11Index = CustomProperty(settingData.CustomItem11, settingData.Modifies.IsModifiedCustomItem11);
            SelectedCustom12Index = CustomProperty(settingData.CustomItem12, settingData.Modifies.IsModifiedCustomItem12);
            SelectedCustom13Index = CustomProperty(settingData.CustomItem13, settingData.Modifies.IsModifiedCustomItem13);
            SelectedCustom14Index = CustomProperty(settingData.CustomItem14, settingData.Modifies.IsModifiedCustomItem14);

            OnPropertyChanged(null);
            OnPropertyChanged("SelectedUVIndex");
        }

        /// <summary>
        /// Writes the shown values and their modified flags into the handler's settings data.
        /// </summary>
        public void ApplyMeasureConditionSettings()
        {
            InstSettingsData data = myHandler.InstSettingsData;
            data.MeasMode = MeasModeTable.ElementAtOrDefault(SelectedMeasModeIndex).ItemCode;
            data.SpecComp = SCIETable.ElementAtOrDefault(SelectedSCIEIndex).ItemCode;
            data.UV = UVTable.ElementAtOrDefault(SelectedUVIndex).ItemCode;
            data.IsSMCMode = IsSMCMode;

            data.CustomItem1 = CustomTable.ElementAtOrDefault(SelectedCustom1Index.Value).ItemCode;
            data.CustomItem2 = CustomTable.ElementAtOrDefault(SelectedCustom2Index.Value).ItemCode;
            data.CustomItem3 = CustomTable.ElementAtOrDefault(SelectedCustom3Index.Value).ItemCode;
            data.CustomItem4 = CustomTable.ElementAtOrDefault(SelectedCustom4Index.Value).ItemCode;
            data.CustomItem5 = CustomTable.ElementAtOrDefault(SelectedCustom5Index.Value).ItemCode;
            data.CustomItem6 = CustomTable.ElementAtOrDefault(SelectedCustom6Index.Value).ItemCode;
            data.CustomItem7 = CustomTable.ElementAtOrDefault(SelectedCustom7Index.Value).ItemCode;
            data.CustomItem8 = CustomTable.ElementAtOrDefault(SelectedCustom8Index.Value).ItemCode;
            data.CustomItem9 = CustomTable.ElementAtOrDefault(SelectedCustom9Index.Value).ItemCode;
            data.CustomItem10 = CustomTable.ElementAtOrDefault(SelectedCustom10Index.Value).ItemCode;
            data.CustomItem11 = CustomTable.ElementAtOrDefault(SelectedCustom11Index.Value).ItemCode;
            data.CustomItem12 = CustomTable.ElementAtOrDefault(SelectedCustom12Index.Value).ItemCode;
            data.CustomItem13 = CustomTable.ElementAtOrDefault(SelectedCustom13Index.Value).ItemCode;
            data.CustomItem14 = CustomTable.ElementAtOrDefault(SelectedCustom14Index.Value).ItemCode;

            data.Modifies.IsModifiedMeasMode = isModifiedMeasMode;
            data.Modifies.IsModifiedSpecComp = isModifiedSpecComp;
            data.Modifies.IsModifiedUV = isModifiedUV;
            data.Modifies.IsModifiedIsSMCMode = isModifiedSMCMode;
            data.Modifies.IsModifiedCustomItem1 = SelectedCustom1Index.Modified;
            data.Modifies.IsModifiedCustomItem2 = SelectedCustom2Index.Modified;
            data.Modifies.IsModifiedCustomItem3 = SelectedCustom3Index.Modified;
            data.Modifies.IsModifiedCustomItem4 = SelectedCustom4Index.Modified;
            data.Modifies.IsModifiedCustomItem5 = SelectedCustom5Index.Modified;
            data.Modifies.IsModifiedCustomItem6 = SelectedCustom6Index.Modified;
            data.Modifies.IsModifiedCustomItem7 = SelectedCustom7Index.Modified;
            data.Modifies.IsModifiedCustomItem8 = SelectedCustom8Index.Modified;
            data.Modifies.IsModifiedCustomItem9 = SelectedCustom9Index.Modified;
            data.Modifies.IsModifiedCustomItem10 = SelectedCustom10Index.Modified;
            data.Modifies.IsModifiedCustomItem11 = SelectedCustom11Index.Modified;
            data.Modifies.IsModifiedCustomItem12 = SelectedCustom12Index.Modified;
            data.Modifies.IsModifiedCustomItem13 = SelectedCustom13Index.Modified;
            data.Modifies.IsModifiedCustomItem14 = SelectedCustom14Index.Modified;
        }

        public bool IsModified()
        {
            return isModifiedMeasMode || isModifiedSpecComp || isModifiedUV || isModifiedSMCMode
                || SelectedCustom1Index.Modified || SelectedCustom2Index.Modified
                || SelectedCustom3Index.Modified || SelectedCustom4Index.Modified
                || SelectedCustom5Index.Modified || SelectedCustom6Index.Modified
                || SelectedCustom7Index.Modified || SelectedCustom8Index.Modified
                || SelectedCustom9Index.Modified || SelectedCustom10Index.Modified
                || SelectedCustom11Index.Modified || SelectedCustom12Index.Modified
                || SelectedCustom13Index.Modified || SelectedCustom14Index.Modified;
        }

        public ComboBoxItem GetDefaultMeasMode()
        {
            return MeasModeTable.FirstOrDefault();
        }

        public ComboBoxItem GetDefaultScie()
        {
            return SCIETable.FirstOrDefault();
        }

        public ComboBoxItem GetDefaultUV()
        {
            return UVTable.FirstOrDefault();
        }

        /// <summary>
        /// Gives the measurement mode list back the instrument's full set of choices.
        /// </summary>
        public void InitMeasModeTable()
        {
            InitTable(MeasModeTable, myHandler.CapabilityofSettingItemList.MeasCondModeTable);
        }

        public void InitScieTable()
        {
            InitTable(SCIETable, myHandler.CapabilityofSettingItemList.MeasCondScieTable);
        }

        public void InitUVTable()
        {
            InitTable(UVTable, myHandler.CapabilityofSettingItemList.MeasCondUvTable);
        }

        /// <summary>
        /// Refills a table only when its codes differ from the capability list, so a bound
        /// combo box keeps its selection.
        /// </summary>
        private static void InitTable(ObservableCollection<ComboBoxItem> table, List<string> codes)
        {
            if (table.Select(item => item.ItemCode).SequenceEqual(codes))
            {
                return;
            }
            table.Clear();
            foreach (string code in codes)
            {
                table.Add(new ComboBoxItem(code));
            }
        }

        private ApplicableProperty<int> CustomProperty(string code, bool modified)
        {
            return new ApplicableProperty<int>(IndexFor(code, CustomTable), modified);
        }

        private bool SetSelection(ref int field, int value, ObservableCollection<ComboBoxItem> table, Action<ComboBoxItem> setItem, string name)
        {
            if (value < 0 || field == value)
            {
                return false;
            }
            field = value;
            setItem(table.ElementAtOrDefault(value));
            OnPropertyChanged(name);
            return true;
        }

        /// <summary>
        /// Runs the connected model's parameter rule through the parent view model.
        /// </summary>
        private void CheckParameter(Action<InstSettingsViewModel> rule)
        {
            if (isCheckingParameter || CallGetInstSettingsViewModel == null)
            {
                return;
            }
            InstSettingsViewModel parent = CallGetInstSettingsViewModel(this, EventArgs.Empty);
            if (parent == null)
            {
                return;
            }
            isCheckingParameter = true;
            try
            {
                rule(parent);
            }
            finally
            {
                isCheckingParameter = false;
            }
        }

        /// <summary>
        /// Index of a code in a table; 0 when the code is null or not there.
        /// </summary>
        private static int IndexFor(string code, ObservableCollection<ComboBoxItem> from)
        {
            if (code == null) return 0;
            for (int i = 0; i < from.Count; i++)
            {
                if (from[i].ItemCode == code)
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion Methods

        #region notifyPropertyChanged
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
