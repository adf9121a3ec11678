/*
 * Coordinates the M6 instrument settings screens around one InstrumentHandler.
 * InstSettingsViewModel_M6 creates four section view models from the handler in LoadAllViewModel,
 * then builds the section views through CMM6ViewFactory in LoadM6View. Each Get...ViewForM6 call
 * loads data into its section view model and returns the view built earlier. ApplySettings pushes
 * all four sections back through their view models, lets the handler apply the standalone settings
 * and raises IsUpDateSetting. Import and export go through helper classes fed with the handler's
 * capability lists and current data, and an import returns only the difference from the data
 * captured by LoadSettings; parameter-hiding requests are forwarded to a
 * ValidateInstrumentItemForM6 instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Control;
using UI.Factory;


namespace UI
{
    /// <summary>
    /// Target of the parameter-restriction calls that InstSettingsViewModel_M6 forwards; the three
    /// Change methods are virtual and RemoveRestrict is protected, so derived classes can override
    /// and call them.
    /// </summary>
    public class ValidateInstrumentItemForM6
    {
        public void RestrictParameter(InstSystemSettingViewModel_M6 systemVM,
                                      InstMeasurementSettingsViewModel_M6 meeasureVM,
                                      InstDefaultSettingsViewModel_M6 defaultVM,
                                      InstDisplayConditionViewModel_M6 displayVM)
        {
        }

        public virtual void ChangeMeasurementMode(InstMeasurementSettingsViewModel_M6 measureVM)
        {
        }
        public virtual void ChangeSpecComp(InstMeasurementSettingsViewModel_M6 measureVM)
        {
        }
        public virtual void ChangeSMCMode(InstMeasurementSettingsViewModel_M6 measureVM)
        {
        }

        protected void RemoveRestrict(InstMeasurementSettingsViewModel_M6 measureVM)
        {
        }
    }

    /// <summary>
    /// Owns the section view models and their views for one connected instrument. SystemVM,
    /// MeasureVM, DisplayVM and DefaultVM stay null until assigned, which LoadAllViewModel does, so
    /// it must run before LoadM6View and before any method that touches those properties.
    /// </summary>
    public class InstSettingsViewModel_M6 : IInstSettingsViewModel
    {
        private InstrumentHandler myHandler;
        private ConnectedInstInfo instInfo;
        /// <summary>
        /// Baseline taken from the handler by LoadSettings; SettingDataImport takes its difference
        /// against this field, so it is null until LoadSettings runs.
        /// </summary>
        private InstSettingsData settingData;

        private ValidateInstrumentItemForM6 instrumentParamChecker;

        #region PresentationView

        // システム
        private UserControl systemViewForM6;
        // 測定条件
        private UserControl measureViewForM6;
        // 表示条件
        private UserControl displayViewForM6;
        // 始業前管理値設定
        private UserControl defaultViewForM6;
        // パラメトリック思考支援データ
        private UserControl defaultParametricViewForM6;
        #endregion

        #region プロパティ
        /// <summary>
        /// Public setters let callers replace a section view model; the system view built as
        /// InstSystemSettingsViewer_M6_V1_0 keeps the SystemVM instance it captured at
        /// construction.
        /// </summary>
        public InstSystemSettingViewModel_M6 SystemVM { get; set; }
        public InstMeasurementSettingsViewModel_M6 MeasureVM { get; set; }

        public InstDisplayConditionViewModel_M6 DisplayVM { get; set; }

        public InstDefaultSettingsViewModel_M6 DefaultVM { get; set; }

        #endregion
        /// <summary>
        /// 計測器設定更新フラグ
        /// </summary>
        private bool isUpDateSetting = false;

        /// <summary>
        /// ファイル出力を実施するか
        /// </summary>
        private bool isOutputFile = false;

        //インポート変換
        private ImportDataConverter _importDataConverter;

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        public InstSettingsViewModel_M6(InstrumentHandler handler)
        {
            this.myHandler = handler;
            this.isOutputFile = false;

            this.isUpDateSetting = false;
            // instInfo is captured once here and also selects the import converter by instrument
            // name below, so both stay tied to the instrument connected at construction;
            // ReadToleranceDataCount instead re-reads the handler's ConnectedInstInfo.
            this.instInfo = this.myHandler.ConnectedInstInfo;

            instrumentParamChecker = new ValidateInstrumentItemForM6();

            //インポート用変換オブジェクトの作成
            _importDataConverter = new ImportDataConverter(ConvertImportDataToInstSettingDataCollectionFactory.Create(instInfo.InstName));
        }


        /// <summary>
        /// 計測器設定更新フラグを取得、設定します
        /// guardは不要と判断、可読性向上のためbool型をif文の条件に使用しない
        /// </summary>
        public bool IsUpDateSetting
        {
            get
            {
                return this.isUpDateSetting;
            }

            // Private: only ApplySettings sets this flag, and each assignment raises
            // PropertyChanged even when the value does not change.
            private set
            {
                this.isUpDateSetting = value;
                this.OnPropertyChanged("IsUpDateSetting");
            }
        }

        /// <summary>
        /// ファイル出力を実施フラグを取得、設定します
        /// guardは不要と判断、可読性向上のためbool型をif文の条件に使用しない
        /// </summary>
        public bool IsOutputFile
        {
            get
            {
                return this.isOutputFile;
            }

            // Raises PropertyChanged on every assignment, including a repeat of the same value.
            set
            {
                this.isOutputFile = value;
                this.OnPropertyChanged("IsOutputFile");
            }
        }

        public ConnectedInstInfo GetInstrumentInfo
        {
            get { return this.instInfo; }
        }

        /// <summary>
        /// InstSettingsDataを取得します
        /// </summary>
        public InstSettingsData GetStConfigSettingsData
        {
            get { return this.settingData; }
        }

        /// <summary>
        /// Number of tolerance entries to read, chosen by firmware version. A version that compares
        /// below 1.10.0000 yields 12; 1.10.0000 itself gives CompareTo 0 and so, like any later
        /// version, yields 24. The version string is parsed again on each read.
        /// </summary>
        public int ReadToleranceDataCount
        {
            get
            {
                int readDataCount = 0;
                //1.10.0000未満は12カウント
                if ((FirmwareVersion
                    .Parse(myHandler.ConnectedInstInfo.Version))
                    .CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    readDataCount = 12;
                }
                else
                {
                   readDataCount =  24;
                }
                return readDataCount;
            }
        }

        #region メソッド
        /// <summary>
        /// 装置から取り出したInstSettingDataをsettingDataに格納します。
        /// </summary>
        public void LoadSettings()
        {
            // Takes the handler's current InstSettingsData as the baseline for SettingDataImport;
            // call it again to refresh that baseline.
            this.settingData =  myHandler.InstSettingsData;
        }

        /// <summary>
        ///  設定を適用します。
        /// </summary>
        /// <param name="errorMessageList"></param>
        public void ApplySettings(ref List<string> errorMessageList)
        {
            // Sections apply in a fixed order (system, measurement, display, defaults); only the
            // defaults section receives errorMessageList, and the update flag below is set
            // whatever that section appended.
            this.SystemVM.ApplySystemSettings();
            this.MeasureVM.ApplyMeasureConditionSettings();
            this.DisplayVM.ApplyDisplayConditionSettings();
            this.DefaultVM.ApplyDefaultSettings(ref errorMessageList);

            //スタンドアロンパラメーターの反映
            myHandler.ApplyStandaloneConfigSettings();

            // Raises PropertyChanged for IsUpDateSetting; no code in this class sets the flag back
            // to false after construction.
            this.IsUpDateSetting = true;
        }

        public void LoadAllViewModel()
        {
            // Creates new section view models on every call, replacing the previous instances held
            // by this object.
            this.SystemVM = new InstSystemSettingViewModel_M6(this.myHandler);
            this.MeasureVM = new InstMeasurementSettingsViewModel_M6(this.myHandler);
            this.DisplayVM = new InstDisplayConditionViewModel_M6(this.myHandler);
            this.DefaultVM = new InstDefaultSettingsViewModel_M6(this.myHandler);
        }

        public bool IsModified()
        {
            // Short-circuits: evaluation stops at the first section reporting a change, so the
            // later sections' IsModified is not called.
            return SystemVM.IsModified()
                   || MeasureVM.IsModified()
                   || DisplayVM.IsModified()
                   || DefaultVM.IsModified();
        }

        /// <summary>
        /// M6用のViewを作成
        /// </summary>
        public void LoadM6View()
        {
            // Each view is created with this instance, so LoadAllViewModel must have run first for
            // views that read a section view model during construction, as
            // InstSystemSettingsViewer_M6_V1_0 does with SystemVM.
            CMM6ViewFactory factory = new CMM6ViewFactory();
            systemViewForM6 = factory.CreateInstSystemSettingsViewer(this);
            measureViewForM6 = factory.CreateInstMeasurementConditionViewer(this);
            displayViewForM6 = factory.CreateInstDisplayConditionViewer(this);
            defaultViewForM6 = factory.CreateInstDefaultSettingsViewer(this);
            defaultParametricViewForM6 = factory.CreateInstDefualtSettingsParametricViewer(this);
        }

        /// <summary>
        /// システム設定ビュー
        /// </summary>
        /// <returns>UserControl</returns>
        public UserControl GetSystemViewForM6(InstSettingsData data)
        {
            /// データがあれば読み込ませる
            SystemVM.LoadSystemSettings(data);
            // Returns the view built by LoadM6View, null if it has not run; the same instance is
            // returned on each call, with SystemVM reloaded from data first.
            return systemViewForM6;
        }

        /// <summary>
        /// 測定条件設定ビュー
        /// </summary>
        /// <returns>UserControl</returns>
        public UserControl GetMeasurementViewForM6(InstSettingsData data)
        {
            //ユーザーイルミナント情報の取得
            string userIlluName = string.Empty;
            // Only the first user illuminant name is passed on, and an empty list gives an empty
            // string. The list comes from the handler's current data, not from the data argument.
            if (myHandler.InstSettingsData.UserIllname.Count > 0)
            {
                userIlluName = myHandler.InstSettingsData.UserIllname[0];
            }
            /// データがあれば読み込ませる
            MeasureVM.LoadMeasureConditionSettings(data,
                                                    myHandler.CapabilityofSettingItemList,
                                                    myHandler.CapabilityofSettingFunctionList,
                                                    myHandler.HasUVCCoefficient,
                                                    userIlluName);
            return measureViewForM6;
        }

        /// <summary>
        /// 始業前管理値設定ビュー
        /// </summary>
        /// <returns>UserControl</returns>
        public UserControl GetDefaultViewForM6(InstSettingsData data, bool isImport)
        {
            /// データがあれば読み込ませる
            DefaultVM.LoadDefaultSettings(data, isImport);
            return defaultViewForM6;
        }

        /// <summary>
        /// 表示条件設定ビュー
        /// </summary>
        /// <returns>UserControl</returns>
        public UserControl GetDisplayViewForM6(InstSettingsData data)
        {
            /// データがあれば読み込ませる
             DisplayVM.LoadDisplayConditionSettings(data, myHandler.CapabilityofSettingItemList);
            return displayViewForM6;
        }


        /// <summary>
        /// パラメトリック思考支援データ
        /// </summary>
        /// <returns>UserControl</returns>
        public UserControl GetDefaultParametricViewForM6(InstSettingsData data)
        {
           
            return defaultParametricViewForM6;
        }

        /// <summary>
        /// 計測器設定情報をExportします
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public void SettingDataExport(string fileName)
        {
            InstSettingsDataExport exporter = new InstSettingsDataExport();
            // Export uses the handler's live InstSettingsData rather than the settingData
            // baseline, together with the application's assembly version and the handler's
            // function capability list and resource converter.
            IInstSettingsExportData exportData 
                = exporter.GetExportData(instInfo, 
                                      GetterAssemblyVersion.GetFormattedAssemblyVersion(), 
                                      myHandler.CapabilityofSettingFunctionList,
                                      myHandler.InstSettingsData, 
                                      myHandler.IDResourceConverter);
            exporter.ExportFile(exportData, fileName);
        }

        /// <summary>
        /// 計測器設定情報をImportします
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public InstSettingsData SettingDataImport(string fileName, out Dictionary<string, string> notSupportedList)
        {
            // The importer reads the file against the instrument's name, capabilities and current
            // data, reporting unsupported entries through notSupportedList; the result is then
            // reduced to what differs from settingData, so LoadSettings must have run for a
            // meaningful difference.
            InstSettingsDataImport importer = new InstSettingsDataImport(_importDataConverter);
            InstSettingsData instSettingsData
                = importer.GetImportSettingFileData(fileName,
                                                        instInfo.InstName,
                                                        myHandler.CapabilityofSettingItemList,
                                                        myHandler.CapabilityofSettingFunctionList,
                                                        myHandler.InstSettingsData,
                                                        myHandler.HasUVCCoefficient,
                                                        myHandler.IDResourceConverter,
                                                        out notSupportedList);

            //差分のみ装置へ送信する
            return importer.ExtractInstSettingsDataDifference(instSettingsData, settingData);
        }

        /// <summary>
        /// 機器から取得できなかったパラメータは非表示にする
        /// </summary>
        public void RestrictParameter()
        {
             // RestrictParameter receives all four section view models, while the three Change
             // methods below pass only MeasureVM.
             instrumentParamChecker.RestrictParameter(this.SystemVM, MeasureVM, DefaultVM, DisplayVM);
        }

        /// <summary>
        /// SpecCompが読み込まれた時の非表示パラメーター設定を実行
        /// </summary>
        public void ChangeSpecComp()
        {
            instrumentParamChecker.ChangeSpecComp(MeasureVM);
        }

        /// <summary>
        /// 測定モードが読み込まれた時の非表示パラメーター設定を実行
        /// </summary>
        public void ChangeMeasMode()
        {
            instrumentParamChecker.ChangeMeasurementMode(MeasureVM);
        }

        /// <summary>
        /// SMCが読み込まれた時の非表示パラメーター設定を実行
        /// </summary>
        public void ChangeSMCMode()
        {
            instrumentParamChecker.ChangeSMCMode(MeasureVM);
        }

        /// <summary>
        /// モノサンプルの許容差インポート処理
        /// </summary>
        public InstSettingsData GetInstSettingsDataForToleranceData(System.Action countUpAction)
        {
            // countUpAction is handed straight to the handler, which decides when to invoke it.
            return myHandler.GetInstSettingsDataForToleranceData(countUpAction);
        }

        /// <summary>
        /// モノサンプルの許容差セットアップ処理
        /// </summary>
        public void InstSettingsDataForToleranceData(InstSettingsData readData)
        {
            // データの設定
            myHandler.SetInstSettingsDataForToleranceData(readData);
            // The handler takes the data and then its modified flags before DefaultVM rebuilds its
            // tolerance tables from the same readData.
            myHandler.SetInstSettingsDataForToleranceDataModifies(readData);

            //ViewModelの設定
            DefaultVM.SetToleranceTables(readData);
        }


        /// <summary>
        /// モノサンプルの許容差エラー時戻し処理
        /// </summary>
        public void InstSettingsDataForToleranceDataBackUp(InstSettingsData bkData)
        {
            // Restore path: every tolerance entry in bkData is first marked unmodified,
            // overwriting bkData's Modifies in place, then bkData goes through the same handler
            // and DefaultVM steps as InstSettingsDataForToleranceData.
            SetModifiesForImportData(bkData,false);

            // データの反映
            myHandler.SetInstSettingsDataForToleranceData(bkData);
            myHandler.SetInstSettingsDataForToleranceDataModifies(bkData);

            //ViewModelの設定
            DefaultVM.SetToleranceTables(bkData);

        }

        /// <summary>
        /// Replaces all 24 tolerance modified-flag dictionaries, twelve lists each for ObsIllmi1
        /// and ObsIllmi2, with new ones in which every ItemCode maps to defaultModified.
        /// </summary>
        private void SetModifiesForImportData(InstSettingsData readData,bool defaultModified)
        {
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceLM15,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceL15 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceL15,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceL25 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceL25,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceL45 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceL45,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceL75 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceL75,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceL110 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceL110,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceDPM15,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceDP15,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceDP25,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceDP45,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceDP75,defaultModified);
            readData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110 = CreateModifiedData(readData.ObsIllmi1DefaultToleranceDP110,defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceLM15,defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceL15 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceL15, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceL25 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceL25, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceL45 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceL45, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceL75 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceL75, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceL110 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceL110, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceDPM15, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceDP15, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceDP25, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceDP45, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceDP75, defaultModified);
            readData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110 = CreateModifiedData(readData.ObsIllmi2DefaultToleranceDP110, defaultModified);
        }

        /// <summary>
        /// Maps each table's ItemCode to the same flag: tables with codes A and B and false give
        /// {A: false, B: false}. An empty list gives an empty dictionary, a repeated ItemCode makes
        /// Dictionary.Add throw ArgumentException, and a null list throws when enumerated.
        /// </summary>
        private IDictionary<string, bool> CreateModifiedData(List<ToleranceTable> toleranceTables,bool defaultModified)
        {
            IDictionary<string, bool> dic = new System.Collections.Generic.Dictionary<string, bool>();
            foreach (var element in toleranceTables)
            {
                dic.Add(element.ItemCode,defaultModified);
            }
            return dic;
        
        }

        /// <summary>
        /// プロパティ通知を発行します
        /// </summary>
        /// <param name="name">プロパティ名</param>
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied first so a handler removed on another thread between the null
            // check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
