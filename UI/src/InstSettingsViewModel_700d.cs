/*
 * Shows one connected instrument's settings on the settings pages and carries the user's edits
 * back to that instrument. The constructor reads the connected instrument info once and picks an
 * import converter for that instrument name. LoadAllViewModel then creates three sub view models
 * that share one handler, and Load700dView builds three cached pages from a factory. Each Get…View
 * call loads the given data into its sub view model and then returns the cached page.
 * ApplySettings has each sub view model write into the handler's settings data before the handler
 * applies it, so LoadAllViewModel must run before any Get…View, IsModified or ApplySettings call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using Control;
using UI.Factory;

namespace UI
{
    /// <summary>
    /// Owns the handler and the three sub view models; SystemVM, MeasureVM and DefaultVM stay null
    /// until LoadAllViewModel runs.
    /// </summary>
    public class InstSettingsViewModel_700d
    {

        private CM700dInstrumentHandler myHandler;
        private ConnectableInstInfo instInfo;
        /// <summary>
        /// Set by LoadSettings and null until then; SettingDataImport compares imported data
        /// against it.
        /// </summary>
        private CM700dInstSettingsData settingData;
        /// <summary>
        /// The three pages are built once by Load700dView, are reused by every Get…View call and
        /// are null before it.
        /// </summary>
        private UserControl systemViewFor700d;
        private UserControl measureViewFor700d;
        private UserControl defaultViewFor700d;
        /// <summary>
        /// Starts false and becomes true only after ApplySettings; nothing in this class sets it
        /// back.
        /// </summary>
        private bool isUpDateSetting;
        private bool isOutputFile;
        private CM700dImportDataConverter _importDataConverter;
        public event PropertyChangedEventHandler PropertyChanged;
        public InstSystemSettingViewModel_700d SystemVM { set; get; }
        public InstMeasurementSettingsViewModel_700d MeasureVM { set; get; }
        public InstDefaultSettingsViewModel_700d DefaultVM { set; get; }

        #region General
        public InstSettingsViewModel_700d(CM700dInstrumentHandler handler)
        {
            myHandler = handler;
            this.isOutputFile = false;
            this.isUpDateSetting = false;
            instInfo = myHandler.ConnectedInstInfo();

            // The converter is chosen once from the instrument name and reused by every
            // SettingDataImport call.
            this._importDataConverter = new CM700dImportDataConverter(CM700dConvertImportDataToInstSettingDataCollectionFactory.Create(instInfo.InstName));
        }

        public bool IsUpDateSetting
        {
            get
            {
                return this.isUpDateSetting;
            }
            // Only ApplySettings calls this setter, and each set raises PropertyChanged, even when
            // the value is the same.
            private set
            {

                this.isUpDateSetting = value;
                this.OnPropertyChanged("IsUpDateSetting");
            }
        }

        public bool IsOutputFile
        {
            get
            {
                return this.isOutputFile;
            }
            set
            {
                this.isOutputFile = value;
                this.OnPropertyChanged("IsOutputFile");
            }
        }

        public ConnectableInstInfo GetInstrumentInfo
        {
            get { return instInfo; }
        }

        public CM700dInstSettingsData GetStConfigSettingsData
        {
            get { return settingData; }
        }

        public int SelectedMeasurementConditionTabIndex { get; set; }
        #endregion

        #region Load From/Save To Instrument
        public void LoadSettings()
        {
            // Stores the settings object the handler returns at this moment, which later imports
            // are compared against.
            settingData = myHandler.InstSettingsData;
        }

        public void ApplySettings()
        {
            // The sub view models write into the handler's data first, so
            // ApplyStandaloneConfigSettings sees every edit; IsUpDateSetting is set only when the
            // handler call returns without throwing.
            SystemVM.ApplySystemSettings();
            MeasureVM.ApplyMeasureConditionSettings();
            DefaultVM.ApplyDefaultSettings();
            myHandler.ApplyStandaloneConfigSettings();
            IsUpDateSetting = true;
        }

        #endregion

        #region AsSubmodeleViewModel
        public void LoadAllViewModel()
        {
            // All three get the same handler, so they read and write through the same
            // InstSettingsData.
            SystemVM = new InstSystemSettingViewModel_700d(myHandler);
            MeasureVM = new InstMeasurementSettingsViewModel_700d(myHandler);
            DefaultVM = new InstDefaultSettingsViewModel_700d(myHandler);
        }

        public bool IsModified()
        {
            // Stops at the first sub view model that reports a change; the rest are not asked.
            return SystemVM.IsModified() || MeasureVM.IsModified() || DefaultVM.IsModified();
        }
        #endregion


        public void Load700dView()
        {
            // The factory receives this view model so the pages can bind to it; later calls only
            // reload the sub view models behind these pages.
            CM700dViewFactory factory = new CM700dViewFactory();
            systemViewFor700d = factory.CreateInstSystemSettingsViewer(this);
            measureViewFor700d = factory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor700d = factory.CreateInstDefaultSettingsViewer(this);
        }
        public UserControl GetSystemViewFor700d(CM700dInstSettingsData data)
        {
            // The data is loaded before the page is returned, so the page shows this data and not
            // what was loaded last.
            SystemVM.LoadSystemSettings(data);
            return systemViewFor700d;
        }
        public UserControl GetMeasurementViewFor700d(CM700dInstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data);
            return measureViewFor700d;
        }
        public UserControl GetDefaultViewFor700d(CM700dInstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor700d;
        }

        #region Export/Import 700d

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "intetionaly")]
        public void SettingDataExport(string fileName)
        {
            CM700dInstSettingsDataExport factory = new CM700dInstSettingsDataExport();
            // Combines the formatted assembly version, the connected instrument info and the
            // handler's live settings, not the snapshot taken by LoadSettings.
            CM700dInstSettingsExportData exportData = factory.GetExportData
                (GetterAssemblyVersion.GetFormattedAssemblyVersion(),
                instInfo,
                myHandler.InstSettingsData);
            factory.ExportFile(exportData, fileName);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "intetionaly")]
        public CM700dInstSettingsData SettingDataImport(string fileName,out Dictionary<string,string> notSupportedList)
        {
            // The out parameter must be assigned on every path; the import call below replaces
            // this list with its own.
            notSupportedList = new Dictionary<string, string>();
            CM700dInstSettingsDataImport factory = new CM700dInstSettingsDataImport(_importDataConverter);
            CM700dInstSettingsData outputData = factory.GetImportSettingFileData(fileName,
                instInfo.InstName, null,out notSupportedList);
            // Returns only what differs from the LoadSettings snapshot, so that snapshot decides
            // what counts as a change.
            return factory.ExtractInstSettingsDataDifference(outputData, settingData);
        }
        #endregion

        #region NotifyPropertyChanged member
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a listener that unsubscribes between the null check
            // and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }


    /// <summary>
    /// Backs the system settings page. Language and date format are held as combo box indexes into
    /// tables built from the handler, and each setting is wrapped in an ApplicableProperty so its
    /// value travels with a modified flag.
    /// </summary>
    public class InstSystemSettingViewModel_700d : INotifyPropertyChanged
    {
        private CM700dInstrumentHandler myHandler;
        private ObservableCollection<ComboBoxItem> languageTable;
        private ObservableCollection<ComboBoxItem> dateFormatTable;
        private bool isApplyPCDate;

        public delegate InstSettingsViewModel EventHandlerReturnInstSettingsViewModel(object sender, EventArgs args);

        public event EventHandlerReturnInstSettingsViewModel CallGetInstSettingsViewModel { add { } remove { } }
        public event PropertyChangedEventHandler PropertyChanged;
        public InstSystemSettingViewModel_700d(CM700dInstrumentHandler handler)
        {
            myHandler = handler;
            languageTable = new ObservableCollection<ComboBoxItem>();
            dateFormatTable = new ObservableCollection<ComboBoxItem>();
            // The tables are filled here, before any LoadSystemSettings call needs them for index
            // lookup.
            LoadComboBoxItems();
        }

        public void LoadSystemSettings(CM700dInstSettingsData settingData)
        {

            // The stored code becomes a position in the table, and the saved modified flag is
            // carried along so that IsModified and ApplySettingModifies can report it.
            SelectedLanguageIndex = new ApplicableProperty<int>
                (IndexFor(settingData.Language, languageTable),
                 settingData.Modifies.IsModifiedLanguage);

            SelectedDateFormatIndex = new ApplicableProperty<int>(
                IndexFor(settingData.DateFormat, dateFormatTable),
                settingData.Modifies.IsModifiedDateFormat);

            LowPowerMin = new ApplicableProperty<int>(settingData.LowPowerMin,
                settingData.Modifies.IsModifiedLowPowerMin);

            // This is set through the field. The option has no modified flag, so IsModified
            // never reports it.
            this.isApplyPCDate = settingData.IsApplyPCDate;

            IsTargetDataOptionOn = new ApplicableProperty<bool>(settingData.IsTargetDataOptionOn,
                settingData.Modifies.IsModifiedIsTargetDataOptionOn);

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        public void ApplySystemSettings()
        {
            // ElementAtOrDefault gives default(ComboBoxItem), whose ItemCode is null, for an index
            // outside the table. For example, with a three-item language table, index 1 writes the
            // second item's code.
            myHandler.InstSettingsData.Language = languageTable.ElementAtOrDefault(SelectedLanguageIndex.Value).ItemCode;
            myHandler.InstSettingsData.DateFormat = dateFormatTable.ElementAtOrDefault(SelectedDateFormatIndex.Value).ItemCode;
            myHandler.InstSettingsData.LowPowerMin = LowPowerMin.Value;
            myHandler.InstSettingsData.IsApplyPCDate = this.isApplyPCDate;
            myHandler.InstSettingsData.IsTargetDataOptionOn = IsTargetDataOptionOn.Value;
            // The flags are copied after the values, so the handler's data records which fields
            // the user changed.
            ApplySettingModifies(myHandler.InstSettingsData);
        }
        private void ApplySettingModifies(CM700dInstSettingsData settingData)
        {
            settingData.Modifies.IsModifiedLanguage = this.SelectedLanguageIndex.Modified;
            settingData.Modifies.IsModifiedDateFormat = this.SelectedDateFormatIndex.Modified;
            settingData.Modifies.IsModifiedLowPowerMin = this.LowPowerMin.Modified;
            settingData.Modifies.IsModifiedIsTargetDataOptionOn = this.IsTargetDataOptionOn.Modified;
        }

        public bool IsModified()
        {
            if (SelectedLanguageIndex.Modified) { return true; }
            if (SelectedDateFormatIndex.Modified) { return true; }
            if (LowPowerMin.Modified) { return true; }
            if (IsTargetDataOptionOn.Modified) { return true; }
            return false;
        }



        /// <summary>
        /// Linear search on ItemCode. A null or unknown code falls back to position 0, so an
        /// unmatched setting shows as the first entry. For example, with codes X, Y, Z, iD Z gives
        /// 2 and iD W gives 0.
        /// </summary>
        private int IndexFor(string iD, ObservableCollection<ComboBoxItem> from)
        {
            if (iD == null) return 0;
            for (int i = 0; i < from.Count; i++)
            {
                if (from[i].ItemCode == iD) return i;
            }
            return 0;
        }

        private void LoadComboBoxItems()
        {
            // The handler's tables are copied in their own order, so an index here matches the
            // position in the handler's list.
            for (int i = 0; i < myHandler.DateFormatTable.Count; i++)
            {
                dateFormatTable.Add(new ComboBoxItem(myHandler.DateFormatTable[i]));
            }
            for (int i = 0; i < myHandler.LanguageTable.Count; i++)
            {
                languageTable.Add(new ComboBoxItem(myHandler.LanguageTable[i]));
            }
        }
        /// <summary>
        /// Being a value type, a missing element comes back with null ItemCode and DisplayText
        /// instead of null. DisplayText is resolved from the code once, when the item is built.
        /// </summary>
        public struct ComboBoxItem
        {
            public ComboBoxItem(string code)
            {
                ItemCode = code;
                DisplayText = ResourceConverter.LocalResourceConvert(code);
            }
            public string ItemCode { set; get; }
            public string DisplayText { set; get; }
        }

        public ObservableCollection<ComboBoxItem> LanguageTable
        {
            get { return languageTable; }
        }
        public ObservableCollection<ComboBoxItem> DateFormatTable
        {
            get { return dateFormatTable; }
        }

        /// <summary>
        /// Raises PropertyChanged on every set; LoadSystemSettings skips this setter and relies on
        /// its own later refresh of all properties.
        /// </summary>
        public bool IsApplyPCDate
        {
            get { return this.isApplyPCDate; }
            set
            {
                this.isApplyPCDate = value;
                this.OnPropertyChanged("IsApplyPCDate");
            }
        }

        /// <summary>
        /// Replaced by a new instance on each LoadSystemSettings call and null before the first
        /// one.
        /// </summary>
        public ApplicableProperty<int> SelectedLanguageIndex { private set; get; }
        public ApplicableProperty<int> LowPowerMin { private set; get; }
        public ApplicableProperty<int> SelectedDateFormatIndex { private set; get; }
        public ApplicableProperty<bool> IsTargetDataOptionOn { private set; get; }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
