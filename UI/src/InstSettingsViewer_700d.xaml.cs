/*
 * Hosts the 700d settings screen. On construction it has the view model load settings, builds
 * three tabs whose pages come from the view model, and picks the import/export file filter from
 * the instrument name. Apply writes the settings to the instrument and, when IsOutputFile is set,
 * offers a file export. Import reads a file, rebuilds the tabs from the returned data and lists
 * any unsupported items. Errors from either button end in an error dialog inside the handler, and
 * tab switches are forwarded to the view model as SelectedMeasurementConditionTabIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Control;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
    /// <summary>
    /// CM-700d版の InstSettingsViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class InstSettingsViewer_700d : UserControl
    {
        private InstSettingsViewModel_700d myViewModel;
        private TabControl myTab;
        /// <summary>
        /// File-dialog filter suffix; null until SetExtention runs during the first tab build.
        /// </summary>
        private string extention;

        public InstSettingsViewer_700d(InstSettingsViewModel_700d viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            this.DataContext = myViewModel;
            Initialize(viewModel);
        }

        void Initialize(InstSettingsViewModel_700d viewModel)
        {
            // Settings and view models are loaded before the tabs are built, because the tab pages
            // are taken from the view model.
            viewModel.LoadSettings();
            viewModel.LoadAllViewModel();
            SetTabItems700d(viewModel, viewModel.GetStConfigSettingsData);
        }

        void SetTabItems700d(InstSettingsViewModel_700d viewModel, CM700dInstSettingsData data)
        {
            // myTab is null only on the first build; on later builds, from Import, the old tabs
            // are removed first so the pages are not added twice.
            if (myTab != null)
            {
                ClearTabItems();
            }
            SetTabItemsFor700d(viewModel, data);
            SetExtention(viewModel.GetInstrumentInfo.InstName);
        }

        /// <summary>
        /// インポートファイルの拡張子を機種名からセットする。
        /// </summary>
        /// <param name="pInstName"></param>
        void SetExtention(string pInstName)
        {

            // Each supported name maps to a filter for its own extension; for example, CM-600d
            // gives "(*.cm600d)|*.cm600d". Any other name throws, after the tabs have already been
            // built.
            switch (pInstName)
            {
                case "CM-700d":
                    extention = "(*.cm700d)|*.cm700d";
                    break;
                case "CM-700d-U":
                    extention = "(*.cm700du)|*.cm700du";
                    break;
                case "CM-600d":
                    extention = "(*.cm600d)|*.cm600d";
                    break;
                default:
                    throw new NotSupportedException("Unsupported instrument."
                                        + "InstrumentName:" + pInstName);
            }
        }

        void SetTabItemsFor700d(InstSettingsViewModel_700d viewModel, CM700dInstSettingsData data)
        {
            // CM700dConfigSettingsData用settingsTabsを生成
            viewModel.Load700dView();
            myTab = menuTab;
            TabItem systemTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_SYSTEM_TABTITLE"),
                Height = 38,
                Width = 215,
            };
            // All three pages use the SettingsTab style; TryFindResource returns null when that
            // resource is absent, which leaves the default tab style.
            systemTab.Style = Application.Current.TryFindResource("SettingsTab") as System.Windows.Style;
            systemTab.Content = viewModel.GetSystemViewFor700d(data);
            myTab.Items.Add(systemTab);
            TabItem meascondTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_MEASCONDITION_TABTITLE"),
                Height = 38,
                Width = 265,
            };
            meascondTab.Style = Application.Current.TryFindResource("SettingsTab") as System.Windows.Style;
            meascondTab.Content = viewModel.GetMeasurementViewFor700d(data);
            myTab.Items.Add(meascondTab);
            TabItem defaultTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TABTITLE"),
                Height = 38,
                Width = 260,
            };
            defaultTab.Style = Application.Current.TryFindResource("SettingsTab") as System.Windows.Style;
            defaultTab.Content = viewModel.GetDefaultViewFor700d(data);
            myTab.Items.Add(defaultTab);
        }

        private void ClearTabItems()
        {
            myTab.Items.Clear();
        }

        /// <summary>
        /// Applyボタン押下時の処理
        /// 機器に書込みを行い、PCへのデータ出力を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Export only happens after a successful write, since a write failure throws past
                // it to the catch below.
                WriteToInstrument(myViewModel);
                if (myViewModel.IsOutputFile)
                {
                    ExportFile();
                }
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                var window = new ErrorWindowView(ex.Message, "ID_ERROR") { Owner = System.Windows.Application.Current.MainWindow };
                window.ShowDialog();
            }
        }

        /// <summary>
        /// デバイスに書込を行う
        /// </summary>
        /// <param name="vm">デバイスの設定情報が格納されたViewModel</param>
        void WriteToInstrument(InstSettingsViewModel_700d vm)
        {
            List<string> messages = null;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                vm.ApplySettings();
                var complete = new CompleteWindowView { Owner = System.Windows.Application.Current.MainWindow };
                // The cursor is reset before the completion dialog opens, so the wait cursor is
                // not shown over the modal window; the finally block resets it again on every
                // path.
                Mouse.OverrideCursor = Cursors.Arrow;
                complete.ShowDialog();
            }
            catch (Exception ex)
            {
                // The original exception is logged here and then replaced by one carrying only a
                // message key, which Apply_Click shows in its error dialog.
                TheLogger.Error(ex.ToString());
                Mouse.OverrideCursor = Cursors.Arrow;
                if (messages != null && messages.Count > 0)
                {
                    // 書込みに失敗した項目がある場合は、その旨をユーザーに伝えるメッセージを表示する。
                    throw new Exception(messages[0]);
                }
                else
                {
                    // 書込処理に失敗した場合、ここに到着する。
                    throw new Exception("ID_ERROR_SETTING_SET");
                }
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        void ExportFile()
        {

            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEEXPORT_DIALOGTITLE");
            // The localized label is followed directly by the filter from SetExtention, for
            // example label + "(*.cm700d)|*.cm700d", so the label text begins the description part
            // before the first bar.
            sfd.Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + extention;

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                myViewModel.SettingDataExport(sfd.FileName);
            }
        }

        void ShowNotSupportedDialog(Dictionary<string, string> dic)
        {
            // An empty dictionary shows nothing. Each entry becomes one line: a bullet, the
            // converted value, a colon, then the converted key.
            if (dic.Count != 0)
            {
                StringBuilder strStep1 = new StringBuilder(ResourceConverter.LocalResourceConvert("ID_WARNING_NOTSUPPORT_FUNCTION") + "\r\n");
                strStep1.Append(ResourceConverter.LocalResourceConvert("ID_WARNING_NOTSUPPORT_FUNCTION_ITEMS") + "\r\n");
                foreach (string code in dic.Keys)
                {
                    strStep1.Append(ResourceConverter.LocalResourceConvert("ID_BULLET_POINT_SYMBOL") + " " + ResourceConverter.LocalResourceConvert(dic[code]) + " : " + ResourceConverter.LocalResourceConvert(code) + "\r\n");
                }
                Mouse.OverrideCursor = Cursors.Arrow;
                var window = new WarningWindowView(strStep1.ToString(), "ID_WARNING") { Owner = System.Windows.Application.Current.MainWindow };
                window.ShowDialog();
            }
        }

        /// <summary>
        /// インポートボタン押下時の動作をする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog sfd = new System.Windows.Forms.OpenFileDialog();
                // Starts empty, so a cancelled dialog leaves nothing for ShowNotSupportedDialog to
                // show; on success the out argument replaces it.
                Dictionary<string, string> dicNotSupported = new Dictionary<string, string>();

                sfd.Title = ResourceConverter.LocalResourceConvert("ID_STCONFIG_FILEINPORT_DIALOGTITLE");
                sfd.Filter = ResourceConverter.LocalResourceConvert("ID_STCONFIG_CONFIGFILE") + extention;

                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Rebuilding with the imported data replaces all three pages, and SetExtention
                    // runs again for the same instrument.
                    SetTabItems700d(myViewModel, myViewModel.SettingDataImport(sfd.FileName, out dicNotSupported));
                }
                ShowNotSupportedDialog(dicNotSupported);
            }
            catch (Exception ex)
            {
                var window = new ErrorWindowView(ex.Message, "ID_ERROR") { Owner = System.Windows.Application.Current.MainWindow };
                window.ShowDialog();
            }
        }

        private void MenuTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the tab pages, such as combo
            // boxes; only events whose source is a TabControl update the view model.
            if (!(e.OriginalSource is TabControl))
                return;
            myViewModel.SelectedMeasurementConditionTabIndex = menuTab.SelectedIndex;
        }
    }
}
