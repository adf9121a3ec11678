using Control;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using UI.Factory;

namespace UI
{
    /// <summary>
    /// Holds the five setting view models for the connected instrument and the setting pages of
    /// each model. Every page set binds to the same five view models, so a Get...View call refills
    /// state that every page of that kind shows. LoadAllViewModel and the model's Load...View must
    /// run before the getters, ApplySettings, IsModified or the restriction calls, which
    /// dereference fields that stay null until then.
    /// </summary>
    public class InstSettingsViewModel : IInstSettingsViewModel
    {
        InstrumentHandler myHandler;
        ConnectedInstInfo instInfo;
        /// <summary>
        /// Set by LoadSettings from the handler and null until then. It is the baseline
        /// SettingDataImport compares against, and GetStConfigSettingsData returns it.
        /// </summary>
        InstSettingsData settingData;
        /// <summary>Check instrument param item. (Restrict param)</summary>
        CheckInstrumentItem instrumentParamChecker;

        /// <summary>
        /// Each model's pages are set only by its Load...View method, so before that call the
        /// matching getters return null.
        /// </summary>
        UserControl systemViewFor25cG;
        UserControl measureViewFor25cG;
        UserControl displayViewFor25cG;
        UserControl defaultViewFor25cG;
        UserControl groupViewFor25cG;
        UserControl userIndexViewFor25cG;
        UserControl systemViewFor26dG;
        UserControl measureViewFor26dG;
        UserControl displayViewFor26dG;
        UserControl defaultViewFor26dG;
        UserControl userIndexViewFor26dG;
        UserControl groupViewFor26dG;
        UserControl systemViewFor26d;
        UserControl measureViewFor26d;
        UserControl defaultViewFor26d;
        UserControl groupViewFor26d;
        UserControl displayViewFor26d;
        UserControl userIndexViewFor26d;
        UserControl systemViewFor25d;
        UserControl measureViewFor25d;
        UserControl defaultViewFor25d;
        UserControl groupViewFor25d;
        UserControl displayViewFor25d;
        UserControl userIndexViewFor25d;
        UserControl systemViewFor23d;
        UserControl measureViewFor23d;
        UserControl defaultViewFor23d;
        UserControl groupViewFor23d;
        UserControl displayViewFor23d;
        UserControl userIndexViewFor23d;
        UserControl systemViewFor17d;
        UserControl measureViewFor17d;
        UserControl displayViewFor17d;
        UserControl defaultViewFor17d;
        UserControl userIndexViewFor17d;
        UserControl groupViewFor17d;
        UserControl systemViewFor16d;
        UserControl measureViewFor16d;
        UserControl displayViewFor16d;
        UserControl defaultViewFor16d;
        UserControl userIndexViewFor16d;
        UserControl groupViewFor16d;

        /// <summary>
        /// Both flags start false in the constructor. isUpDateSetting is set true only by
        /// ApplySettings and nothing in this class clears it.
        /// </summary>
        bool isUpDateSetting;
        bool isOutputFile;

        ImportDataConverter _importDataConverter = null;

        /// <summary>System     ViewModel</summary>
        public InstSystemSettingViewModel SystemVM { get; set; }
        /// <summary>measure    ViewModel</summary>
        public InstMeasurementSettingsViewModel MeasureVM { get; set; }
        /// <summary>Default    ViewModel</summary>
        public InstDefaultSettingsViewModel DefaultVM { get; set; }
        /// <summary>Group      ViewModel</summary>
        public InstGroupSettingsViewModel GroupVM { get; set; }
        /// <summary>User index ViewModel</summary>
        public InstUserIndexSettingsViewModel UserIndexVM { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public InstSettingsViewModel(InstrumentHandler handler)
        {
            // InstName picks the parameter checker and import converter below, so this instance
            // serves only the instrument connected at construction; another instrument needs a new
            // instance.
            myHandler = handler;
            /* File Output/Update State */
            isOutputFile = false;
            isUpDateSetting = false;
            /* Instrument Info */
            instInfo = myHandler.ConnectedInstInfo;
            /* Check Instrument Param */
            instrumentParamChecker = CheckInstrumentItemFactory.CreateCheckInstrumentItem(instInfo.InstName);

            // Kept for the life of the instance and reused by every SettingDataImport call.
            _importDataConverter = new ImportDataConverter(ConvertImportDataToInstSettingDataCollectionFactory.Create(instInfo.InstName));
        }
        /// <summary> Setting update on instrument End or not </summary>
        public bool IsUpDateSetting
        {
            get { return isUpDateSetting; }
            private set
            {
                isUpDateSetting = value;
                // The string must match the property name or bound controls miss the change.
                OnPropertyChanged("IsUpDateSetting");
            }
        }
        /// <summary> Setting data end up outputting to the file or not </summary>
        public bool IsOutputFile
        {
            get { return isOutputFile; }
            // Public so the caller can record an export; SettingDataExport does not set it.
            set
            {
                isOutputFile = value;
                OnPropertyChanged("IsOutputFile");
            }
        }
        /// <summary> Get instrument connection information </summary>
        public ConnectedInstInfo GetInstrumentInfo { get { return instInfo; } }
        /// <summary> Get display data for CM-25cG </summary>
        public InstSettingsData GetStConfigSettingsData { get { return settingData; } }

        #region CM-26dG
        /// <summary> Load all settings </summary>
        public void LoadSettings()
        {
            // Takes the handler's data as it is now; if the handler later holds a different
            // object, settingData keeps the earlier one until this runs again.
            settingData = myHandler.InstSettingsData;
        }
        /// <summary> Apply all settings </summary>
        public void ApplySettings(ref List<string> errorMessageList)
        {
            // User index & group
            UserIndexVM.ValidateUserEquation(ref errorMessageList,true);
            // User equations are validated first and their messages appended to errorMessageList;
            // the steps below run whatever the list holds, so the caller decides how to react. The
            // five view-model apply calls all run before ApplyStandaloneConfigSettings, which
            // comes last so it acts after every page has been applied. IsUpDateSetting turns true
            // only when that call returns; if any step throws it stays as it was.
            GroupVM.ApplyGroupSetting();
            // system
            SystemVM.ApplySystemSettings();
            // measure
            MeasureVM.ApplyMeasureConditionSettings();
            // default
            DefaultVM.ApplyDefaultSettings();
            // user index
            UserIndexVM.ApplyUserIndexSettings();
            // Apply data on instrumentHandler
            myHandler.ApplyStandaloneConfigSettings();
            // flag updata setting End.
            IsUpDateSetting = true;
        }
        /// <summary> All ViewModel Creater </summary>
        public void LoadAllViewModel()
        {
            //---ViewModel
            SystemVM = new InstSystemSettingViewModel(myHandler);
            // All five share myHandler and replace any earlier instances.
            MeasureVM = new InstMeasurementSettingsViewModel(myHandler);
            DefaultVM = new InstDefaultSettingsViewModel(myHandler);
            GroupVM = new InstGroupSettingsViewModel(myHandler);
            UserIndexVM = new InstUserIndexSettingsViewModel(myHandler);
            //---Observe changes in bind values
            UpdateDefaultToleranceGroupName();
            // The labels were set just above for the starting UV selection; this handler keeps
            // them current. Calling LoadAllViewModel again builds a new MeasureVM and subscribes
            // to that one.
            MeasureVM.PropertyChanged += MeasureVM_PropertyChanged;
        }
        /// <summary>
        /// Observe changes in bind values
        /// </summary>
        private void MeasureVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matched by name string, so renaming SelectedUVIndex in the measure view model stops
            // these label updates without a build error.
            if(e.PropertyName == "SelectedUVIndex")
            {
                UpdateDefaultToleranceGroupName();
            }
        }

        /// <summary>
        ///  Update default tolerance Group Name
        /// </summary>
        private void UpdateDefaultToleranceGroupName()
        {
            // For CM-16d
            if(MeasureVM.SelectedUVIndex == 2)
            {
                // Index 2 switches the labels to the UV pair; any other value, 0 and 1 included,
                // gives SCI and SCE.
                DefaultVM.GroupNameLeft = "UV 100%";
                DefaultVM.GroupNameRight = "UV 0%";
            }
            else
            {
                DefaultVM.GroupNameLeft = "SCI";
                DefaultVM.GroupNameRight = "SCE";
            }
        }

        /// <summary> Is the setting modified </summary>
        /// <returns> Settings has been modified </returns>
        public bool IsModified()
        {
            // Stops at the first view model that reports a change; the rest are not asked.
            return SystemVM.IsModified()
                || MeasureVM.IsModified()
                || DefaultVM.IsModified()
                || GroupVM.IsModified()
                || UserIndexVM.IsModified();
        }

        /// <summary>
        /// Load CM-25cG instrument setting view.
        /// </summary>
        public void Load25cGView()
        {
            // Single CreateViewFactory
            CM25cGViewFactory viewFactory = new CM25cGViewFactory();
            //CM-25cG
            systemViewFor25cG = viewFactory.CreateInstSystemSettingsViewer(this);
            // Each page is created with this object; running a Load...View again replaces that
            // model's pages with new ones.
            measureViewFor25cG = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor25cG = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor25cG = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor25cG = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor25cG = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }

        /// <summary>
        /// Load CM-26dG instrument setting view.
        /// </summary>
        public void Load26dGView()
        {
            // Single CreateViewFactory
            CM26dGViewFactory viewFactory = new CM26dGViewFactory();
            //CM-26dG
            systemViewFor26dG = viewFactory.CreateInstSystemSettingsViewer(this);
            measureViewFor26dG = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor26dG = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor26dG = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor26dG = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor26dG = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }

        /// <summary>
        /// Load CM-26d instrument setting view.
        /// </summary>
        public void Load26dView()
        {
            // Single CreateViewFactory
            CM26dViewFactory viewFactory = new CM26dViewFactory();
            //CM-26d
            systemViewFor26d = viewFactory.CreateInstSystemSettingsViewer(this);
            measureViewFor26d = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor26d = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor26d = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor26d = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor26d = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }
        
        /// <summary>
        /// Load CM-25d instrument setting view.
        /// </summary>
        public void Load25dView()
        {
            // Single CreateViewFactory
            CM25dViewFactory viewFactory = new CM25dViewFactory();
            //CM-25d
            systemViewFor25d = viewFactory.CreateInstSystemSettingsViewer(this);
            measureViewFor25d = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor25d = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor25d = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor25d = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor25d = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }
        /// <summary>
        /// Load CM-23d instrument setting view.
        /// </summary>
        public void Load23dView()
        {
            // Single CreateViewFactory
            CM23dViewFactory viewFactory = new CM23dViewFactory();
            //CM-23d
            systemViewFor23d = viewFactory.CreateInstSystemSettingsViewer(this);
            measureViewFor23d = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor23d = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor23d = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor23d = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor23d = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }
        /// <summary>
        /// Load CM-17d instrument setting view.
        /// </summary>
        public void Load17dView()
        {
            // Single CreateViewFactory
            CM17dViewFactory viewFactory = new CM17dViewFactory();
            //CM-17d
            systemViewFor17d = viewFactory.CreateInstSystemSettingsViewer(this);
            measureViewFor17d = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor17d = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor17d = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor17d = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor17d = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }
        /// <summary>
        /// Load CM-16d instrument setting view.
        /// </summary>
        public void Load16dView()
        {
            // Single CreateViewFactory
            CM16dViewFactory viewFactory = new CM16dViewFactory();
            //CM-16d
            systemViewFor16d = viewFactory.CreateInstSystemSettingsViewer(this);
            measureViewFor16d = viewFactory.CreateInstMeasurementConditionViewer(this);
            defaultViewFor16d = viewFactory.CreateInstDefaultSettingsViewer(this);
            groupViewFor16d = viewFactory.CreateInstGroupSettingsViewer(this);
            displayViewFor16d = viewFactory.CreateInstDisplayConditionViewer(this);
            userIndexViewFor16d = viewFactory.CreateInstUserIndexSettingsViewer(this);
        }
        #endregion

        #region Get Setting Data
        /// <summary> Get system settings view    for CM-25cG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor25cG(InstSettingsData data)
        {
            // Refills the shared SystemVM from data on every call before handing back this model's
            // page.
            SystemVM.LoadSystemSettings(data);
            return systemViewFor25cG;
        }
        /// <summary> Get meas settings view     for CM-25cG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor25cG(InstSettingsData data)
        {
            // Capability lists and HasUVCCoefficient come from the connected instrument; the user
            // illuminant name is read from the handler's data, not from data, even when data was
            // imported. The other models' measurement getters do the same.
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient
                , myHandler.InstSettingsData.UserIllname);
            return measureViewFor25cG;
        }
        /// <summary> Get default settings view for CM-25cG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor25cG(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor25cG;
        }
        /// <summary> Get group settings view    for CM-25cG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor25cG(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor25cG;
        }
        /// <summary> Get display settings view  for CM-25cG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor25cG(InstSettingsData data)
        {
            // Loads nothing and ignores data; every display getter returns the page as built by
            // its Load...View method.
            return displayViewFor25cG;
        }
        /// <summary> Get user index settings view  for CM-25cG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor25cG(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor25cG;
        }

        /// <summary> Get system settings view    for CM-26dG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor26dG(InstSettingsData data)
        {
            SystemVM.LoadSystemSettings(data);
            return systemViewFor26dG;
        }
        /// <summary> Get meas settings view     for CM-26dG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor26dG(InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList, myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient, myHandler.InstSettingsData.UserIllname);
            return measureViewFor26dG;
        }
        /// <summary> Get display settings view for CM-26dG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor26dG(InstSettingsData data)
        {
            return displayViewFor26dG;
        }
        /// <summary> Get default settings view for CM-26dG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor26dG(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor26dG;
        }
        /// <summary> Get group settings view    for CM-26dG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor26dG(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor26dG;
        }
        /// <summary> Get user Index settings view for CM-26dG </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor26dG(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor26dG;
        }

        /// <summary> Get system settings view    for CM-26d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor26d(InstSettingsData data)
        {
            SystemVM.LoadSystemSettings(data);
            return systemViewFor26d;
        }
        /// <summary> Get meas settings view     for CM-26d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor26d(InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient
                , myHandler.InstSettingsData.UserIllname);
            return measureViewFor26d;
        }
        
        /// <summary> Get display settings view for CM-26d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor26d(InstSettingsData data)
        {
            return displayViewFor26d;
        }
        /// <summary> Get default settings view for CM-26d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor26d(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor26d;
        }
        /// <summary> Get group settings view    for CM-26d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor26d(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor26d;
        }
        /// <summary> Get user Index settings view for CM-26d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor26d(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor26d;
        }

        /// <summary> Get system settings view    for CM-25d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor25d(InstSettingsData data)
        {
            SystemVM.LoadSystemSettings(data);
            return systemViewFor25d;
        }
        /// <summary> Get meas settings view     for CM-25d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor25d(InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient
                , myHandler.InstSettingsData.UserIllname);
            return measureViewFor25d;
        }
        /// <summary> Get display settings view for CM-25d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor25d(InstSettingsData data)
        {
            return displayViewFor25d;
        }
        /// <summary> Get default settings view for CM-25d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor25d(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor25d;
        }
        /// <summary> Get group settings view    for CM-25d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor25d(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor25d;
        }
        /// <summary> Get user index settings view for CM-25d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor25d(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor25d;
        }
        /// <summary> Get system settings view    for CM-23d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor23d(InstSettingsData data)
        {
            SystemVM.LoadSystemSettings(data);
            return systemViewFor23d;
        }
        /// <summary> Get meas settings view     for CM-23d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor23d(InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient
                , myHandler.InstSettingsData.UserIllname);
            return measureViewFor23d;
        }
        /// <summary> Get display settings view for CM-23d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor23d(InstSettingsData data)
        {
            return displayViewFor23d;
        }
        /// <summary> Get group settings view    for CM-23d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor23d(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor23d;
        }
        /// <summary> Get default settings view for CM-23d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor23d(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor23d;
        }
        /// <summary> Get user index settings view for CM-23d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor23d(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor23d;
        }

        /// <summary> Get system settings view    for CM-17d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor17d(InstSettingsData data)
        {
            SystemVM.LoadSystemSettings(data);
            return systemViewFor17d;
        }
        /// <summary> Get meas settings view     for CM-17d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor17d(InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient
                , myHandler.InstSettingsData.UserIllname);
            return measureViewFor17d;
        }
        /// <summary> Get default settings view for CM-17d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor17d(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor17d;
        }
        /// <summary> Get group settings view    for CM-17d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor17d(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor17d;
        }
        /// <summary> Get display settings view for CM-17d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor17d(InstSettingsData data)
        {
            return displayViewFor17d;
        }
        /// <summary> Get user Index settings view for CM-17d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor17d(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor17d;
        }

        /// <summary> Get system settings view    for CM-16d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetSystemViewFor16d(InstSettingsData data)
        {
            SystemVM.LoadSystemSettings(data);
            return systemViewFor16d;
        }
        /// <summary> Get meas settings view     for CM-16d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetMeasurementViewFor16d(InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data
                , myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList
                , myHandler.HasUVCCoefficient
                , myHandler.InstSettingsData.UserIllname);
            return measureViewFor16d;
        }
        /// <summary> Get default settings view for CM-16d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDefaultViewFor16d(InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return defaultViewFor16d;
        }
        /// <summary> Get group settings view    for CM-16d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetGroupViewFor16d(InstSettingsData data)
        {
            GroupVM.LoadGroupSettingsData(data);
            return groupViewFor16d;
        }
        /// <summary> Get display settings view for CM-16d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetDisplayViewFor16d(InstSettingsData data)
        {
            return displayViewFor16d;
        }
        /// <summary> Get user Index settings view for CM-16d </summary>
        /// <param name="data"> Setting data </param>
        public UserControl GetUserIndexViewFor16d(InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return userIndexViewFor16d;
        }
        #endregion

        #region File Output Function
        /// <summary>
        /// Export data to instrument setting file.
        /// </summary>
        /// <param name="fileName">file name</param>
        public void SettingDataExport(string fileName)
        {
            // The file carries the instrument info, this tool's assembly version and the function
            // capabilities with the handler's current settings; settingData is not used.
            var expObj = new InstSettingsDataExport();
            IInstSettingsExportData exportData = expObj.GetExportData(instInfo, GetterAssemblyVersion.GetFormattedAssemblyVersion(), myHandler.CapabilityofSettingFunctionList, myHandler.InstSettingsData, myHandler.IDResourceConverter);
            expObj.ExportFile(exportData, fileName);
        }
        /// <summary>
        /// Import data to instrument setting file.
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="notSupportedList">Dictionary<item name, item value> to existing setting item and select item on instrument.</param>
        /// <returns>Import instrument setting object.</returns>
        public InstSettingsData SettingDataImport(string fileName, out Dictionary<string, string> notSupportedList)
        {
            // Uses the converter picked at construction. The file is checked against the connected
            // instrument's capability lists and current data; items it cannot take come back in
            // notSupportedList as name and value pairs.
            var impObj = new InstSettingsDataImport(_importDataConverter);
            var importData = impObj.GetImportSettingFileData(fileName, instInfo.InstName, myHandler.CapabilityofSettingItemList
                , myHandler.CapabilityofSettingFunctionList, myHandler.InstSettingsData
                , myHandler.HasUVCCoefficient, myHandler.IDResourceConverter, out notSupportedList);
            // The result holds only what differs from settingData, the data taken by LoadSettings,
            // so LoadSettings must run before any import.
            InstSettingsData diffSettingData = impObj.ExtractInstSettingsDataDifference(importData, settingData);
            return diffSettingData;
        }
        #endregion

        #region Restrict Parameter
        /// <summary>
        /// Restrict parameter.
        /// </summary>
        public void RestrictParameter()
        {
            // The checker was picked by instrument name in the constructor and gets all five view
            // models to restrict the choices this model allows.
            instrumentParamChecker.RestrictParameter(SystemVM, MeasureVM, DefaultVM, GroupVM, UserIndexVM);
        }
        /// <summary>
        /// Change specular component
        /// </summary>
        public void ChangeSpecComp()
        {
            // Only MeasureVM reaches the checker here and in the three handlers below.
            instrumentParamChecker.ChangeSpecComp(MeasureVM);
        }
        /// <summary>
        /// Change specular component & Measrement mode
        /// </summary>
        public void ChangeMeasMode()
        {
            instrumentParamChecker.ChangeMeasurementMode(MeasureVM);
        }
        /// <summary>
        /// Change measrement parameter by SMC mode.
        /// </summary>
        public void ChangeSMCMode()
        {
            instrumentParamChecker.ChangeSMCMode(MeasureVM);
        }
        /// <summary>
        /// Change measrement parameter by UV.
        /// </summary>
        public void ChangeUV()
        {
            instrumentParamChecker.ChangeUV(MeasureVM);
        }
        #endregion
        /// <summary>
        /// Update user index on other tabs.
        /// </summary>
        public void UpdateUserIndexOfOtherTabs()
        {
            // The fourteen custom selections are read before CustomTable is touched so they can be
            // written back after the rebuild. They are restored by position, so an index keeps
            // pointing at the same entry only while the table's length and order come back
            // unchanged; the six user entries are always re-added at the end.
            int[] lastSelectedIndex = new int[]{
                    MeasureVM.SelectedCustom1Index.Value
                ,   MeasureVM.SelectedCustom2Index.Value
                ,   MeasureVM.SelectedCustom3Index.Value
                ,   MeasureVM.SelectedCustom4Index.Value
                ,   MeasureVM.SelectedCustom5Index.Value
                ,   MeasureVM.SelectedCustom6Index.Value
                ,   MeasureVM.SelectedCustom7Index.Value
                ,   MeasureVM.SelectedCustom8Index.Value
                ,   MeasureVM.SelectedCustom9Index.Value
                ,   MeasureVM.SelectedCustom10Index.Value
                ,   MeasureVM.SelectedCustom11Index.Value
                ,   MeasureVM.SelectedCustom12Index.Value
                ,   MeasureVM.SelectedCustom13Index.Value
                ,   MeasureVM.SelectedCustom14Index.Value
            };
            // Saved apart from the values because the writes below could mark a selection as
            // changed; these flags are reapplied last.
            bool[] lastSelectedFlag = new bool[]{
                    MeasureVM.SelectedCustom1Index.Modified
                ,   MeasureVM.SelectedCustom2Index.Modified
                ,   MeasureVM.SelectedCustom3Index.Modified
                ,   MeasureVM.SelectedCustom4Index.Modified
                ,   MeasureVM.SelectedCustom5Index.Modified
                ,   MeasureVM.SelectedCustom6Index.Modified
                ,   MeasureVM.SelectedCustom7Index.Modified
                ,   MeasureVM.SelectedCustom8Index.Modified
                ,   MeasureVM.SelectedCustom9Index.Modified
                ,   MeasureVM.SelectedCustom10Index.Modified
                ,   MeasureVM.SelectedCustom11Index.Modified
                ,   MeasureVM.SelectedCustom12Index.Modified
                ,   MeasureVM.SelectedCustom13Index.Modified
                ,   MeasureVM.SelectedCustom14Index.Modified
            };

            // Walks from the end so RemoveAt does not shift entries still to be visited. Entries
            // whose code starts with ID_CUSTOM_UE or ID_CUSTOM_UC are dropped whatever their
            // number, and exactly six are added back below.
            for (int i = MeasureVM.CustomTable.Count - 1; i > 0; i--)
            {
                if (MeasureVM.CustomTable[i].ItemCode.StartsWith("ID_CUSTOM_UE")
                    || MeasureVM.CustomTable[i].ItemCode.StartsWith("ID_CUSTOM_UC"))
                {
                    MeasureVM.CustomTable.RemoveAt(i);
                }
            }

            // Three user indexes: UE1-3 and UC1-3 only appear.
            MeasureVM.CustomTable.Add(new ComboBoxItem("ID_CUSTOM_UE1", ResourceConverter.LocalResourceConvert("ID_CUSTOM_UE1")
                + ":" + UserIndexVM.UserEquationDataTable[0].UserEquationName.Value));
            // Each label is the localized text for the code, a colon, then the user's name:
            // ID_CUSTOM_UE2 takes row 1's UserEquationName. UserEquationDataTable must hold at
            // least three rows.
            MeasureVM.CustomTable.Add(new ComboBoxItem("ID_CUSTOM_UE2", ResourceConverter.LocalResourceConvert("ID_CUSTOM_UE2")
                + ":" + UserIndexVM.UserEquationDataTable[1].UserEquationName.Value));
            MeasureVM.CustomTable.Add(new ComboBoxItem("ID_CUSTOM_UE3", ResourceConverter.LocalResourceConvert("ID_CUSTOM_UE3")
                + ":" + UserIndexVM.UserEquationDataTable[2].UserEquationName.Value));
            // The class entries read the same rows 0 to 2 as the equation entries, using
            // UserClassName instead.
            MeasureVM.CustomTable.Add(new ComboBoxItem("ID_CUSTOM_UC1", ResourceConverter.LocalResourceConvert("ID_CUSTOM_UC1")
                + ":" + UserIndexVM.UserEquationDataTable[0].UserClassName.Value));
            MeasureVM.CustomTable.Add(new ComboBoxItem("ID_CUSTOM_UC2", ResourceConverter.LocalResourceConvert("ID_CUSTOM_UC2")
                + ":" + UserIndexVM.UserEquationDataTable[1].UserClassName.Value));
            MeasureVM.CustomTable.Add(new ComboBoxItem("ID_CUSTOM_UC3", ResourceConverter.LocalResourceConvert("ID_CUSTOM_UC3")
                + ":" + UserIndexVM.UserEquationDataTable[2].UserClassName.Value));

            // Written back only after all six entries are added, so an index can again reach an
            // entry at the end of the table.
            MeasureVM.SelectedCustom1Index.Value = lastSelectedIndex[0];
            MeasureVM.SelectedCustom2Index.Value = lastSelectedIndex[1];
            MeasureVM.SelectedCustom3Index.Value = lastSelectedIndex[2];
            MeasureVM.SelectedCustom4Index.Value = lastSelectedIndex[3];
            MeasureVM.SelectedCustom5Index.Value = lastSelectedIndex[4];
            MeasureVM.SelectedCustom6Index.Value = lastSelectedIndex[5];
            MeasureVM.SelectedCustom7Index.Value = lastSelectedIndex[6];
            MeasureVM.SelectedCustom8Index.Value = lastSelectedIndex[7];
            MeasureVM.SelectedCustom9Index.Value = lastSelectedIndex[8];
            MeasureVM.SelectedCustom10Index.Value = lastSelectedIndex[9];
            MeasureVM.SelectedCustom11Index.Value = lastSelectedIndex[10];
            MeasureVM.SelectedCustom12Index.Value = lastSelectedIndex[11];
            MeasureVM.SelectedCustom13Index.Value = lastSelectedIndex[12];
            MeasureVM.SelectedCustom14Index.Value = lastSelectedIndex[13];

            // Runs after every Value write, so the modified state left on each selection is the
            // one saved before the rebuild, not one caused by the writes above.
            MeasureVM.SelectedCustom1Index.ChangeModified(lastSelectedFlag[0]);
            MeasureVM.SelectedCustom2Index.ChangeModified(lastSelectedFlag[1]);
            MeasureVM.SelectedCustom3Index.ChangeModified(lastSelectedFlag[2]);
            MeasureVM.SelectedCustom4Index.ChangeModified(lastSelectedFlag[3]);
            MeasureVM.SelectedCustom5Index.ChangeModified(lastSelectedFlag[4]);
            MeasureVM.SelectedCustom6Index.ChangeModified(lastSelectedFlag[5]);
            MeasureVM.SelectedCustom7Index.ChangeModified(lastSelectedFlag[6]);
            MeasureVM.SelectedCustom8Index.ChangeModified(lastSelectedFlag[7]);
            MeasureVM.SelectedCustom9Index.ChangeModified(lastSelectedFlag[8]);
            MeasureVM.SelectedCustom10Index.ChangeModified(lastSelectedFlag[9]);
            MeasureVM.SelectedCustom11Index.ChangeModified(lastSelectedFlag[10]);
            MeasureVM.SelectedCustom12Index.ChangeModified(lastSelectedFlag[11]);
            MeasureVM.SelectedCustom13Index.ChangeModified(lastSelectedFlag[12]);
            MeasureVM.SelectedCustom14Index.ChangeModified(lastSelectedFlag[13]);

        }


        protected void OnPropertyChanged(string name)
        {
            // PropertyChanged is null while nothing is subscribed.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
