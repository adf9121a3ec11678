/*
 * Builds the per-tab view models and views of the instrument settings screen for one connected
 * handler, and moves settings between the screen, the instrument and settings files. LoadSettings,
 * LoadAllViewModel and LoadView must run in that order before the Get…View methods, which load
 * data into the tab view models and return the views LoadView cached. ApplySettings has every tab
 * apply its values and then has the handler apply the configuration; import and export go through
 * file helpers fed with the handler's current data. When user indexes change,
 * UpdateUserIndexOfOtherTabs rebuilds the color index and custom color space lists and remaps
 * their selections by user index number.
 */
using Control;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using UI.Factory;

namespace UI
{
    /// <summary>
    /// 実機からインスト情報を読み込み、ViewModelを生成
    /// </summary>
    public class InstSettingsViewModel_CM5
    {
        #region メンバ
        /// <summary>
        /// Created once in the constructor from a factory chosen by the connected instrument's
        /// name, and reused by every SettingDataImport call.
        /// </summary>
        private readonly CM5ImportDataConverter _importDataConverter;

        private CM5InstrumentHandler _myHandler = null;
        private ConnectableInstInfo _instInfo = null;
        /// <summary>
        /// Snapshot taken from the handler by LoadSettings; SettingDataImport compares imported
        /// data against it, so it stays null until LoadSettings runs.
        /// </summary>
        private CM5InstSettingsData _settingData = null;

        /// <summary>
        /// The six tab views are created together by LoadView and returned, not recreated, by the
        /// matching Get…View methods; each stays null before LoadView runs.
        /// </summary>
        private UserControl _systemView = null;
        private UserControl _measureView = null;
        private UserControl _colorView = null;
        private UserControl _displayView = null;
        private UserControl _defaultView = null;
        private UserControl _userIndexView = null;
        /// <summary>
        /// Set to true only at the end of an ApplySettings call that completes, through the
        /// IsUpDateSetting setter so the change is announced.
        /// </summary>
        private Boolean _isUpDateSetting = false; // 更新したか
        private Boolean _isOutputFile = false;
        /// <summary>
        /// Raised through OnPropertyChanged by the IsUpDateSetting and IsOutputFile setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Filled by LoadAllViewModel; every method here that reads these six properties needs it
        /// to have run first.
        /// </summary>
        public InstSystemSettingViewModel_CM5 SystemVM { get; set; }
        public InstMeasurementSettingsViewModel_CM5 MeasureVM { get; set; }
        public InstColorSettingsViewModel_CM5 ColorVM { get; set; }
        public InstDisplaySettingsViewModel_CM5 DisplayVM { get; set; }
        public InstDefaultSettingsViewModel_CM5 DefaultVM { get; set; }
        public InstUserIndexSettingsViewModel_CM5 UserIndexVM { get; set; }

        #endregion

        #region コンストラクタ
        public InstSettingsViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;
            _isOutputFile = false;
            _isUpDateSetting = false;
            // The connection info is read once here, so the instrument name used below and by
            // import and export stays fixed for this object's life.
            _instInfo = _myHandler.ConnectedInstInfo();
            _importDataConverter = new CM5ImportDataConverter(CM5ConvertImportDataToInstSettingDataCollectionFactory.Create(_instInfo.InstName));
        }
        #endregion

        #region メソッド

        #region プロパティ
        // 変更されているかどうか、Modifiedを見ると少し重いので、
        // View終了時に評価される。
        public Boolean IsUpDateSetting
        {
            get { return _isUpDateSetting; }
            // Private setter: outside code can only read the flag, and ApplySettings is the only
            // place here that sets it.
            private set { _isUpDateSetting = value; OnPropertyChanged("IsUpDateSetting"); }
        }

        /// <summary>
        /// 設定ファイルを出力したか
        /// </summary>
        public Boolean IsOutputFile
        {
            get {
                return _isOutputFile;
            }

            set {
                _isOutputFile = value;
                OnPropertyChanged("IsOutputFile");
            }
        }

        /// <summary>
        /// 実機情報の取得
        /// </summary>
        /// <returns></returns>
        public ConnectableInstInfo GetInstrumentInfo
        {
            get
            {
                return _instInfo;
            }
        }

        /// <summary>
        /// 標準設定情報を取得
        /// </summary>
        /// <returns></returns>
        public CM5InstSettingsData GetStConfigSettingsData
        {
            get
            {
                return _settingData;
            }
        }
        #endregion


        #region メソッド
        /// <summary>
        /// 各インスト情報を読み込む
        /// </summary>
        /// <returns>なし</returns>
        public void LoadSettings()
        {
            // Takes the handler's current settings object as the baseline shown in the tabs and
            // used by SettingDataImport for difference extraction.
            _settingData = _myHandler.InstSettingsData;
        }

        /// <summary>
        /// 設定ボタンクリック時の処理:View→機器へ直接設定コマンド送信
        /// </summary>
        public void ApplySettings(ref List<string> errorMessageList)
        {
            // Validation and cross-tab renumbering only run when the user index tab holds a table;
            // validation is passed true here and may add to errorMessageList, which
            // WriteToInstrument reads if an exception follows.
            if (UserIndexVM.UserEquationDataTable != null)
            {
                this.UserIndexVM.ValidateUserEquation(ref errorMessageList, true);
                // Renumbering runs before the tabs apply, so the color index and custom color
                // space selections already point at the rebuilt user index entries when they are
                // written.
                if (this.UserIndexVM.IsModified())
                {
                    this.UpdateUserIndexOfOtherTabs();
                }
            }
            // Each tab applies its own values in this order and the handler then applies the
            // standalone configuration; an exception from any step leaves IsUpDateSetting
            // unchanged.
            SystemVM.ApplySystemSettings();
            MeasureVM.ApplyMeasureConditionSettings();
            ColorVM.ApplyColorConditionSettings();
            DisplayVM.ApplyDisplaySettings();
            DefaultVM.ApplyDefaultSettings();
            UserIndexVM.ApplyUserIndexSettings();
            _myHandler.ApplyStandaloneConfigSettings();
            IsUpDateSetting = true;
        }

        /// <summary>
        /// すべてのViewModelを生成する。
        /// </summary>
        public void LoadAllViewModel()
        {
            // Every tab view model is built on the same handler, so they all work on one shared
            // settings source; calling this again replaces all six.
            this.SystemVM = new InstSystemSettingViewModel_CM5(_myHandler);
            this.MeasureVM = new InstMeasurementSettingsViewModel_CM5(_myHandler);
            this.ColorVM = new InstColorSettingsViewModel_CM5(_myHandler);
            this.DisplayVM = new InstDisplaySettingsViewModel_CM5(_myHandler);
            this.DefaultVM = new InstDefaultSettingsViewModel_CM5(_myHandler);
            this.UserIndexVM = new InstUserIndexSettingsViewModel_CM5(_myHandler);
        }

        /// <summary>
        /// 全InstSettingViewer を作成
        /// </summary>
        /// <returns>なし</returns>
        public void LoadView()
        {
            // Each view is built with this object; calling this again replaces all six cached
            // views.
            CM5ViewFactory factory = new CM5ViewFactory();
            _systemView = factory.CreateInstSystemSettingsViewer(this);
            _measureView = factory.CreateInstMeasuremetSettingsViewer(this);
            _colorView = factory.CreateInstColorSettingsViewer(this);
            _displayView = factory.CreateInstDisplaySettingsViewer(this);
            _defaultView = factory.CreateInstDefaultSettingsViewer(this);
            _userIndexView = factory.CreateInstUserIndexSettingsViewer(this);
        }

        /// <summary>
        /// 実機との差分
        /// </summary>
        /// <returns></returns>
        public Boolean IsModified()
        {
            // Short-circuits at the first tab that reports a difference, so the later tabs'
            // IsModified is not evaluated.
            return (SystemVM.IsModified()
                 || MeasureVM.IsModified()
                 || ColorVM.IsModified()
                 || DisplayVM.IsModified()
                 || DefaultVM.IsModified()
                 || UserIndexVM.IsModified()
                 );
        }

        ///<summary>SystemSettingTabItemの生成</summary>
        public UserControl GetSystemView(CM5InstSettingsData data)
        {
            // Loads the given data into the tab's view model before handing back the view cached
            // by LoadView, so the same view object shows whichever data was passed last.
            SystemVM.LoadSystemSettings(data);
            return _systemView;
        }

        ///<summary>MeasurementSettingTabTimeの生成</summary>
        public UserControl GetMeasurementView(CM5InstSettingsData data)
        {
            MeasureVM.LoadMeasureConditionSettings(data);
            return _measureView;
        }

        ///<summary>ColorSettingTabItemの生成</summary>
        public UserControl GetColorView(CM5InstSettingsData data)
        {
            ColorVM.LoadColorConditionSettings(data);
            return _colorView;
        }

        ///<summary>DisplaySettingTabItemの生成</summary>
        public UserControl GetDisplayView(CM5InstSettingsData data)
        {
            DisplayVM.LoadDisplaySettings(data);
            return _displayView;
        }

        ///<summary>StandbySettingTabItemの生成</summary>
        public UserControl GetDefaultView(CM5InstSettingsData data)
        {
            DefaultVM.LoadDefaultSettings(data);
            return _defaultView;
        }
        ///<summary>UserIndexSettingTabItemの生成</summary>
        public UserControl GetUserIndexView(CM5InstSettingsData data)
        {
            UserIndexVM.LoadUserIndexSettingsData(data);
            return _userIndexView;
        }

        /// <summary>
        /// 設定ファイル出力処理
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        public void SettingDataExport(String fileName)
        {
            CM5InstSettingsDataExport exportSettingData = new CM5InstSettingsDataExport();

            // Export is built from the handler's live settings data rather than the _settingData
            // snapshot, then written with the instrument name and the firmware version read again
            // from the handler.
            CM5InstSettingsExportData exportData = exportSettingData.GetExportData(_instInfo, _myHandler.InstSettingsData, _myHandler.IDResourceConverter);
            exportSettingData.ExportFile(exportData, fileName, _myHandler.InstrumentName, _myHandler.ConnectedInstInfo().Version);
        }

        /// <summary>
        /// 設定ファイルを取り込んだ後のデータ
        /// </summary>
        /// <param name="fileName">入力ファイル名</param>
        /// <param name="notSupportedList">データ名：表示用データ名</param>
        /// <returns></returns>
        public CM5InstSettingsData SettingDataImport(String fileName, out System.Collections.Generic.Dictionary<String, String> notSupportedList)
        {
            CM5InstSettingsDataImport importSettingData = new CM5InstSettingsDataImport(_importDataConverter);
            // Parses the file against the handler's current settings and collects unsupported
            // items into notSupportedList, keyed by data name.
            CM5InstSettingsData importFile = importSettingData.GetImportSettingFileData(fileName, _instInfo.InstName, _myHandler.InstSettingsData, _myHandler.IDResourceConverter, _myHandler.ConnectedInstInfo().Version, out notSupportedList);

            // Only the items that differ from the _settingData baseline are returned, for the
            // instrument name fixed at construction.
            return importSettingData.ExtractInstSettingsDataDifference(importFile, _settingData, _instInfo.InstName);
        }

        /// <summary>ファイルからインポートしたカラーインデックス情報で表示データを作り変える</summary>
        /// <param name="userIndexDataList">Userインデックス情報</param>
        public void SetImportUserIndexData(List<UserIndexTable> userIndexDataList)
        {
            //ファイルインポート時Userインデックス情報があったら使う。
            _myHandler.SetImportUserIndexToComboBoxItemTableData(userIndexDataList);

            //カラー差
            this.ColorVM.ColorIndexTable.Clear();
            // Runs after the handler receives the imported user indexes and after Clear, so the
            // rebuilt color index list starts empty.
            this.ColorVM.CreateColorIndexTable();
            //カスタム表色系
            this.DisplayVM.CustomColorSpaceTable.Clear();
            // Same rebuild for the custom color space list, also after the handler update and
            // Clear.
            this.DisplayVM.CreateCumstomColorSpaceTable();
        }

        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        /// <param name="name">プロパティ名</param>
        protected void OnPropertyChanged(String name)
        {
            // Null-conditional invoke: nothing happens when no handler is attached.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #region Userインデックス
        /// <summary>
        /// 登録解除で使われているUserインデックスのみ初期インデックスを選択する
        /// </summary>
        /// カラーインデックスと表色系の文字列をキーにして
        /// Userインデックスの場合はUserインデックスNoを持ってくる
        /// カラーインデックスのテーブルと表色系のテーブルを新しくして
        /// 表色系は同じことをしてインデックス番号をだす
        public void UpdateUserIndexOfOtherTabs()
        {
            // Precondition: the selected value must be a valid position in ColorIndexTable, since
            // it is used directly as a list index.
            int saveColorIndexIndex = ColorVM.SelectedColorIndexIndex.Value;
            ComboBoxItem item = ColorVM.ColorIndexTable[saveColorIndexIndex];
            // A built-in entry yields -1 here, which later tells GetSelectedColorIndexIndex to
            // keep the saved position unchanged.
            int saveUserNo = GetUserIndexNo(item.ItemCode, "ID_COLORINDEX");
            bool modified = ColorVM.SelectedColorIndexIndex.Modified;

            // The nine custom color space selections and their modified flags are captured in slot
            // order, so array position i refers to slot i+1 when they are written back at the end.
            int[] saveDisplayIndexes =
            {
                DisplayVM.SelectedCustomColorSpace1Index.Value,
                DisplayVM.SelectedCustomColorSpace2Index.Value,
                DisplayVM.SelectedCustomColorSpace3Index.Value,
                DisplayVM.SelectedCustomColorSpace4Index.Value,
                DisplayVM.SelectedCustomColorSpace5Index.Value,
                DisplayVM.SelectedCustomColorSpace6Index.Value,
                DisplayVM.SelectedCustomColorSpace7Index.Value,
                DisplayVM.SelectedCustomColorSpace8Index.Value,
                DisplayVM.SelectedCustomColorSpace9Index.Value,
             };
            bool[] modifieds =
            {
                DisplayVM.SelectedCustomColorSpace1Index.Modified,
                DisplayVM.SelectedCustomColorSpace2Index.Modified,
                DisplayVM.SelectedCustomColorSpace3Index.Modified,
                DisplayVM.SelectedCustomColorSpace4Index.Modified,
                DisplayVM.SelectedCustomColorSpace5Index.Modified,
                DisplayVM.SelectedCustomColorSpace6Index.Modified,
                DisplayVM.SelectedCustomColorSpace7Index.Modified,
                DisplayVM.SelectedCustomColorSpace8Index.Modified,
                DisplayVM.SelectedCustomColorSpace9Index.Modified,

            };
            // Each slot's user index number is recorded before the tables are rebuilt, because
            // afterwards the old item codes are gone.
            int[] saveDisplayUserNos = new int[CM5InstSettingsData.CustomDisplayColorMax];
            for (int i = 0; i < saveDisplayIndexes.Length; i++)
            {
                int index = saveDisplayIndexes[i];
                var item_display = DisplayVM.CustomColorSpaceTable[index];
                saveDisplayUserNos[i] = GetUserIndexNo(item_display.ItemCode, "ID_CUSTOM");
            }

            //テーブルを作り直す
            var userEquationDataTable = ConvertDisplayUserEquationTable(this.UserIndexVM.UserEquationDataTable);
            // Counted from the handler's color index list before DeleteUserIndexDataList runs, so
            // it gives the number of old entries to strip from the end of both combo lists; for
            // example 8 built-in codes and 3 others give 3.
            int userIndexCount =
                this._myHandler.ColorIndexTable.Where(s => !s.StartsWith("ID_COLORINDEX"))
                                               .Count();
            // 元のUserインデックスの情報を削除する
            this._myHandler.DeleteUserIndexDataList();
            // The handler's user index data and resource converter are replaced here, before its
            // color index and color space lists are read again below.
            this._myHandler.SetUserIndexDataList(userEquationDataTable);
            // 元のResourceConverterを削除する
            this._myHandler.DeleteUserIndexResourceConverter();
            this._myHandler.SetUserIndexesourceConverter(userEquationDataTable);
            // 元のUserインデックスの情報を削除する
            int colorIndexLast = ColorVM.ColorIndexTable.Count - 1;
            // Removes from the end: with 11 items and userIndexCount 3, positions 10, 9 and 8 go,
            // which relies on user entries sitting at the tail of the list.
            for (int i = 0; i < userIndexCount; i++)
            {
                ColorVM.ColorIndexTable.RemoveAt(colorIndexLast - i);
            }
            // Every handler entry whose code does not start with the built-in prefix is appended,
            // in the handler's order, after the kept built-in entries.
            foreach (var colorIndexEntry in _myHandler.ColorIndexTable)
            {
                if (!colorIndexEntry.StartsWith("ID_COLORINDEX"))
                {
                    ColorVM.ColorIndexTable.Add(new ComboBoxItem(colorIndexEntry));
                }
            }

            // 元のUserインデックスの情報を削除する
            int customColorSpaceLast = DisplayVM.CustomColorSpaceTable.Count - 1;
            // The display list is trimmed by the same count taken from the color index list, so
            // both lists are expected to carry the same number of user entries.
            for (int i = 0; i < userIndexCount; i++)
            {
                DisplayVM.CustomColorSpaceTable.RemoveAt(customColorSpaceLast - i);
            }
            // Custom color space codes are filtered by their own built-in prefix before being
            // appended.
            foreach (var displayIndexEntry in _myHandler.DisplayColorSpaceTable)
            {
                if (!displayIndexEntry.StartsWith("ID_CUSTOM"))
                {
                    DisplayVM.CustomColorSpaceTable.Add(new ComboBoxItem(displayIndexEntry));
                }
            }

            // 新しいテーブルから最初見ていたOptionをのUserNoを探してindexを作る
            (saveColorIndexIndex, modified) = GetSelectedColorIndexIndex(saveColorIndexIndex,
                                                                         saveUserNo,
                                                                         modified,
                                                                         userEquationDataTable,
                                                                         ColorVM.ColorIndexTable.Count());
            // Value is set before ChangeModified, so the flag ends as GetSelectedColorIndexIndex
            // decided even if setting Value alters it.
            ColorVM.SelectedColorIndexIndex.Value = saveColorIndexIndex;
            ColorVM.SelectedColorIndexIndex.ChangeModified(modified);

            // Each slot is remapped against the rebuilt custom color space list length,
            // independently of the color index result.
            for (int i = 0; i < saveDisplayIndexes.Length; i++)
            {
                (saveDisplayIndexes[i], modifieds[i]) = GetSelectedColorIndexIndex(saveDisplayIndexes[i],
                                                                                    saveDisplayUserNos[i],
                                                                                    modifieds[i],
                                                                                    userEquationDataTable,
                                                                                    DisplayVM.CustomColorSpaceTable.Count());
            }
            // Slots are written back by fixed array position, values first and modified flags
            // after, mirroring the order in which they were captured.
            DisplayVM.SelectedCustomColorSpace1Index.Value = saveDisplayIndexes[0];
            DisplayVM.SelectedCustomColorSpace2Index.Value = saveDisplayIndexes[1];
            DisplayVM.SelectedCustomColorSpace3Index.Value = saveDisplayIndexes[2];
            DisplayVM.SelectedCustomColorSpace4Index.Value = saveDisplayIndexes[3];
            DisplayVM.SelectedCustomColorSpace5Index.Value = saveDisplayIndexes[4];
            DisplayVM.SelectedCustomColorSpace6Index.Value = saveDisplayIndexes[5];
            DisplayVM.SelectedCustomColorSpace7Index.Value = saveDisplayIndexes[6];
            DisplayVM.SelectedCustomColorSpace8Index.Value = saveDisplayIndexes[7];
            DisplayVM.SelectedCustomColorSpace9Index.Value = saveDisplayIndexes[8];
            DisplayVM.SelectedCustomColorSpace1Index.ChangeModified(modifieds[0]);
            DisplayVM.SelectedCustomColorSpace2Index.ChangeModified(modifieds[1]);
            DisplayVM.SelectedCustomColorSpace3Index.ChangeModified(modifieds[2]);
            DisplayVM.SelectedCustomColorSpace4Index.ChangeModified(modifieds[3]);
            DisplayVM.SelectedCustomColorSpace5Index.ChangeModified(modifieds[4]);
            DisplayVM.SelectedCustomColorSpace6Index.ChangeModified(modifieds[5]);
            DisplayVM.SelectedCustomColorSpace7Index.ChangeModified(modifieds[6]);
            DisplayVM.SelectedCustomColorSpace8Index.ChangeModified(modifieds[7]);
            DisplayVM.SelectedCustomColorSpace9Index.ChangeModified(modifieds[8]);
        }

        /// <summary>
        /// Userインデックスの表示色空間用データへの途中データをCMValidaterへ渡せる形にする。
        /// </summary>
        /// <param name="table">表示色空間用データへの途中データ</param>
        /// <returns>CMValideterへ渡せる形</returns>
        private List<UserIndexTable> ConvertDisplayUserEquationTable(System.Collections.ObjectModel.ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserEquationTableForDisplay> table)
        {
            // Returns a new list; the source collection is only read.
            List<UserIndexTable> recalcTable = new List<UserIndexTable>();

            // Noは1から振る
            int i = 1;
            // Numbers follow row position, so empty rows still use a number: rows named A, empty,
            // B become Nos 1, 2 and 3, with only the first and third flagged.
            foreach (var entry in table)
            {
                bool isEquation = !String.IsNullOrEmpty(entry.UserEquationName.Value); //UserインデックスならTrue
                // The empty strings and the final false fill the remaining fields; only the
                // number, name and flag carry values taken from the row.
                recalcTable.Add(new UserIndexTable(i, entry.UserEquationName.Value, "", "", isEquation, false));
                i++;
            }

            return recalcTable;
        }

        /// <summary>
        /// カラーインデックスの文字列から設定されているUserインデックスのNoを取り出す
        /// </summary>
        /// <param name="itemCode">カラーインデックスの文字列</param>
        /// <param name="prefix">検索する接頭辞</param>
        /// <returns>Userインデックスに入っていればそのNo、いなければ-1</returns>
        private int GetUserIndexNo(String itemCode, String prefix)
        {
            // A code containing the given built-in prefix is treated as not a user index and
            // returns -1 straight away.
            if (itemCode.Contains(prefix))
            {
                return -1;
            }
            // 接頭辞 + No + 区切り文字 + 名称 の形式からNo部分を取り出す
            int userIndexNo = -1;
            // Example: for a code made of the user prefix of length n, the digits 12, the
            // separator and a name, separatorIndex is n+2, so the digit count is 2 and 12 is
            // returned.
            int separatorIndex = itemCode.IndexOf(CM5InstSettingsData.UserIndexNameSeparater);
            int userIndexNumLength = separatorIndex - CM5InstSettingsData.UserIndexNamePrefix.Length;// 区切り文字の位置-接頭辞の長さ=Noの桁数
            // Only a failed parse resets to -1 here; a code without the user prefix, or with no
            // separator past position 0, skips the parse and keeps the initial -1.
            if (itemCode.StartsWith(CM5InstSettingsData.UserIndexNamePrefix)
                && separatorIndex > 0
                && !int.TryParse(itemCode.Substring(CM5InstSettingsData.UserIndexNamePrefix.Length, userIndexNumLength), out userIndexNo))
            {
                userIndexNo = -1;
            }

            return userIndexNo;
        }

        /// <summary>
        /// Userインデックスで選択されているを選択したかじゃなかったら最初見てたカラーインデックスのインデックスを返す
        /// </summary>
        /// <param name="saveIndex">最初に選択されていたカラーインデックス</param>
        /// <param name="saveUserNo">最初に選択されていたUserインデックスNo</param>
        /// <param name="userEquationDataTable">変更後のUserインデックステーブル</param>
        /// <param name="comboItemsCount">カラーインデックスの数</param>
        /// <returns></returns>
        private (int, Boolean) GetSelectedColorIndexIndex(int saveIndex, int saveUserNo, Boolean modified, List<UserIndexTable> userEquationDataTable, int comboItemsCount)
        {
            // Negative numbers mark built-in entries, whose position and modified flag are kept as
            // they were.
            if (saveUserNo < 0)
            {
                return (saveIndex, modified);
            }

            int userIndexDataCount = userEquationDataTable.Count - 1;
            int userIndex = -1;
            int addValue = 1;
            // Walks the table from its end and counts only user index rows, so addValue is 1 for
            // the last such row, 2 for the one before it, and so on.
            for (int i = userIndexDataCount; i >= 0; i--)
            {
                if (userEquationDataTable[i].IsUserIndexData)
                {
                    if (userEquationDataTable[i].UserIndexNo == saveUserNo)
                    {
                        userIndex = addValue;
                        break;
                    }
                    addValue++;
                }
            }
            // A user index that no longer exists falls back to the first combo entry and marks the
            // selection modified.
            if (userIndex == -1)
            {
                saveIndex = 0;
                modified = true;
            }
            else
            {
                // tableは表色系、カラーインデックスの小さい順です。Userインデックスは表示のとおり
                // 配列カウント-userIndex = table番目
                saveIndex = comboItemsCount - userIndex;
            }
            return (saveIndex, modified);
        }
        #endregion
        #endregion
        #endregion
    }
}
