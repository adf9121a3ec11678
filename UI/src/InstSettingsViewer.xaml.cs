/*
 * Builds the instrument-settings screen as a tab control whose tabs depend on the instrument
 * model, then writes those settings to the instrument, exports and imports them as files, and
 * checks tab switches. Either constructor loads the view model, and SetTabItems or SetTabItemsM6
 * clears and refills menuTab with views the view model builds from one InstSettingsData; the same
 * methods run again after an import. The M6 path loads Default Tolerance data on demand through
 * ReadDefaultToleranceData and caches it in a static field that all instances share and that is
 * reset whenever an M6 viewer is built. Apply writes to the instrument first and exports second,
 * and leaving the user-index tab re-validates its equations.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DradeVio.Hathor.Libs.Infrastructure;

using Control;

using DradeVio.Hathor.Libs.Gui.Licensing;
using Runtime;
using System.Text;

namespace UI
{
    /// <summary>
    /// InstSettingsViewer.xaml
    /// 機器設定ビュー
    /// </summary>
    public partial class InstSettingsViewer : UserControl
    {
        /// <summary>
        /// Position of the user-index tab in menuTab. The per-model builders add System,
        /// Measurement, Display, Default and Group at 0 to 4, so the licence-gated user-index tab,
        /// when present, lands at 5. TabControl_SelectionChanged jumps back to it when validation
        /// fails.
        /// </summary>
        private const int USERINDEX_TAB_INDEX_NO = 5;
        /// <summary>
        /// Position of the Default Tolerance tab in the M6 layout: System 0, Measurement 1, Display
        /// 2, Default 3, Parametric 4. TabControl_SelectionChanged never stores this index in
        /// _bkTabSelectedIndex, so a failed tolerance load can fall back to the tab used before.
        /// </summary>
        private const int TOLERANCE_TAB_INDEX = 3;
        /// <summary>
        /// Static, so the loaded tolerance data is shared by every viewer instance. It is filled by
        /// the progress dialog in ReadDefaultToleranceData and cleared in InitializeM6, so it lives
        /// from one M6 viewer's construction to the next.
        /// </summary>
        private static Control.InstSettingsData instSettingsToleranceData;     // M6アップデートの準備が完了しているか確認用

        /// <summary>
        /// Held through the interface so that Apply, Import and Export work for both view-model
        /// types. Code that needs model-specific members checks for InstSettingsViewModel_M6 or
        /// casts to InstSettingsViewModel.
        /// </summary>
        IInstSettingsViewModel myViewModel;
        /// <summary>
        /// Stays null until the first tab-building method assigns menuTab to it. SetTabItems and
        /// SetTabItemsM6 use that null to tell the first build from a rebuild.
        /// </summary>
        TabControl myTab;
        /// <summary>
        /// File-dialog filter suffix for the current model, appended to a localized label in
        /// ExportFile and Import_Click. It is set only when SetTabItems matches a model or when
        /// SetTabItemsM6 runs.
        /// </summary>
        private string extention;
        /// <summary>
        /// Last selected M6 tab other than Default Tolerance. PreviewMouseUpDefaultToleranceTab
        /// restores it when the tolerance data cannot be loaded or the user cancels. It starts at
        /// 0, the System tab.
        /// </summary>
        private int _bkTabSelectedIndex;  // Default Tolerance タブを選択時の制御
        /// <summary>
        /// InstSettingsViewModelを指定したコンストラクタ
        /// </summary>
        public InstSettingsViewer(InstSettingsViewModel viewModel)
        {
            // InitializeComponent must run first: it creates menuTab, which the tab builders
            // reached through Initialize use.
            InitializeComponent();

            myViewModel = viewModel;
            // The data context is set before Initialize, so the view model is already in place
            // when the tab views are built.
            this.DataContext = myViewModel;
            Initialize(viewModel);
        }
        public InstSettingsViewer(InstSettingsViewModel_M6 viewModel)
        {
            // Same order as the other constructor, but through the M6 initialization path.
            InitializeComponent();

            myViewModel = viewModel;
            this.DataContext = myViewModel;
            InitializeM6(viewModel);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize(InstSettingsViewModel viewModel)
        {
            // Settings and sub-view-models are loaded before the tabs are built, because
            // SetTabItems reads the instrument name and GetStConfigSettingsData from the view
            // model.
            viewModel.LoadSettings();
            viewModel.LoadAllViewModel();
            // Builds the tabs from the view model's current settings data rather than from an
            // imported file.
            SetTabItems(viewModel, viewModel.GetStConfigSettingsData);
        }

        private void InitializeM6(InstSettingsViewModel_M6 viewModel)
        {
            // Same load order as Initialize. isImport is false because the data comes from the
            // view model, not from a file.
            viewModel.LoadSettings();
            viewModel.LoadAllViewModel();
            SetTabItemsM6(viewModel, viewModel.GetStConfigSettingsData, false);
            // Clears tolerance data cached by an earlier viewer, so this viewer reads it afresh
            // the first time ReadDefaultToleranceData needs it.
            instSettingsToleranceData = null;   // 次回表示用に初期化
        }

        /// <summary>
        /// 機種ごとにタブにビューを登録
        /// </summary>
        private void SetTabItems(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            //これがないと、タブ切り替え時にタブが倍増していくので注意する。
            if (myTab != null)
            {
                // On a rebuild, such as after an import, the old TabItems are removed before new
                // ones are added, so each call leaves exactly one set of tabs.
                ClearTabItems();
            }
            //機種名により切替
            if (viewModel.GetInstrumentInfo.InstName == "CM-25cG")
            {
                // Each branch builds the tabs for one model and sets the file extension used for
                // export and import. An instrument name that matches none of the seven strings
                // adds no tabs and leaves extention unchanged.
                SetTabItemsFor25cG(viewModel, data);
                extention = "(*.cm25cg)|*.cm25cg";
            }
            else if (viewModel.GetInstrumentInfo.InstName == "CM-26dG")
            {
                SetTabItemsFor26dG(viewModel, data);
                extention = "(*.cm26dg)|*.cm26dg";
            }
            else if (viewModel.GetInstrumentInfo.InstName == "CM-26d")
            {
                SetTabItemsFor26d(viewModel, data);
                extention = "(*.cm26d)|*.cm26d";
            }
            else if (viewModel.GetInstrumentInfo.InstName == "CM-25d")
            {
                SetTabItemsFor25d(viewModel, data);
                extention = "(*.cm25d)|*.cm25d";
            }
            else if (viewModel.GetInstrumentInfo.InstName == "CM-23d")
            {
                SetTabItemsFor23d(viewModel, data);
                extention = "(*.cm23d)|*.cm23d";
            }
            else if (viewModel.GetInstrumentInfo.InstName == "CM-17d")
            {
                SetTabItemsFor17d(viewModel, data);
                extention = "(*.cm17d)|*.cm17d";
            }
            else if (viewModel.GetInstrumentInfo.InstName == "CM-16d")
            {
                SetTabItemsFor16d(viewModel, data);
                extention = "(*.cm16d)|*.cm16d";
            }
            // Runs after the tabs and their views have been built from data, whichever branch was
            // taken.
            viewModel.RestrictParameter();
        }

        // M6アップデート対応
        private void SetTabItemsM6(InstSettingsViewModel_M6 viewModel, InstSettingsData data, bool isImport)
        {
            //これがないと、タブ切り替え時にタブが倍増していくので注意する。
            if (myTab != null)
            {
                // Same clear-before-add rule as SetTabItems, needed when Import_Click rebuilds the
                // tabs.
                ClearTabItems();
            }

            // isImport is passed on so the Default view can tell imported data from data loaded
            // from the instrument.
            SetTabItemsForM6(viewModel, data, isImport);
            extention = "(*.cmm6)|*.cmm6";

            // Runs after the M6 tab views have been built.
            viewModel.RestrictParameter();
        }
        /// <summary>
        /// 26dGのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor26dG(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Asks the view model to prepare the model's views before the Get...View calls below
            // fetch them. The other per-model builders use the same order.
            viewModel.Load26dGView();//26dG用View取得要求
            // Keeps a reference to the XAML tab control in myTab. This is what makes myTab
            // non-null for later rebuilds.
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;
            // TryFindResource returns null if no "SettingsTab" style is found, so the tab then
            // keeps its default style instead of failing.
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            // Each tab shows a view built from the same InstSettingsData, so all tabs present one
            // consistent settings set.
            sysTabItem.Content = viewModel.GetSystemViewFor26dG(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor26dG(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor26dG(data);
            myTab.Items.Add(disTabItem);

            // Fourth tab, index 3.
            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor26dG(data);
            myTab.Items.Add(defaultTabItem);

            // Fifth tab, index 4. It is the last tab when there is no valid licence.
            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 130;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor26dG(data);
            myTab.Items.Add(groupTabItem);

            // The user-index tab is added only when the licence check passes. Only then does index
            // 5 (USERINDEX_TAB_INDEX_NO) exist.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 120;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor26dG(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }
        /// <summary>
        /// 26dのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor26d(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Same layout as the 26dG builder. The only difference is the Group tab width, 145
            // instead of 130.
            viewModel.Load26dView();//26d用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewFor26d(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor26d(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor26d(data);
            myTab.Items.Add(disTabItem);

            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor26d(data);
            myTab.Items.Add(defaultTabItem);

            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 145;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor26d(data);
            myTab.Items.Add(groupTabItem);

            // Licence-gated sixth tab, index 5, as in every non-M6 model.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 120;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor26d(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }
        /// <summary>
        /// 25dのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor25d(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Same six-tab layout and widths as the 26d builder, with views from the 25d getters.
            viewModel.Load25dView();//25d用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewFor25d(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor25d(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor25d(data);
            myTab.Items.Add(disTabItem);

            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor25d(data);
            myTab.Items.Add(defaultTabItem);

            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 145;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor25d(data);
            myTab.Items.Add(groupTabItem);

            // Adds the user-index tab only with a valid licence, at index 5.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 120;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor25d(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }
        /// <summary>
        /// 23dのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor23d(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Same six-tab layout and widths as the 26d builder, with views from the 23d getters.
            viewModel.Load23dView();//23d用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewFor23d(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor23d(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor23d(data);
            myTab.Items.Add(disTabItem);

            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor23d(data);
            myTab.Items.Add(defaultTabItem);

            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 145;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor23d(data);
            myTab.Items.Add(groupTabItem);

            // Adds the user-index tab only with a valid licence, at index 5.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 120;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor23d(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }
        /// <summary>
        /// 25cGのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor25cG(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Same layout as the 26d builder, except that the user-index tab is 126 wide instead
            // of 120.
            viewModel.Load25cGView();//25cG用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;//ヘッダーにあった表示バグの修正。
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewFor25cG(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor25cG(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor25cG(data);
            myTab.Items.Add(disTabItem);

            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor25cG(data);
            myTab.Items.Add(defaultTabItem);

            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 145;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor25cG(data);
            myTab.Items.Add(groupTabItem);

            // Licence-gated user-index tab at index 5.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 126;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor25cG(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }
        // M6アップデート対応
        /// <summary>
        /// M6のタブビューをタブに登録
        /// </summary>
        private void SetTabItemsForM6(InstSettingsViewModel_M6 viewModel, InstSettingsData data, bool isImport)
        {
            // The M6 layout has five tabs and no licence check: System, Measurement, Display,
            // Default, and Default Parametric in place of Group and User Index.
            viewModel.LoadM6View();//M6用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 115;
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewForM6(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 160;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewForM6(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 110;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewForM6(data);
            myTab.Items.Add(disTabItem);

            // This tab is at index 3, the value of TOLERANCE_TAB_INDEX.
            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 160;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            // isImport is forwarded here only, so the Default view alone knows whether its data
            // came from an imported file.
            defaultTabItem.Content = viewModel.GetDefaultViewForM6(data, isImport);
            // Each rebuild creates a new TabItem, so the handler is attached once per tab object.
            // When the mouse is released on this tab, the tolerance data is loaded or the
            // selection is reverted.
            defaultTabItem.PreviewMouseUp += PreviewMouseUpDefaultToleranceTab;
            myTab.Items.Add(defaultTabItem);

            // Fifth M6 tab, index 4.
            TabItem paraTabItem = new TabItem();
            paraTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_PARAMETRIC_TABTITLE");
            paraTabItem.Height = 38;
            paraTabItem.Width = 195;
            paraTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            paraTabItem.Content = viewModel.GetDefaultParametricViewForM6(data);
            myTab.Items.Add(paraTabItem);
        }

        /// <summary>
        /// 17dのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor17d(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Same layout as the 26dG builder (Group width 130), with views from the 17d getters.
            viewModel.Load17dView();//17d用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewFor17d(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor17d(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor17d(data);
            myTab.Items.Add(disTabItem);

            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor17d(data);
            myTab.Items.Add(defaultTabItem);

            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 130;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor17d(data);
            myTab.Items.Add(groupTabItem);

            // Adds the user-index tab only with a valid licence, at index 5.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 120;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor17d(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }

        /// <summary>
        /// 16dのタブビューをタブに登録
        /// </summary>
        private void SetTabItemsFor16d(InstSettingsViewModel viewModel, InstSettingsData data)
        {
            // Same layout and widths as the 17d builder, with views from the 16d getters.
            viewModel.Load16dView();//16d用View取得要求
            myTab = menuTab;

            TabItem sysTabItem = new TabItem();
            sysTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE");
            sysTabItem.Height = 38;
            sysTabItem.Width = 120;
            sysTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            sysTabItem.Content = viewModel.GetSystemViewFor16d(data);
            myTab.Items.Add(sysTabItem);

            TabItem measTabItem = new TabItem();
            measTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCOND_TABTITLE");
            measTabItem.Height = 38;
            measTabItem.Width = 130;
            measTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            measTabItem.Content = viewModel.GetMeasurementViewFor16d(data);
            myTab.Items.Add(measTabItem);

            TabItem disTabItem = new TabItem();
            disTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DISPLAY_TABTITLE");
            disTabItem.Height = 38;
            disTabItem.Width = 120;
            disTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            disTabItem.Content = viewModel.GetDisplayViewFor16d(data);
            myTab.Items.Add(disTabItem);

            TabItem defaultTabItem = new TabItem();
            defaultTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE");
            defaultTabItem.Height = 38;
            defaultTabItem.Width = 130;
            defaultTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            defaultTabItem.Content = viewModel.GetDefaultViewFor16d(data);
            myTab.Items.Add(defaultTabItem);

            TabItem groupTabItem = new TabItem();
            groupTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_GROUP_TABTITLE");
            groupTabItem.Height = 38;
            groupTabItem.Width = 130;
            groupTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
            groupTabItem.Content = viewModel.GetGroupViewFor16d(data);
            myTab.Items.Add(groupTabItem);

            // Adds the user-index tab only with a valid licence, at index 5.
            if (HathorEffectiveLicense())
            {
                TabItem useIndexTabItem = new TabItem();
                useIndexTabItem.Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE");
                useIndexTabItem.Height = 38;
                useIndexTabItem.Width = 120;
                useIndexTabItem.Style = Application.Current.TryFindResource("SettingsTab") as Style;
                useIndexTabItem.Content = viewModel.GetUserIndexViewFor16d(data);
                myTab.Items.Add(useIndexTabItem);
            }
        }
        
        /// <summary>
        /// タブを全削除
        /// </summary>
        private void ClearTabItems()
        {
            // Removes every TabItem, including any M6 Default tab whose PreviewMouseUp handler is
            // attached.
            myTab.Items.Clear();
        }

        /// <summary>
        /// Applyボタンの時の処理
        /// </summary>
        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            // A single try covers writing and exporting. A failure in either skips the completion
            // dialog and shows the error dialog instead.
            try
            {
                //楽器書込み
                WriteToInstrument(myViewModel);
                //定義値ファイル出力
                if (myViewModel.IsOutputFile)
                {
                    // Runs only after WriteToInstrument returns without throwing. If the M6
                    // tolerance data cannot be loaded, ExportFile returns with no file dialog and
                    // the completion dialog below still appears.
                    ExportFile();
                }
                // Reached only when no exception was thrown. The dialog is modal and owned by the
                // main window.
                CompleteWindowView _prCw = new CompleteWindowView();
                _prCw.Owner = Application.Current.MainWindow;
                _prCw.ShowDialog();
            }
            catch (Exception ex)
            {
                // Logs the full exception. The user sees only its message, which for write errors
                // is the text WriteToInstrument chose.
                TheLogger.Error(ex.ToString());
                ErrorWindowView wwView = new ErrorWindowView(ex.Message, "ID_ERROR");
                wwView.Owner = Application.Current.MainWindow;
                wwView.ShowDialog();
            }
        }

        /// <summary>
        /// 楽器とデータ送受
        /// </summary>
        private void WriteToInstrument(IInstSettingsViewModel vm)
        {
            // Stays null unless ApplySettings fills it. Because it is passed by ref, entries added
            // before ApplySettings throws are still visible in the catch block.
            List<string> pErr = null;

            try
            {
                // Shows the wait cursor during the write. It is reset on success, in the catch
                // block and again in finally, so no path leaves it as the wait cursor.
                Mouse.OverrideCursor = Cursors.Wait;
                vm.ApplySettings(ref pErr);
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                Mouse.OverrideCursor = Cursors.Arrow;
                if ((pErr != null) && (pErr.Count > 0))
                {
                    // Replaces the original exception with the first reported error text. For
                    // example, if pErr holds two messages, only pErr[0] reaches Apply_Click's
                    // dialog; the original exception appears only in the log.
                    throw new Exception(pErr[0]);
                }
                else
                {
                    // Used when no error text was collected: pErr is null or empty.
                    throw new Exception("ID_ERROR_SETTING_SET");
                }
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }


        /// <summary>
        /// 表示するエラーメッセージを取得する
        /// </summary>
        private string GetErrMessage(string pReturnMessage, string pDefMessage)
        {
            // Picks the returned message unless it is null or empty. For example, ("", "ID_X")
            // gives "ID_X", and ("E1", "ID_X") gives "E1".
            if (string.IsNullOrEmpty(pReturnMessage))
            {
                return pDefMessage;
            }
            else
            {
                return pReturnMessage;
            }
        }

        /// <summary>
        /// XML出力処理
        /// </summary>
        private void ExportFile()
        {
            // Before an M6 export, makes sure the Default Tolerance data is present, without a
            // cancel option (canCancel false).
            if (myViewModel is InstSettingsViewModel_M6)
            {
                InstSettingsViewModel_M6 vm = myViewModel as InstSettingsViewModel_M6;
                if (ReadDefaultToleranceData(vm, false) == false)
                {
                    // If the tolerance data could not be loaded, no file dialog is shown and
                    // nothing is written.
                    return;
                }
            }

            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEEXPORT_DIALOGTITLE");
            // Combines a localized label with the model's pattern, such as "(*.cm16d)|*.cm16d",
            // into a WinForms filter string of the form label|pattern.
            dialog.Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + extention;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A cancelled dialog writes nothing and raises no error.
                myViewModel.SettingDataExport(dialog.FileName);
            }
        }

        /// <summary>
        /// 未対応機能の一覧があれば表示する
        /// </summary>
        private void ShowNotSupportedDialog(Dictionary<string, string> dic)
        {
            // An empty dictionary shows nothing. Import_Click calls this after removing its two
            // flag keys, so only unsupported-function entries remain.
            if (dic.Count != 0)
            {
                StringBuilder sb = new StringBuilder(
                    ResourceConverter.LocalResourceConvert("ID_WARNING_NOTSUPPORT_FUNCTION") + "\r\n");
                sb.Append(ResourceConverter.LocalResourceConvert("ID_WARNING_NOTSUPPORT_FUNCTION_ITEMS") + "\r\n");
                foreach (string key in dic.Keys)
                {
                    // One line per entry: bullet, localized value, " : ", localized key. Both the
                    // key and the value are treated as resource IDs.
                    sb.Append(ResourceConverter.LocalResourceConvert("ID_BULLET_POINT_SYMBOL") + " "
                        + ResourceConverter.LocalResourceConvert(dic[key]) + " : " + ResourceConverter.LocalResourceConvert(key) + "\r\n");
                }
                // Resets the cursor so the modal warning does not show a wait cursor left by
                // earlier work.
                Mouse.OverrideCursor = Cursors.Arrow;
                WarningWindowView ww = new WarningWindowView(sb.ToString(), "ID_WARNING");
                ww.Owner = Application.Current.MainWindow;
                ww.ShowDialog();
            }
        }

        /// <summary>
        /// UV Cut Coefficient が存在しない旨を表示する
        /// </summary>
        private void ShowUVCcoeNotExitDialog()
        {
            StringBuilder sb = new StringBuilder(ResourceConverter.LocalResourceConvert("ID_WARNING_NO_EXIST_UVC_COEFFICIENT"));
            // Restores the normal cursor before the modal warning opens.
            Mouse.OverrideCursor = Cursors.Arrow;
            WarningWindowView ww = new WarningWindowView(sb.ToString(), "ID_WARNING");
            ww.Owner = Application.Current.MainWindow;
            ww.ShowDialog();
        }

        /// <summary>
        /// 機器側でサポートしていないユーザー式がある旨を表示する
        /// </summary>
        private void ShowUserEquationNotSupportDialog()
        {
            StringBuilder sb = new StringBuilder(ResourceConverter.LocalResourceConvert("ID_NOT_SUPPORTED_USEREQUATION"));
            // Restores the normal cursor before the modal warning opens.
            Mouse.OverrideCursor = Cursors.Arrow;
            WarningWindowView ww = new WarningWindowView(sb.ToString(), "ID_WARNING");
            ww.Owner = Application.Current.MainWindow;
            ww.ShowDialog();
        }

        /// <summary>
        /// ファイルから設定をインポート
        /// </summary>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                // Starts empty, so a cancelled dialog reaches the checks below with no keys and
                // shows no warnings. A successful import replaces it through the out parameter.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dialog.Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEINPORT_DIALOGTITLE");
                // Uses the same model-specific filter as export, so only files for the current
                // model are offered.
                dialog.Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + extention;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (myViewModel is InstSettingsViewModel_M6)
                    {
                        InstSettingsViewModel_M6 vmTemp = myViewModel as InstSettingsViewModel_M6;
                        // Loads the tolerance data before importing. The result is ignored, so a
                        // failed load does not stop the import.
                        ReadDefaultToleranceData(vmTemp, false);
                        // The file is imported first and its data is passed to the M6 rebuild with
                        // isImport true, so all tabs are recreated from the file.
                        SetTabItemsM6(vmTemp, myViewModel.SettingDataImport(dialog.FileName, out dic), true);
                    }
                    else
                    {
                        InstSettingsViewModel vm = myViewModel as InstSettingsViewModel;
                        // Rebuilds the tabs from the imported data. SetTabItems chooses the layout
                        // from the instrument name again, not from the file.
                        SetTabItems(vm, myViewModel.SettingDataImport(dialog.FileName, out dic));
                    }
                }

                // "NoUVCCoef" and "NotSupportedUserEquation" are flag keys with their own
                // warnings. Each is removed after its dialog so it does not also appear in the
                // generic unsupported-function list.
                if (dic.ContainsKey("NoUVCCoef"))
                {
                    ShowUVCcoeNotExitDialog();
                    dic.Remove("NoUVCCoef");
                }
                if (dic.ContainsKey("NotSupportedUserEquation"))
                {
                    ShowUserEquationNotSupportDialog();
                    dic.Remove("NotSupportedUserEquation");
                }
                ShowNotSupportedDialog(dic);
            }
            catch (Exception ex)
            {
                // Import errors are shown but not logged, unlike Apply_Click.
                ErrorWindowView wwView = new ErrorWindowView(ex.Message, "ID_ERROR");
                wwView.Owner = Application.Current.MainWindow;
                wwView.ShowDialog();
            }
        }

        /// <summary>
        /// タブが変更されたときの動作を登録
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // For M6, remembers every selected tab except Default Tolerance. For example, moving
            // from Display (2) to Default (3) leaves _bkTabSelectedIndex at 2 for a possible
            // revert.
            if (myViewModel is InstSettingsViewModel_M6)
            {
                // タブ選択時の制御用
                if(myTab.SelectedIndex != TOLERANCE_TAB_INDEX)
                {
                    _bkTabSelectedIndex = myTab.SelectedIndex;
                }
            }

            // The user-index checks below need members of InstSettingsViewModel. When the cast
            // gives null, nothing more is done.
            InstSettingsViewModel vm = myViewModel as InstSettingsViewModel;
            if (vm == null)
            {
                return;
            }
            if (menuTab.Items.Count <= 0)
            {
                return;
            }
            // Only a change away from a tab matters here. With nothing removed, such as on the
            // very first selection, there is nothing to check.
            if (e.RemovedItems.Count <= 0)
            {
                return;
            }
            var removed = e.RemovedItems[0] as TabItem;
            if (removed == null)
            {
                return;
            }
            var header = removed.Header as string;
            if (header == null)
            {
                return;
            }
            // The tab being left is recognised by its header text. This works because the header
            // was set from the same resource ID through LocalResourceConvert.
            if (header != ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_TABTITLE"))
            {
                return;
            }
            List<string> pErr = null;
            try
            {
                // Validates the user equations only as the user leaves the user-index tab, so
                // broken equations are caught before other tabs rely on them.
                vm.UserIndexVM.ValidateUserEquation(ref pErr, false);
            }
            catch (Exception ex)
            {
                // On failure the selection goes back to index 5, the user-index tab. The error
                // dialog appears only when validation reported messages; otherwise the jump back
                // is silent and nothing is logged.
                menuTab.SelectedIndex = USERINDEX_TAB_INDEX_NO;
                if ((pErr != null) && (pErr.Count > 0))
                {
                    TheLogger.Error(ex.ToString());
                    ErrorWindowView ed = new ErrorWindowView(ex.Message, "ID_ERROR");
                    ed.Owner = Application.Current.MainWindow;
                    ed.ShowDialog();
                }
            }
            //User Indexユーザー式が変更されていたら、他のタブに使用許可flagをセットする。
            if (vm.UserIndexVM.IsModified())
            {
                // Runs whether or not validation threw, and updates the other tabs whenever the
                // user-index equations were modified.
                vm.UpdateUserIndexOfOtherTabs();
            }
        }

        // M6アップデート対応
        /// <summary>
        /// Default Tolerance データ読み込み
        /// </summary>
        private bool ReadDefaultToleranceData(InstSettingsViewModel_M6 vm, bool canCancel)
        {
            // 機器から読み込み済みの場合
            if (vm.DefaultVM.ObsIllmiToleranceDataTable != null)
            {
                // Data already read from the instrument means there is nothing more to load. A
                // table that is null or empty falls through to the cache or the progress dialog.
                if (vm.DefaultVM.ObsIllmiToleranceDataTable.Count > 0)
                {
                    return true;
                }
            }

            // Export XMLからデータを持ってきったとき
            if (instSettingsToleranceData != null)
            {
                // Reuses the static cache from an earlier read and pushes it into this view model
                // without contacting the instrument again.
                vm.InstSettingsDataForToleranceData(instSettingsToleranceData);
                return true;
            }
            else
            {
                // canCancel decides whether the user may cancel the read: true from the tab click,
                // false from export and import.
                SimpleProgressView_M6 wndProgress = new SimpleProgressView_M6(vm, canCancel);
                wndProgress.Owner = Application.Current.MainWindow;
                wndProgress.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                wndProgress.ShowDialog();

                // Caches the result statically before returning, so later calls take the cache
                // path.
                instSettingsToleranceData = wndProgress.InstSettingsToleranceData;

                // DialogResult is a nullable bool and .Value is read directly. The dialog's result
                // is the success flag callers check.
                return wndProgress.DialogResult.Value;
            }
        }

        /// <summary>
        /// Default Toleranceタブでマウスボタンを離した時のイベント
        /// （最後にJudge値設定したものを最初に戻す処理が走るため、Tabを移動するポイントでチェック）
        /// </summary>
        private void PreviewMouseUpDefaultToleranceTab(object sender, MouseButtonEventArgs e)
        {
            // This handler is attached only to the M6 Default tab, so myViewModel is the M6 view
            // model here.
            InstSettingsViewModel_M6 vm = myViewModel as InstSettingsViewModel_M6;
            if (ReadDefaultToleranceData(vm, true) == false)
            {
                // Cancelled or failed load: selection returns to the last tab other than Default
                // Tolerance that TabControl_SelectionChanged recorded.
                myTab.SelectedIndex = _bkTabSelectedIndex;
                return;
            }
        }

        /// <summary>
        /// Hathorライセンスを確認する
        /// </summary>
        private Boolean HathorEffectiveLicense()
        {
            try
            {
                // Called once for each non-M6 tab build to decide whether the user-index tab is
                // added.
                return HathorLicenseService.GetInstance().CheckValidLicense();
            }
            catch (HathorlLicenseException)
            {
                // A licence exception counts as no valid licence, so the user-index tab is simply
                // left out. Other exception types are not caught here.
                return false;
            }
        }
    }
}
