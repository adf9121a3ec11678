/*
 * Hosts the instrument settings tabs in a WPF user control and drives the shared settings view
 * model. The constructor loads settings and tab view models, then builds a tab layout chosen by
 * instrument name; the CR5 layout widens tabs and hides the user index tab below firmware
 * 1.20.0000, and both layouts add that tab only with a valid license. Apply writes through the
 * view model and can then export a settings file, while Import rebuilds all tabs from the
 * differences found in a chosen file. Leaving the user index tab validates it and, when it
 * changed, renumbers user indexes in the other tabs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DradeVio.Hathor.Libs.Infrastructure;
using Control;

namespace UI
{
    /// <summary>
    /// InstSettingViewer_CM5.xamlの相互作用ロジック
    /// </summary>
    public partial class InstSettingsViewer_CM5 : UserControl
    {
        #region メンバー
        /// <summary>
        /// Extra width added to each of the first five CR5 tabs when the firmware is below
        /// 1.20.0000.
        /// </summary>
        private const Double FREESPACE_TAB_WIDTH = 24.00;
        /// <summary>
        /// Position of the user index tab: it is added after five other tabs, so it is the sixth
        /// item when present.
        /// </summary>
        private const Int32 USERINDEX_TAB_INDEX_NO = 5;

        private InstSettingsViewModel_CM5 myViewModel;
        private TabControl myTab;

        /// <summary>
        /// Filter suffix set by SetExtention, appended to a localized label for both the open and
        /// save dialogs.
        /// </summary>
        private String extention;          //ConfigFileのファイル拡張子
        #endregion

        #region コンストラクタ
        public InstSettingsViewer_CM5(InstSettingsViewModel_CM5 viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            this.DataContext = myViewModel;
            // Runs after DataContext is set, so the tabs are built while the view model is already
            // bound.
            Initialize(viewModel);            
        }
        #endregion

        #region メソッド
        
        /// <summary>
        /// ViewModelの初期化
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void Initialize(InstSettingsViewModel_CM5 viewModel)
        {
            // Order matters: settings snapshot first, then the tab view models, then the tabs,
            // whose Get…View calls load that snapshot into those view models.
            viewModel.LoadSettings();
            viewModel.LoadAllViewModel();
            this.SetTabItemsCM5(viewModel, viewModel.GetStConfigSettingsData);           
        }

        /// <summary>
        /// 実行機・拡張子の設定
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SetTabItemsCM5(InstSettingsViewModel_CM5 viewModel, CM5InstSettingsData data)
        {
            // myTab is null until the first layout is built, so the first call skips clearing;
            // later calls from Import empty the tab control before tabs are added again.
            if (myTab?.Items != null)
            {
                this.ClearTabItems();
            }
            // Only CM5 and CR5 names build tabs; any other name leaves the tab control empty,
            // though the file extension is still set.
            if (viewModel.GetInstrumentInfo.InstName == InstrumentHandlerFactory.CM5)
            {
                SetTabItemsForCM5(viewModel, data);
            }
            else if (viewModel.GetInstrumentInfo.InstName == InstrumentHandlerFactory.CR5)
            {
                SetTabItemsForCR5(viewModel, data);
            }
            SetExtention();
        }

        /// <summary>
        /// 拡張子名の設定
        /// </summary>
        private void SetExtention()
        {
            extention = "(*.cnd)|*.cnd";
        }

        #region method for Tab
        /// <summary>
        /// TabItemの設定
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SetTabItemsForCM5(InstSettingsViewModel_CM5 viewModel, CM5InstSettingsData data)
        {
            // LoadView creates fresh views each time, so rebuilding after an import gives new tab
            // content rather than reusing the old controls.
            viewModel.LoadView();
            myTab = this.menuTab;

            // Each tab gets a localized header, a fixed size and the application's SettingsTab
            // style; if that resource is not found, Style is left null.
            TabItem systemTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE"), Height = 38, Width = 120 };
            systemTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            systemTab.Content = viewModel.GetSystemView(data);
            myTab.Items.Add(systemTab);

            TabItem measureTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE"), Height = 38, Width = 140 };
            measureTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            measureTab.Content = viewModel.GetMeasurementView(data);
            myTab.Items.Add(measureTab);

            TabItem colorTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_COLORCOND_TABTITLE"), Height = 38, Width = 130 };
            colorTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            colorTab.Content = viewModel.GetColorView(data);
            myTab.Items.Add(colorTab);

            TabItem displayTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE"), Height = 38, Width = 130 };
            displayTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            displayTab.Content = viewModel.GetDisplayView(data);
            myTab.Items.Add(displayTab);

            TabItem defaultTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE"), Height = 38, Width = 140 };
            defaultTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTab.Content = viewModel.GetDefaultView(data);
            myTab.Items.Add(defaultTab);

            // The user index tab, and the loading of its view model through GetUserIndexView,
            // happen only with a valid license.
            if (HathorEffectiveLicense())
            {
                TabItem userIndexTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE"), Height = 38, Width = 120 };
                userIndexTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
                userIndexTab.Content = viewModel.GetUserIndexView(data);
                myTab.Items.Add(userIndexTab);
            }
        }

        /// <summary>
        /// TabItemの設定
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SetTabItemsForCR5(InstSettingsViewModel_CM5 viewModel, CM5InstSettingsData data)
        {
            viewModel.LoadView();
            myTab = this.menuTab;

            // Widths go through GetTabWidth: a system tab asks for 120 and gets 144 on firmware
            // below 1.20.0000, 120 otherwise.
            TabItem systemTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE"), Height = 38, Width = this.GetTabWidth(120, FREESPACE_TAB_WIDTH) };
            systemTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            systemTab.Content = viewModel.GetSystemView(data);
            myTab.Items.Add(systemTab);

            TabItem measureTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE"), Height = 38, Width = this.GetTabWidth(140, FREESPACE_TAB_WIDTH) };
            measureTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            measureTab.Content = viewModel.GetMeasurementView(data);
            myTab.Items.Add(measureTab);

            TabItem colorTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_COLORCOND_TABTITLE"), Height = 38, Width = this.GetTabWidth(130, FREESPACE_TAB_WIDTH) };
            colorTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            colorTab.Content = viewModel.GetColorView(data);
            myTab.Items.Add(colorTab);

            TabItem displayTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE"), Height = 38, Width = this.GetTabWidth(130, FREESPACE_TAB_WIDTH) };
            displayTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            displayTab.Content = viewModel.GetDisplayView(data);
            myTab.Items.Add(displayTab);

            TabItem defaultTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE"), Height = 38, Width = this.GetTabWidth(140, FREESPACE_TAB_WIDTH) };
            defaultTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTab.Content = viewModel.GetDefaultView(data);
            myTab.Items.Add(defaultTab);

            // Needs both firmware 1.20.0000 or later and a valid license; its width is not
            // adjusted because it only appears on that firmware.
            if (IsDisplayByVersion() && HathorEffectiveLicense())
            {
                TabItem userIndexTab = new TabItem() { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE"), Height = 38, Width = 120 };
                userIndexTab.Style = System.Windows.Application.Current.TryFindResource("SettingsTab") as Style;
                userIndexTab.Content = viewModel.GetUserIndexView(data);
                myTab.Items.Add(userIndexTab);
            }
        }

        /// <summary>
        /// バージョン判定を行い、表示するかの判定を行う。
        /// true:表示（Ver1.20以降の場合） false:非表示（上記以外）
        /// </summary>
        private Boolean IsDisplayByVersion()
        {
            // Compares the connected instrument's version string, parsed by FirmwareVersion, with
            // 1.20.0000; an equal version counts as new enough.
            if (FirmwareVersion.Parse(myViewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得した実機の定数に、タブの基準に設定する定数を返す。
        /// </summary>
        /// <param name="width">タブ毎に設定した定数</param>
        /// <param name="constWidth">タブの間隔設定</param>
        /// <returns>基準定数</returns>
        private Double GetTabWidth(Double width, Double constWidth)
        {
            if (IsDisplayByVersion())
            {
                return width;
            }
            return width + constWidth;
        }

        /// <summary>
        /// TabItemを削除
        /// </summary>
        private void ClearTabItems()
        {
            // Only empties the tab control; the view model's cached views are replaced separately
            // by LoadView.
            myTab.Items.Clear();
        }
        #endregion

        #region Clickイベント
        /// <summary>
        /// 設定ボタンを押した際、書込む実機をチェックし、各分光情報を設定
        /// </summary>
        /// <param name="sender">ApplyButton</param>
        /// <param name="e">ClickEvent</param>
        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            // Export only runs after a successful write, because any exception from
            // WriteToInstrument jumps to the catch.
            try
            {
                this.WriteToInstrument(myViewModel);
                if (myViewModel.IsOutputFile)
                {
                    this.ExportFile();
                }
            }
            catch (Exception ex)
            {
                // Errors from writing or exporting are logged in full and shown by message in a
                // modal window owned by the main window.
                TheLogger.Error(ex.ToString());
                ErrorWindowView errVw = new ErrorWindowView(ex.Message, "ID_ERROR");
                errVw.Owner = System.Windows.Application.Current.MainWindow;
                errVw.ShowDialog();
            }
        }

        /// <summary>
        /// InstSettingsデータを実機へ書込む
        /// </summary>
        /// <param name="vm">InstSettingView_CM5.ViewModel</param>
        private void WriteToInstrument(InstSettingsViewModel_CM5 vm)
        {
            // Stays null unless ApplySettings fills it through ref; a null or empty list after a
            // failure leads to the generic error ID.
            List<String> errorMessageList = null;

            try
            {
                // The wait cursor is reset before the completion dialog opens, in the catch before
                // rethrowing, and again in finally.
                Mouse.OverrideCursor = Cursors.Wait;
                
                vm.ApplySettings(ref errorMessageList);

                CompleteWindowView completeVw = new CompleteWindowView();
                completeVw.Owner = Application.Current.MainWindow;
                Mouse.OverrideCursor = Cursors.Arrow;
                // Shown only when ApplySettings returned without an exception.
                completeVw.ShowDialog();
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                Mouse.OverrideCursor = Cursors.Arrow;

                if (errorMessageList?.Count > 0)
                {
                    // Only the first collected message is passed on, replacing the original
                    // exception, which has already been logged.
                    throw new Exception(errorMessageList[0]);
                }
                else
                {
                    throw new Exception("ID_ERROR_SETTING_SET");
                }
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 設定ファイル出力処理
        /// </summary>
        private void ExportFile()
        {
            // Cancelling the dialog writes nothing; the filter is the localized label followed by
            // the .cnd pattern from SetExtention.
            System.Windows.Forms.SaveFileDialog outputFileDialog = new System.Windows.Forms.SaveFileDialog();
            outputFileDialog.Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEEXPORT_DIALOGTITLE");
            outputFileDialog.Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + extention;

            if (outputFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                myViewModel.SettingDataExport(outputFileDialog.FileName);
            }
        }

        /// <summary>
        /// ファイル読み込み時に非対応だった設定項目がある場合の警告を出します。
        /// </summary>
        /// <param name="dic">データ名：表示用データ名</param>
        private void ShowNotSupportedDialog(System.Collections.Generic.Dictionary<string, string> dic)
        {
            // An empty dictionary shows nothing, which is the case after a cancelled import.
            if (dic.Count != 0)
            {
                StringBuilder message = new StringBuilder(ResourceConverter.LocalResourceConvert("ID_WARNING_NOTSUPPORT_FUNCTION") + "\r\n");
                message.Append(ResourceConverter.LocalResourceConvert("ID_WARNING_NOTSUPPORT_FUNCTION_ITEMS") + "\r\n");
                foreach (string key in dic.Keys)
                {
                    // Each line prints a bullet, the localized display name stored as the value,
                    // then the localized data name used as the key.
                    message.Append(ResourceConverter.LocalResourceConvert("ID_BULLET_POINT_SYMBOL") + " " + ResourceConverter.LocalResourceConvert(dic[key]) + " : " + ResourceConverter.LocalResourceConvert(key) + "\r\n");
                }
                // Forces the normal cursor before the modal warning opens.
                Mouse.OverrideCursor = Cursors.Arrow;
                WarningWindowView warningView = new WarningWindowView(message.ToString(), "ID_WARNING");
                warningView.Owner = System.Windows.Application.Current.MainWindow;
                warningView.ShowDialog();
            }
        }

        /// <summary>
        /// インポートボタンを押し、設定ファイルを取り込みImportDataConverterで変換
        /// </summary>
        /// <param name="sender">FileImportButton</param>
        /// <param name="e">ClickEvent</param>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog importFileDialog = new System.Windows.Forms.OpenFileDialog();
                // Starts empty so that a cancelled dialog still passes an empty dictionary to
                // ShowNotSupportedDialog.
                System.Collections.Generic.Dictionary<string, string> notSupportedFunctionDictionary = new System.Collections.Generic.Dictionary<string, string>();

                importFileDialog.Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEINPORT_DIALOGTITLE");
                importFileDialog.Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + extention;
                if (importFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The returned data holds only settings that differ from the loaded snapshot,
                    // and the out dictionary is replaced with the unsupported items found in the
                    // file.
                    CM5InstSettingsData importData = myViewModel.SettingDataImport(importFileDialog.FileName, out notSupportedFunctionDictionary);
                    // The imported user indexes are pushed to the handler and the color lists
                    // rebuilt before the tabs are rebuilt with the imported data.
                    myViewModel.SetImportUserIndexData(importData.UserIndexDataList);
                    this.SetTabItemsCM5(myViewModel, importData);
                }
                // Runs after the tabs have been rebuilt, so the warning appears over the new
                // content.
                this.ShowNotSupportedDialog(notSupportedFunctionDictionary);
            }
            catch (Exception ex)
            {
                // Unlike Apply, import errors are shown without being logged.
                ErrorWindowView errVw = new ErrorWindowView(ex.Message, "ID_ERROR");
                errVw.Owner = System.Windows.Application.Current.MainWindow;
                errVw.ShowDialog();
                return;
            }

        }
        #endregion
        /// <summary>
        /// Userインデックスタブ以外へ移動する場合は整合性チェック・UserEquation更新を行う。
        /// </summary>
        /// <param name="sender">TabControl.SelectionChanged</param>
        /// <param name="e">SelectionChangedEvent</param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 対象のタブはUserインデックスタブのみのため、他には整合性チェックしない
            if (this.menuTab.Items.Count <= 0 || e.RemovedItems.Count <= 0)
            {
                // An empty tab control or a change with no previously selected item, such as the
                // first selection, needs no check.
                return;
            }
            // 前に選択していたタブがUserインデックスタブじゃない場合は整合性チェックしない
            TabItem tabItem = e.RemovedItems[0] as TabItem;
            if (tabItem == null)
            {
                return;
            }
            string header = tabItem.Header as string;
            // Tabs are recognised by their localized header text, so this must use the same
            // resource ID as the header set when the user index tab is added.
            if (header == null || header != ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE"))
            {
                return;
            }
            // Validation here passes false, unlike ApplySettings, and any messages it adds through
            // ref are read only if it throws.
            List<string> errorMessageList = null;
            try
            {
                // Userインデックスタブの整合性を確認
                this.myViewModel.UserIndexVM.ValidateUserEquation(ref errorMessageList, false);
            }
            catch (Exception)
            {
                // 整合性がとれなかったエラーの場合はUserインデックスタブのままにする
                this.menuTab.SelectedIndex = USERINDEX_TAB_INDEX_NO;
                //エラーメッセージを選択したタブに移動した後で出さないと
                //エラーメッセージが出たタブ上でエラーウィンドウが開くので、ここで出す
                if (errorMessageList != null && errorMessageList.Count > 0)
                {
                    ErrorWindowView errVw = new ErrorWindowView(errorMessageList[0], "ID_ERROR");
                    errVw.Owner = System.Windows.Application.Current.MainWindow;
                    errVw.ShowDialog();
                }
                // Returning here skips the renumbering below, so the other tabs keep their old
                // user index entries until validation passes.
                return;
            }
            // Renumbering runs only when the user index tab reports changes, so leaving it
            // unchanged keeps the other tabs' selections as they are.
            if (this.myViewModel.UserIndexVM.IsModified())
            {
                this.myViewModel.UpdateUserIndexOfOtherTabs();
            }
        }

        /// <summary>
        /// ライセンス有効判定
        /// </summary>
        /// <returns>true:有効, false:無効</returns>
        private Boolean HathorEffectiveLicense()
        {
            try
            {
                // Any exception other than the license exception caught below propagates to the
                // caller.
                return DradeVio.Hathor.Libs.Gui.Licensing.HathorLicenseService.GetInstance().CheckValidLicense();
            }
            catch (Runtime.HathorlLicenseException)
            {
                // ライセンスチェックでエラーが発生したらライセンス無し扱いで進める。
                return false;
            }
        }
        #endregion
    }
}
