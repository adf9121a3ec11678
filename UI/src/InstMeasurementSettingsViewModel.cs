/*
 * Presents an instrument's measurement-condition and display settings for data binding, and moves
 * them between the stored settings data and the screen. The constructor fills the code tables from
 * the handler's capability lists. LoadMeasureConditionSettings turns each stored code into a table
 * position and wraps most values together with their modified flags. ApplyMeasureConditionSettings
 * turns the positions back into codes and writes the values and flags into the handler's settings
 * data. Load must run before IsModified or Apply, because the wrapped properties do not exist
 * until it has run. Changing the measurement mode, specular component, UV or SMC selection asks
 * the parent view model, through an event, to apply its parameter rules; a guard keeps those rules
 * from starting again while they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model of the measurement and display condition tabs of the SDK models (CM-16d ...
    /// CM-26dG). Holds the measurement mode, specular component, UV, SMC, observer/illuminant,
    /// averaging, auto target and output minus settings, the color space, equation, display types,
    /// the fourteen custom display items and their admin checks, loads them from InstSettingsData and writes them back
    /// to the handler's data with their modified flags.
    /// </summary>
    public class InstMeasurementSettingsViewModel : INotifyPropertyChanged
    {
        #region Fields and Properties
        /// <summary>
        /// Supplies the capability lists that fill the tables, and is where
        /// ApplyMeasureConditionSettings writes, through its InstSettingsData.
        /// </summary>
        private InstrumentHandler myHandler;

        /// <summary>
        /// Backing indexes of the three selections that run parameter rules. The public setters
        /// write them through SetSelection. LoadMeasureConditionSettings writes them directly, so
        /// loading neither marks them modified nor starts a rule.
        /// </summary>
        private int selectedMeasModeIndex;
        private int selectedSCIEIndex;
        private int selectedUVIndex;
        /// <summary>
        /// Backing value of IsSMCMode; loading writes it directly for the same reason as the
        /// indexes above.
        /// </summary>
        private bool isSMCMode;
        /// <summary>
        /// Both enabling flags start true, so the bound controls are usable until something
        /// switches them off. They are view state only: they are never marked modified and never
        /// written to the settings data.
        /// </summary>
        private bool isEnableSMCMode = true;
        private bool isEnableManualAverageNum = true;

        /// <summary>
        /// Modified flags for the four items kept as plain properties rather than
        /// ApplicableProperty wrappers. An accepted change through a setter sets them to true. Only
        /// LoadMeasureConditionSettings, copying from the data's Modifies, can set them back to
        /// false. ApplyMeasureConditionSettings writes them out and IsModified reads them.
        /// </summary>
        private bool isModifiedMeasMode;
        private bool isModifiedSpecComp;
        private bool isModifiedUV;
        private bool isModifiedSMCMode;

        /// <summary>
        /// Set while a parameter rule runs, so the values it changes do not start the rules again.
        /// </summary>
        private bool isCheckingParameter;

        /// <summary>
        /// Code tables bound as combo box choices; every selection index in this class is a
        /// position in one of them. Each table is created once and later refilled in place, so
        /// bindings to the collection instances stay valid.
        /// </summary>
        public ObservableCollection<ComboBoxItem> MeasModeTable { get; private set; }
        public ObservableCollection<ComboBoxItem> SCIETable { get; private set; }
        public ObservableCollection<ComboBoxItem> UVTable { get; private set; }
        public ObservableCollection<ComboBoxItem> CustomTable { get; private set; }
        public ObservableCollection<ComboBoxItem> Observer1Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Illuminant1Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Observer2Table { get; private set; }
        public ObservableCollection<ComboBoxItem> Illuminant2Table { get; private set; }
        public ObservableCollection<ComboBoxItem> ColorSpaceTable { get; private set; }
        public ObservableCollection<ComboBoxItem> EquationTable { get; private set; }

        /// <summary>
        /// Items at the selected indexes, kept in step by SetSelection and by
        /// LoadMeasureConditionSettings; they raise no change notice of their own.
        /// </summary>
        public ComboBoxItem SelectedMeasMode { get; set; }
        public ComboBoxItem SelectedSCIE { get; set; }
        public ComboBoxItem SelectedUV { get; set; }

        public int SelectedMeasModeIndex
        {
            get { return selectedMeasModeIndex; }
            set
            {
                // A negative or unchanged index makes SetSelection return false, so only a real
                // change marks the item modified and asks for the rule. Example: the index is 1
                // and the view sets 2; the field and SelectedMeasMode move to the item at position
                // 2, the change is announced, the flag is set, and ChangeMeasMode runs on the
                // parent view model.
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
                // Same steps as the measurement mode, with ChangeSpecComp as the rule. If a rule
                // that is already running sets this index, the value and the modified flag are
                // still recorded, but CheckParameter returns at once.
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
                // Same path as the other two selections, with ChangeUV as the rule.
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
                // Setting the current value returns early, so rebinding the same value does not
                // mark SMC mode modified. The change is announced before the rule runs, so the
                // view already shows the new state when the parent's rule adjusts other values.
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
                // Announces on every set, even when the value is unchanged, and touches no
                // modified flag.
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

        /// <summary>
        /// Each custom slot holds a position in CustomTable, not a code.
        /// LoadMeasureConditionSettings replaces these objects each time it runs, and
        /// ApplyMeasureConditionSettings turns the positions back into codes.
        /// </summary>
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

        /// <summary>
        /// ApplicableProperty keeps each value together with its modified flag. The setters are
        /// private, so only LoadMeasureConditionSettings replaces these instances, and its closing
        /// all-properties notice is what lets bindings pick up the new ones. The observer,
        /// illuminant, colour space and equation items store positions in their tables.
        /// </summary>
        public ApplicableProperty<int> SMCNum { get; private set; }
        public ApplicableProperty<double> SMCThreshold { get; private set; }
        public ApplicableProperty<int> SelectedObserver1Index { get; private set; }
        public ApplicableProperty<int> SelectedIlluminant1Index { get; private set; }
        public ApplicableProperty<int> SelectedObserver2Index { get; private set; }
        public ApplicableProperty<int> SelectedIlluminant2Index { get; private set; }
        public ApplicableProperty<int> SelectedColorSpaceIndex { get; private set; }
        public ApplicableProperty<int> SelectedEquationIndex { get; private set; }
        public ApplicableProperty<int> AutoAverageNum { get; private set; }
        public ApplicableProperty<int> ManualAverageNum { get; private set; }
        public ApplicableProperty<bool> IsManualSave { get; private set; }
        public ApplicableProperty<bool> IsAutoTargetOn { get; private set; }
        public ApplicableProperty<float> AutoTargetThreshold { get; private set; }
        public ApplicableProperty<bool> IsOutputMinusOn { get; private set; }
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
        public ApplicableProperty<bool> IsDisplayAudi2000Ec { get; private set; }
        public ApplicableProperty<bool> IsDisplayAudi2000Ep { get; private set; }

        /// <summary>
        /// The admin checks below lock an item for worker users; the instrument takes them only
        /// when its admin function is enabled.
        /// </summary>
        public bool IsEnableCheckAdmin { get; private set; }
        /// <summary>
        /// Admin lock flags, each with its own modified flag, loaded and written back like the
        /// other wrapped values.
        /// </summary>
        public ApplicableProperty<bool> IsCheckedAdminObsIllmi1 { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminObsIllmi2 { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminMeasMode { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminAutoAveNum { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminManAveNum { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminIsManualSave { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminUV { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminSpecComp { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminSMC { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminCustomItem { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminDisplayItems { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminColorSpace { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminEquation { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminAutoTarget { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminOutputMinus { get; private set; }
        #endregion Fields and Properties

        #region event
        /// <summary>
        /// Signature for asking the viewer for the parent view model; unlike a usual event handler,
        /// it returns a value. With several subscribers, invoking the event returns only the last
        /// handler's result, and CheckParameter treats a null result as having no parent.
        /// </summary>
        public delegate InstSettingsViewModel EventHandlerReturnInstSettingsViewModel(object sender, EventArgs args);

        /// <summary>
        /// The viewer answers with the settings view model it was built with; the parameter rules
        /// of the connected model run through it when a selection changes.
        /// </summary>
        public event EventHandlerReturnInstSettingsViewModel CallGetInstSettingsViewModel;
        #endregion

        #region constructor
        /// <summary>
        /// The collections must exist before the Init calls, because InitTable compares against
        /// them and refills them. Selections and wrapped properties are not set here, and the
        /// custom table stays empty until LoadMeasureConditionSettings runs.
        /// </summary>
        public InstMeasurementSettingsViewModel(InstrumentHandler handler)
        {
            myHandler = handler;
            MeasModeTable = new ObservableCollection<ComboBoxItem>();
            SCIETable = new ObservableCollection<ComboBoxItem>();
            UVTable = new ObservableCollection<ComboBoxItem>();
            CustomTable = new ObservableCollection<ComboBoxItem>();
            Observer1Table = new ObservableCollection<ComboBoxItem>();
            Illuminant1Table = new ObservableCollection<ComboBoxItem>();
            Observer2Table = new ObservableCollection<ComboBoxItem>();
            Illuminant2Table = new ObservableCollection<ComboBoxItem>();
            ColorSpaceTable = new ObservableCollection<ComboBoxItem>();
            EquationTable = new ObservableCollection<ComboBoxItem>();
            InitMeasModeTable();
            InitScieTable();
            InitUVTable();
            // The six remaining tables come from the handler's capability list at construction.
            // Later loads reuse them and refill only the custom table.
            CapabilityofSettingItemList capability = myHandler.CapabilityofSettingItemList;
            InitTable(Observer1Table, capability.Observer1Table);
            InitTable(Illuminant1Table, capability.Illuminant1Table);
            InitTable(Observer2Table, capability.Observer2Table);
            InitTable(Illuminant2Table, capability.Illuminant2Table);
            InitTable(ColorSpaceTable, capability.ColorSpaceTable);
            InitTable(EquationTable, capability.EquationTable);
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
            // The custom table is rebuilt from the capability list passed in before the fourteen
            // custom positions are looked up, because CustomProperty resolves codes against it.
            // Unlike InitTable, this always clears, so a bound list is reset even when the codes
            // have not changed.
            CustomTable.Clear();
            foreach (string code in capabilityofSettingItemList.CustomItemTable)
            {
                CustomTable.Add(new ComboBoxItem(code));
            }

            // The backing fields are written here rather than through the setters, so loading
            // neither sets the modified flags nor calls CheckParameter.
            isCheckingParameter = true;
            selectedMeasModeIndex = ComboBoxItem.IndexFor(settingData.MeasMode, MeasModeTable);
            selectedSCIEIndex = ComboBoxItem.IndexFor(settingData.SpecComp, SCIETable);
            selectedUVIndex = ComboBoxItem.IndexFor(settingData.UV, UVTable);
            // ElementAtOrDefault yields null for a position outside the table, so an empty table
            // leaves the selected item null instead of throwing.
            SelectedMeasMode = MeasModeTable.ElementAtOrDefault(selectedMeasModeIndex);
            SelectedSCIE = SCIETable.ElementAtOrDefault(selectedSCIEIndex);
            SelectedUV = UVTable.ElementAtOrDefault(selectedUVIndex);
            isSMCMode = settingData.IsSMCMode;
            isCheckingParameter = false;

            // The four plain flags are copied from the data after the values, so the stored state
            // decides whether these items count as modified.
            isModifiedMeasMode = settingData.Modifies.IsModifiedMeasMode;
            isModifiedSpecComp = settingData.Modifies.IsModifiedSpecComp;
            isModifiedUV = settingData.Modifies.IsModifiedUV;
            isModifiedSMCMode = settingData.Modifies.IsModifiedIsSMCMode;

            // Each slot becomes a new wrapper holding the stored code's position in the freshly
            // filled CustomTable, together with the stored modified flag.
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

            InstSettingsDataModifies modifies = settingData.Modifies;
            // Numeric and on/off values are wrapped exactly as stored; no range check happens
            // here.
            SMCNum = new ApplicableProperty<int>(settingData.SMCNum, modifies.IsModifiedSMCNum);
            SMCThreshold = new ApplicableProperty<double>(settingData.SMCThreshold, modifies.IsModifiedSMCThreshold);
            // These lookups use the tables filled at construction from the handler's capability
            // list, not the capability list passed in to this method.
            SelectedObserver1Index = CodeProperty(settingData.Observer1, Observer1Table, modifies.IsModifiedObserver1);
            SelectedIlluminant1Index = CodeProperty(settingData.Illminant1, Illuminant1Table, modifies.IsModifiedIllminant1);
            SelectedObserver2Index = CodeProperty(settingData.Observer2, Observer2Table, modifies.IsModifiedObserver2);
            SelectedIlluminant2Index = CodeProperty(settingData.Illminant2, Illuminant2Table, modifies.IsModifiedIllminant2);
            SelectedColorSpaceIndex = CodeProperty(settingData.ColorSpace, ColorSpaceTable, modifies.IsModifiedColorSpace);
            SelectedEquationIndex = CodeProperty(settingData.Equation, EquationTable, modifies.IsModifiedEquation);
            AutoAverageNum = new ApplicableProperty<int>(settingData.AutoAverageNum, modifies.IsModifiedAutoAverageNum);
            ManualAverageNum = new ApplicableProperty<int>(settingData.ManualAverageNum, modifies.IsModifiedManualAverageNum);
            IsManualSave = new ApplicableProperty<bool>(settingData.IsManualSave, modifies.IsModifiedIsManualSave);
            IsAutoTargetOn = new ApplicableProperty<bool>(settingData.IsAutoTargetOn, modifies.IsModifiedIsAutoTargetOn);
            AutoTargetThreshold = new ApplicableProperty<float>(settingData.AutoTargetThreshold, modifies.IsModifiedAutoTargetThreshold);
            IsOutputMinusOn = new ApplicableProperty<bool>(settingData.IsOutputMinusOn, modifies.IsModifiedIsOutputMinusOn);
            IsDisplayAbs = new ApplicableProperty<bool>(settingData.IsDisplayAbs, modifies.IsModifiedIsDisplayAbs);
            IsDisplayDif = new ApplicableProperty<bool>(settingData.IsDisplayDif, modifies.IsModifiedIsDisplayDif);
            IsDisplayAbsDif = new ApplicableProperty<bool>(settingData.IsDisplayAbsDif, modifies.IsModifiedIsDisplayAbsDif);
            IsDisplayPassFail = new ApplicableProperty<bool>(settingData.IsDisplayPassFail, modifies.IsModifiedIsDisplayPassFail);
            IsDisplayCustom = new ApplicableProperty<bool>(settingData.IsDisplayCustom, modifies.IsModifiedIsDisplayCustom);
            IsDisplayAbsGraph = new ApplicableProperty<bool>(settingData.IsDisplayAbsGraph, modifies.IsModifiedIsDisplayAbsGraph);
            IsDisplayDifGraph = new ApplicableProperty<bool>(settingData.IsDisplayDifGraph, modifies.IsModifiedIsDisplayDifGraph);
            IsDisplaySpecGraph = new ApplicableProperty<bool>(settingData.IsDisplaySpecGraph, modifies.IsModifiedIsDisplaySpecGraph);
            IsDisplayMI = new ApplicableProperty<bool>(settingData.IsDisplayMI, modifies.IsModifiedIsDisplayMI);
            IsDisplayLineGraph = new ApplicableProperty<bool>(settingData.IsDisplayLineGraph, modifies.IsModifiedIsDisplayLineGraph);
            IsDisplayAudi2000Ec = new ApplicableProperty<bool>(settingData.IsDisplayAudi2000Ec, modifies.IsModifiedIsDisplayAudi2000Ec);
            IsDisplayAudi2000Ep = new ApplicableProperty<bool>(settingData.IsDisplayAudi2000Ep, modifies.IsModifiedIsDisplayAudi2000Ep);
            // The admin enable state is taken as stored and has no modified flag;
            // ApplyMeasureConditionSettings does not write it back.
            IsEnableCheckAdmin = settingData.IsEnableAdminFunctionEnable;
            IsCheckedAdminObsIllmi1 = new ApplicableProperty<bool>(settingData.IsCheckedAdminObsIllmi1, modifies.IsModifiedIsCheckedAdminObsIllmi1);
            IsCheckedAdminObsIllmi2 = new ApplicableProperty<bool>(settingData.IsCheckedAdminObsIllmi2, modifies.IsModifiedIsCheckedAdminObsIllmi2);
            IsCheckedAdminMeasMode = new ApplicableProperty<bool>(settingData.IsCheckedAdminMeasMode, modifies.IsModifiedIsCheckedAdminMeasMode);
            IsCheckedAdminAutoAveNum = new ApplicableProperty<bool>(settingData.IsCheckedAdminAutoAveNum, modifies.IsModifiedIsCheckedAdminAutoAveNum);
            IsCheckedAdminManAveNum = new ApplicableProperty<bool>(settingData.IsCheckedAdminManAveNum, modifies.IsModifiedIsCheckedAdminManAveNum);
            IsCheckedAdminIsManualSave = new ApplicableProperty<bool>(settingData.IsCheckedAdminIsManualSave, modifies.IsModifiedIsCheckedAdminIsManualSave);
            IsCheckedAdminUV = new ApplicableProperty<bool>(settingData.IsCheckedAdminUV, modifies.IsModifiedIsCheckedAdminUV);
            IsCheckedAdminSpecComp = new ApplicableProperty<bool>(settingData.IsCheckedAdminSpecComp, modifies.IsModifiedIsCheckedAdminSpecComp);
            IsCheckedAdminSMC = new ApplicableProperty<bool>(settingData.IsCheckedAdminSMC, modifies.IsModifiedIsCheckedAdminSMC);
            IsCheckedAdminCustomItem = new ApplicableProperty<bool>(settingData.IsCheckedAdminCustomItem, modifies.IsModifiedIsCheckedAdminCustomItem);
            IsCheckedAdminDisplayItems = new ApplicableProperty<bool>(settingData.IsCheckedAdminDisplayItems, modifies.IsModifiedIsCheckedAdminDisplayItems);
            IsCheckedAdminColorSpace = new ApplicableProperty<bool>(settingData.IsCheckedAdminColorSpace, modifies.IsModifiedIsCheckedAdminColorSpace);
            IsCheckedAdminEquation = new ApplicableProperty<bool>(settingData.IsCheckedAdminEquation, modifies.IsModifiedIsCheckedAdminEquation);
            IsCheckedAdminAutoTarget = new ApplicableProperty<bool>(settingData.IsCheckedAdminAutoTarget, modifies.IsModifiedIsCheckedAdminAutoTarget);
            IsCheckedAdminOutputMinus = new ApplicableProperty<bool>(settingData.IsCheckedAdminOutputMinus, modifies.IsModifiedIsCheckedAdminOutputMinus);

            // A null property name announces that every property changed. This is how bindings
            // find the wrapper instances replaced above and the selections written into backing
            // fields.
            OnPropertyChanged(null);
            OnPropertyChanged("SelectedUVIndex");
        }

        /// <summary>
        /// Writes the shown values and their modified flags into the handler's settings data.
        /// </summary>
        public void ApplyMeasureConditionSettings()
        {
            // Expects LoadMeasureConditionSettings to have run, because every wrapped property is
            // read here. Each index must lie inside its table, since the code is read from the
            // item that ElementAtOrDefault returns, and that item is null for a position outside
            // the table.
            InstSettingsData data = myHandler.InstSettingsData;
            // Indexes are turned back into codes through the current tables, so a table refilled
            // between load and apply changes which code an unchanged index gives. Example: code B
            // loaded at position 1 of A, B, C; if the table becomes A, C, D, position 1 writes C.
            data.MeasMode = MeasModeTable.ElementAtOrDefault(SelectedMeasModeIndex).ItemCode;
            data.SpecComp = SCIETable.ElementAtOrDefault(SelectedSCIEIndex).ItemCode;
            data.UV = UVTable.ElementAtOrDefault(SelectedUVIndex).ItemCode;
            data.IsSMCMode = IsSMCMode;

            // Custom codes come from CustomTable as last filled by LoadMeasureConditionSettings
            // from the list passed to it. The observer, illuminant, colour space and equation
            // codes below come from tables read from the handler at construction.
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
            // Numeric and on/off values go across unchanged; only the selections pass through a
            // table.
            data.SMCNum = SMCNum.Value;
            data.SMCThreshold = SMCThreshold.Value;
            data.Observer1 = Observer1Table.ElementAtOrDefault(SelectedObserver1Index.Value).ItemCode;
            data.Illminant1 = Illuminant1Table.ElementAtOrDefault(SelectedIlluminant1Index.Value).ItemCode;
            data.Observer2 = Observer2Table.ElementAtOrDefault(SelectedObserver2Index.Value).ItemCode;
            data.Illminant2 = Illuminant2Table.ElementAtOrDefault(SelectedIlluminant2Index.Value).ItemCode;
            data.ColorSpace = ColorSpaceTable.ElementAtOrDefault(SelectedColorSpaceIndex.Value).ItemCode;
            data.Equation = EquationTable.ElementAtOrDefault(SelectedEquationIndex.Value).ItemCode;
            data.AutoAverageNum = AutoAverageNum.Value;
            data.ManualAverageNum = ManualAverageNum.Value;
            data.IsManualSave = IsManualSave.Value;
            data.IsAutoTargetOn = IsAutoTargetOn.Value;
            data.AutoTargetThreshold = AutoTargetThreshold.Value;
            data.IsOutputMinusOn = IsOutputMinusOn.Value;
            data.IsDisplayAbs = IsDisplayAbs.Value;
            data.IsDisplayDif = IsDisplayDif.Value;
            data.IsDisplayAbsDif = IsDisplayAbsDif.Value;
            data.IsDisplayPassFail = IsDisplayPassFail.Value;
            data.IsDisplayCustom = IsDisplayCustom.Value;
            data.IsDisplayAbsGraph = IsDisplayAbsGraph.Value;
            data.IsDisplayDifGraph = IsDisplayDifGraph.Value;
            data.IsDisplaySpecGraph = IsDisplaySpecGraph.Value;
            data.IsDisplayMI = IsDisplayMI.Value;
            data.IsDisplayLineGraph = IsDisplayLineGraph.Value;
            data.IsDisplayAudi2000Ec = IsDisplayAudi2000Ec.Value;
            data.IsDisplayAudi2000Ep = IsDisplayAudi2000Ep.Value;
            // Admin locks are written whatever IsEnableCheckAdmin says; the enable state itself
            // stays in the data as loaded.
            data.IsCheckedAdminObsIllmi1 = IsCheckedAdminObsIllmi1.Value;
            data.IsCheckedAdminObsIllmi2 = IsCheckedAdminObsIllmi2.Value;
            data.IsCheckedAdminMeasMode = IsCheckedAdminMeasMode.Value;
            data.IsCheckedAdminAutoAveNum = IsCheckedAdminAutoAveNum.Value;
            data.IsCheckedAdminManAveNum = IsCheckedAdminManAveNum.Value;
            data.IsCheckedAdminIsManualSave = IsCheckedAdminIsManualSave.Value;
            data.IsCheckedAdminUV = IsCheckedAdminUV.Value;
            data.IsCheckedAdminSpecComp = IsCheckedAdminSpecComp.Value;
            data.IsCheckedAdminSMC = IsCheckedAdminSMC.Value;
            data.IsCheckedAdminCustomItem = IsCheckedAdminCustomItem.Value;
            data.IsCheckedAdminDisplayItems = IsCheckedAdminDisplayItems.Value;
            data.IsCheckedAdminColorSpace = IsCheckedAdminColorSpace.Value;
            data.IsCheckedAdminEquation = IsCheckedAdminEquation.Value;
            data.IsCheckedAdminAutoTarget = IsCheckedAdminAutoTarget.Value;
            data.IsCheckedAdminOutputMinus = IsCheckedAdminOutputMinus.Value;

            // Flags are written after the values. The first four come from this class's own
            // fields; the rest come from each wrapper's Modified.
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
            data.Modifies.IsModifiedSMCNum = SMCNum.Modified;
            data.Modifies.IsModifiedSMCThreshold = SMCThreshold.Modified;
            data.Modifies.IsModifiedObserver1 = SelectedObserver1Index.Modified;
            data.Modifies.IsModifiedIllminant1 = SelectedIlluminant1Index.Modified;
            data.Modifies.IsModifiedObserver2 = SelectedObserver2Index.Modified;
            data.Modifies.IsModifiedIllminant2 = SelectedIlluminant2Index.Modified;
            data.Modifies.IsModifiedColorSpace = SelectedColorSpaceIndex.Modified;
            data.Modifies.IsModifiedEquation = SelectedEquationIndex.Modified;
            data.Modifies.IsModifiedAutoAverageNum = AutoAverageNum.Modified;
            data.Modifies.IsModifiedManualAverageNum = ManualAverageNum.Modified;
            data.Modifies.IsModifiedIsManualSave = IsManualSave.Modified;
            data.Modifies.IsModifiedIsAutoTargetOn = IsAutoTargetOn.Modified;
            data.Modifies.IsModifiedAutoTargetThreshold = AutoTargetThreshold.Modified;
            data.Modifies.IsModifiedIsOutputMinusOn = IsOutputMinusOn.Modified;
            data.Modifies.IsModifiedIsDisplayAbs = IsDisplayAbs.Modified;
            data.Modifies.IsModifiedIsDisplayDif = IsDisplayDif.Modified;
            data.Modifies.IsModifiedIsDisplayAbsDif = IsDisplayAbsDif.Modified;
            data.Modifies.IsModifiedIsDisplayPassFail = IsDisplayPassFail.Modified;
            data.Modifies.IsModifiedIsDisplayCustom = IsDisplayCustom.Modified;
            data.Modifies.IsModifiedIsDisplayAbsGraph = IsDisplayAbsGraph.Modified;
            data.Modifies.IsModifiedIsDisplayDifGraph = IsDisplayDifGraph.Modified;
            data.Modifies.IsModifiedIsDisplaySpecGraph = IsDisplaySpecGraph.Modified;
            data.Modifies.IsModifiedIsDisplayMI = IsDisplayMI.Modified;
            data.Modifies.IsModifiedIsDisplayLineGraph = IsDisplayLineGraph.Modified;
            data.Modifies.IsModifiedIsDisplayAudi2000Ec = IsDisplayAudi2000Ec.Modified;
            data.Modifies.IsModifiedIsDisplayAudi2000Ep = IsDisplayAudi2000Ep.Modified;
            data.Modifies.IsModifiedIsCheckedAdminObsIllmi1 = IsCheckedAdminObsIllmi1.Modified;
            data.Modifies.IsModifiedIsCheckedAdminObsIllmi2 = IsCheckedAdminObsIllmi2.Modified;
            data.Modifies.IsModifiedIsCheckedAdminMeasMode = IsCheckedAdminMeasMode.Modified;
            data.Modifies.IsModifiedIsCheckedAdminAutoAveNum = IsCheckedAdminAutoAveNum.Modified;
            data.Modifies.IsModifiedIsCheckedAdminManAveNum = IsCheckedAdminManAveNum.Modified;
            data.Modifies.IsModifiedIsCheckedAdminIsManualSave = IsCheckedAdminIsManualSave.Modified;
            data.Modifies.IsModifiedIsCheckedAdminUV = IsCheckedAdminUV.Modified;
            data.Modifies.IsModifiedIsCheckedAdminSpecComp = IsCheckedAdminSpecComp.Modified;
            data.Modifies.IsModifiedIsCheckedAdminSMC = IsCheckedAdminSMC.Modified;
            data.Modifies.IsModifiedIsCheckedAdminCustomItem = IsCheckedAdminCustomItem.Modified;
            data.Modifies.IsModifiedIsCheckedAdminDisplayItems = IsCheckedAdminDisplayItems.Modified;
            data.Modifies.IsModifiedIsCheckedAdminColorSpace = IsCheckedAdminColorSpace.Modified;
            data.Modifies.IsModifiedIsCheckedAdminEquation = IsCheckedAdminEquation.Modified;
            data.Modifies.IsModifiedIsCheckedAdminAutoTarget = IsCheckedAdminAutoTarget.Modified;
            data.Modifies.IsModifiedIsCheckedAdminOutputMinus = IsCheckedAdminOutputMinus.Modified;
        }

        public bool IsModified()
        {
            // True when any tracked item is flagged; the admin enable state and the two enabling
            // flags take no part. Reads the wrapped properties, so LoadMeasureConditionSettings
            // must have run first.
            return isModifiedMeasMode || isModifiedSpecComp || isModifiedUV || isModifiedSMCMode
                || SelectedCustom1Index.Modified || SelectedCustom2Index.Modified
                || SelectedCustom3Index.Modified || SelectedCustom4Index.Modified
                || SelectedCustom5Index.Modified || SelectedCustom6Index.Modified
                || SelectedCustom7Index.Modified || SelectedCustom8Index.Modified
                || SelectedCustom9Index.Modified || SelectedCustom10Index.Modified
                || SelectedCustom11Index.Modified || SelectedCustom12Index.Modified
                || SelectedCustom13Index.Modified || SelectedCustom14Index.Modified
                || SMCNum.Modified || SMCThreshold.Modified
                || SelectedObserver1Index.Modified || SelectedIlluminant1Index.Modified
                || SelectedObserver2Index.Modified || SelectedIlluminant2Index.Modified
                || SelectedColorSpaceIndex.Modified || SelectedEquationIndex.Modified
                || AutoAverageNum.Modified || ManualAverageNum.Modified
                || IsManualSave.Modified || IsAutoTargetOn.Modified
                || AutoTargetThreshold.Modified || IsOutputMinusOn.Modified
                || IsDisplayAbs.Modified || IsDisplayDif.Modified
                || IsDisplayAbsDif.Modified || IsDisplayPassFail.Modified
                || IsDisplayCustom.Modified || IsDisplayAbsGraph.Modified
                || IsDisplayDifGraph.Modified || IsDisplaySpecGraph.Modified
                || IsDisplayMI.Modified || IsDisplayLineGraph.Modified
                || IsDisplayAudi2000Ec.Modified || IsDisplayAudi2000Ep.Modified
                || IsCheckedAdminObsIllmi1.Modified || IsCheckedAdminObsIllmi2.Modified
                || IsCheckedAdminMeasMode.Modified || IsCheckedAdminAutoAveNum.Modified
                || IsCheckedAdminManAveNum.Modified || IsCheckedAdminIsManualSave.Modified
                || IsCheckedAdminUV.Modified || IsCheckedAdminSpecComp.Modified
                || IsCheckedAdminSMC.Modified || IsCheckedAdminCustomItem.Modified
                || IsCheckedAdminDisplayItems.Modified || IsCheckedAdminColorSpace.Modified
                || IsCheckedAdminEquation.Modified || IsCheckedAdminAutoTarget.Modified
                || IsCheckedAdminOutputMinus.Modified;
        }

        public ComboBoxItem GetDefaultMeasMode()
        {
            // Returns the first entry of the current table, or null when the table is empty; after
            // a refill it follows the new first entry.
            return MeasModeTable.FirstOrDefault();
        }

        public ComboBoxItem GetDefaultScie()
        {
            // Same rule, applied to the specular component table.
            return SCIETable.FirstOrDefault();
        }

        public ComboBoxItem GetDefaultUV()
        {
            // Same rule, applied to the UV table.
            return UVTable.FirstOrDefault();
        }

        /// <summary>
        /// Gives the measurement mode list back the instrument's full set of choices.
        /// </summary>
        public void InitMeasModeTable()
        {
            // Refilling leaves selectedMeasModeIndex and SelectedMeasMode as they are, so the
            // stored index then refers to a position in the new list.
            InitTable(MeasModeTable, myHandler.CapabilityofSettingItemList.MeasCondModeTable);
        }

        public void InitScieTable()
        {
            // Same refill rule as the measurement mode table; the stored specular index is not
            // adjusted.
            InitTable(SCIETable, myHandler.CapabilityofSettingItemList.MeasCondScieTable);
        }

        public void InitUVTable()
        {
            // Same refill rule; the stored UV index is not adjusted.
            InitTable(UVTable, myHandler.CapabilityofSettingItemList.MeasCondUvTable);
        }

        /// <summary>
        /// Refills a table only when its codes differ from the capability list, so a bound
        /// combo box keeps its selection.
        /// </summary>
        private static void InitTable(ObservableCollection<ComboBoxItem> table, List<string> codes)
        {
            // Codes are compared in order, so the same codes in a new order also trigger a
            // rebuild. Example: table A, B against codes A, B returns at once; against A, B, C the
            // table is cleared and refilled with three new items, raising a reset notice and then
            // one add notice per item.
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
            // All fourteen custom slots share one table, so this only fixes that table for
            // CodeProperty.
            return CodeProperty(code, CustomTable, modified);
        }

        private static ApplicableProperty<int> CodeProperty(string code, ObservableCollection<ComboBoxItem> table, bool modified)
        {
            // Stores the position that ComboBoxItem.IndexFor gives for the code, not the code
            // itself, together with the given modified flag.
            return new ApplicableProperty<int>(ComboBoxItem.IndexFor(code, table), modified);
        }

        private bool SetSelection(ref int field, int value, ObservableCollection<ComboBoxItem> table, Action<ComboBoxItem> setItem, string name)
        {
            // Negative values are dropped before anything changes, so the stored index, item and
            // flag stay as they were. An equal value also returns false, so the caller neither
            // marks the item nor runs its rule.
            if (value < 0 || field == value)
            {
                return false;
            }
            // The field, the item and the notice change in this order, so listeners to the notice
            // already see the matching selected item.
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
            // Returns without acting when a rule is already running, including one that set this
            // very selection, or when no viewer has subscribed. The value set by the caller is
            // still kept.
            if (isCheckingParameter || CallGetInstSettingsViewModel == null)
            {
                return;
            }
            InstSettingsViewModel parent = CallGetInstSettingsViewModel(this, EventArgs.Empty);
            if (parent == null)
            {
                return;
            }
            // Worked path: the user picks a new measurement mode, the setter calls here, the flag
            // goes up, and ChangeMeasMode runs on the parent. If that rule sets SelectedSCIEIndex,
            // the nested setter stores the value and flag, but its CheckParameter returns at once.
            // The finally block lowers the flag even if the rule throws, so later changes can run
            // rules again.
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

        #endregion Methods

        #region notifyPropertyChanged
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber leaving between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Raised for single properties by the setters, and with a null name at the end of loading.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion notifyPropertyChanged
    }
}
