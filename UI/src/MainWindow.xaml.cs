/*
 * Runs the application's main window: it restores the saved position and display language, sets
 * the communication button to its connect state and starts the licence service, logging any
 * failure without stopping the window from opening. A connect click asks the view model to open
 * communication, then looks up the connected instrument's name in a dictionary of page builders.
 * Each builder fills menuTab with settings, data output, calibration and, for some models and
 * firmware levels, remote and wireless tabs, and places the instrument info view in a separate
 * control. The tab fields are shared with the property-changed handlers, which rebuild the
 * settings page after an update, disable or re-enable tabs around remote mode, and reset the
 * window after a wireless connection test. ClosePage clears the tabs and restores the unconnected
 * look; disconnect, a failed connect and the wireless test all go through it. OnClosed disconnects
 * and then shuts the application down.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Gui.Licensing;
using DradeVio.Hathor.Libs.Infrastructure;


namespace UI
{
    // Interaction logic for MainWindow.xaml
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set once in the constructor and also used as the DataContext. It supplies every page and
        /// info view, the connection calls and the child view models whose events this window
        /// hooks.
        /// </summary>
        private readonly MainWindowViewModel myViewModel;
        /// <summary>
        /// Each builder sets this to menuTab, so it stays null until the first builder runs.
        /// ClosePage allows for that with a null-conditional access.
        /// </summary>
        private TabControl myTab;
        /// <summary>
        /// Each builder assigns these fields again on every connect. The CM700d and CM5 builders
        /// assign only the first three, and the remote and wireless tabs are also skipped on some
        /// firmware levels. ClosePage clears the tab control's items but does not reset these
        /// fields.
        /// </summary>
        private TabItem standaloneConfigrationTab, dataOutputTab, remoteControlTab, calibPlateDataWriteTab, wirelessSettingsTab;
        /// <summary>
        /// After a builder runs this points at instrumentInfoView, and its Content holds the
        /// current info view. The handlers replace that content whenever settings are reloaded.
        /// </summary>
        private UserControl myControl;

        /// <summary>
        /// The language dictionary that is currently merged into the application resources, or null
        /// before the first SetLanguage call.
        /// </summary>
        private ResourceDictionary stringDictionary;
        /// <summary>
        /// This is set by the remote control handler and read on disconnect to switch remote mode
        /// off first.
        /// </summary>
        private bool isRemoteMode;

        /// <summary>
        /// Maps instrument names to the builder for that model. It is filled in the constructor and
        /// read only by OpenNewPage.
        /// </summary>
        private IDictionary<string, Action> openNewPageDictionary;
        /// <summary>
        /// Index 0 holds the widths for four tabs (standalone, data output, calibration, remote)
        /// and index 1 holds them for five tabs, adding wireless. Each list's order matches the
        /// order in which the builders add their tabs.
        /// </summary>
        readonly List<List<int>> widthList = new List<List<int>> { new List<int> { 187, 140, 240, 177 }, new List<int> { 160, 120, 190, 137, 137 } };

        /// <summary>
        /// Raised only through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The order of these steps matters. InitializeComponent creates the named elements that
        /// Initialize writes to, and Initialize reads settings through myViewModel, so the view
        /// model has to be assigned before it. The builder dictionary is filled before any connect
        /// click can reach OpenNewPage.
        /// </summary>
        public MainWindow(MainWindowViewModel viewModel)
        {
            InitializeComponent();
            myViewModel = viewModel;
            this.DataContext = myViewModel;
            // Initialize reads the environment and language settings from myViewModel.AppSettings,
            // so it follows the assignment above.
            Initialize();
            CreateOpenNewPageDictionary();

            try
            {
                // An empty hostname from the licence service falls back to the default endpoint.
                string emshost = HathorLicenseService.GetEmsHostname();
                string lmshost = HathorLicenseService.GetLmsHostname();
                // The test compares against string.Empty by value. A null hostname does not match,
                // so it is passed on unchanged.
                if (emshost == string.Empty)
                {
                    emshost = "https://ems.example";
                }
                if (lmshost == string.Empty)
                {
                    lmshost = "https://lms.example";
                }

                // A null HaspRuntime is treated as failed initialisation. Failures and exceptions
                // are only logged, and the window still opens.
                if (HathorLicenseService.Initialize(emshost, lmshost).HaspRuntime != null)
                {
                    // Only a non-null HaspRuntime on the returned object counts as success. Either
                    // outcome is logged, and nothing here reports it to the user.
                    TheLogger.Info("LicenseServiceInitialize");
                }
                else
                {
                    TheLogger.Error("FailureLicenseServiceInitialize");
                }
            }
            catch (Exception ex)
            {
                // This catches a failure from either hostname lookup or from Initialize. The full
                // exception text, stack included, is logged and the constructor carries on.
                TheLogger.Error(ex.ToString());
            }


        }

        /// <summary>
        /// Runs once from the constructor. It applies the saved window position and language, then
        /// puts the communication button into its connect state.
        /// </summary>
        private void Initialize()
        {
            SetWindowPosition(myViewModel.AppSettings.GetEnvironmentSetting());

            // The culture code comes from the stored settings. SetLanguage merges the matching
            // resource file into the application resources.
            SetLanguage(myViewModel.AppSettings.GetLanguageSetting());

            // BtnCommunication_Click later compares this label with the same resource string to
            // decide between connecting and disconnecting. The label therefore carries the
            // connection state.
            btnCommunication_Text.Text = ResourceConverter.LocalResourceConvert("ID_MENU_COMMUNICATION");
            // FindResource throws when the key cannot be found, so a "connect" resource has to
            // exist in scope.
            btnCommunication_Icon.Content = FindResource("connect");

            // Remote mode is off at start. Only RemoteControlViewModel_PropertyChanged sets the
            // flag to true.
            this.isRemoteMode = false;
        }
        /// <summary>
        /// The collection initializer calls Add for each entry. If two InstrumentHandlerFactory
        /// constants had the same value, construction would throw at this point. A lookup is
        /// case-sensitive and matches the string exactly.
        /// </summary>
        private void CreateOpenNewPageDictionary()
        {
            // Several models share one builder: CM700du and CM600d use the CM700d layout, and CR5
            // uses the CM5 layout.
            openNewPageDictionary = new Dictionary<string, Action>
            {
                {Control.InstrumentHandlerFactory.CM25cG, OpenNewPageFor25cG},
                {Control.InstrumentHandlerFactory.CM26dG, OpenNewPageFor26dG},
                {Control.InstrumentHandlerFactory.CM26d , OpenNewPageFor26d},
                {Control.InstrumentHandlerFactory.CM25d , OpenNewPageFor25d},
                {Control.InstrumentHandlerFactory.CM23d , OpenNewPageFor23d},
                {Control.InstrumentHandlerFactory.CMM6  , OpenNewPageForM6},
                {Control.InstrumentHandlerFactory.CM700d, OpenNewPageForCM700d},
                {Control.InstrumentHandlerFactory.CM700du, OpenNewPageForCM700d},
                {Control.InstrumentHandlerFactory.CM600d, OpenNewPageForCM700d},
                {Control.InstrumentHandlerFactory.CM5, OpenNewPageForCM5},
                {Control.InstrumentHandlerFactory.CR5, OpenNewPageForCM5},
                {Control.InstrumentHandlerFactory.CM17d,    OpenNewPageFor17d},
                {Control.InstrumentHandlerFactory.CM16d,    OpenNewPageFor16d},
            };
        }

        /// <summary>
        /// Only Left and Top are restored; the window size is not. If the saved corner lies outside
        /// the primary screen, the window is centred instead.
        /// </summary>
        private void SetWindowPosition(AppSettings.AppEnvironmentData data)
        {
            // For example, a saved corner of (100, 50) on a 1920 x 1080 primary screen passes the
            // test and is used as it is.
            if (IsWindowInPrimaryDisplay(data.WindowPosition_Left, data.WindowPosition_Top))
            {
                this.Left = data.WindowPosition_Left;
                this.Top = data.WindowPosition_Top;
            }
            else
            {
                // A window of 1024 x 680 is centred on the primary screen. For a 1920 x 1080
                // screen, Left = (1920 - 1024) / 2 = 448 and Top = (1080 - 680) / 2 = 200.
                this.Left = (SystemParameters.PrimaryScreenWidth - 1024) / 2;
                this.Top = (SystemParameters.PrimaryScreenHeight - 680) / 2;
            }
        }

        /// <summary>
        /// Only the stored top-left corner is tested, with both edges inclusive. A position on a
        /// secondary monitor, such as left = -500 or left beyond the primary width, fails and falls
        /// back to centring.
        /// </summary>
        private bool IsWindowInPrimaryDisplay(double left, double top)
        {
            // For a 1080-pixel-high primary screen, a top of 1080 still passes because the edge is
            // inclusive, while 1081 fails.
            if (top < 0 || SystemParameters.PrimaryScreenHeight < top)
            {
                return false;
            }

            if (left < 0 || SystemParameters.PrimaryScreenWidth < left)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the current Left and Top into a fresh AppEnvironmentData, so any other fields of
        /// that object keep their default values. It is the counterpart of SetWindowPosition.
        /// </summary>
        public void SaveWindowPosition()
        {
            AppSettings.AppEnvironmentData data = new AppSettings.AppEnvironmentData();
            data.WindowPosition_Left = this.Left;
            data.WindowPosition_Top = this.Top;
            myViewModel.AppSettings.SetEnvironmentSetting(data);
        }


        /// <summary>
        /// Builds the resource path from the application base directory and the culture code, then
        /// swaps the merged string dictionary. A later call with another code replaces the previous
        /// language rather than adding to it.
        /// </summary>
        private void SetLanguage(string cultureCode)
        {
            // The previous language dictionary is removed first so only one language's strings
            // stay merged.
            if (stringDictionary != null) Application.Current.Resources.MergedDictionaries.Remove(stringDictionary);

            stringDictionary = new ResourceDictionary();

            Assembly assembly = Assembly.GetEntryAssembly();
            // For culture code "en-US" this gives the base directory followed by
            // "Resource/en-US.Resource.xaml".
            string resourcePath = AppDomain.CurrentDomain.BaseDirectory + "Resource" + "/" + cultureCode + ".Resource" + ".xaml";
            stringDictionary.Source = new Uri(resourcePath, UriKind.Absolute);

            // Once this dictionary is merged, resource lookups through the application resources
            // find the new language's strings.
            Application.Current.Resources.MergedDictionaries.Add(stringDictionary);
        }

        private void BtnCommunication_Click(object sender, RoutedEventArgs e)
        {
            // The button's role is read from its label. Any text other than the current localized
            // "communication" string counts as connected and triggers a disconnect.
            if (btnCommunication_Text.Text != ResourceConverter.LocalResourceConvert("ID_MENU_COMMUNICATION"))
            {
                this.BtnDisconnect_Click();
                return;
            }
            // When the label matches the connect text, a connect is attempted. For example, right
            // after start-up Initialize has set exactly that text.
            this.BtnConnect_Click();
        }

        /// <summary>
        /// On success, OpenNewPage builds the tabs for the connected model and the button switches
        /// to its disconnect state. Any exception from the view model or from OpenNewPage leads to
        /// an error dialog and a disconnect.
        /// </summary>
        private void BtnConnect_Click()
        {
            try
            {
                // Tabs are built and the label switches to disconnect only when the communication
                // view reports success. Otherwise the window stays on the initial screen.
                bool isOpen = myViewModel.OpenCommunicationView();
                if (isOpen)
                {
                    OpenNewPage();
                    btnCommunication_Text.Text = ResourceConverter.LocalResourceConvert("ID_MENU_DISCONNECT");
                    btnCommunication_Icon.Content = FindResource("disconnect");
                }
            }
            catch (Exception exc)
            {
                // Any override cursor is replaced by the arrow before the error dialog shows.
                Mouse.OverrideCursor = Cursors.Arrow;
                // This generic resource ID is used for every failure other than an unsupported
                // firmware version.
                string ErrorID = "ID_ERROR_SETTING_GET";

                // This exception's Message is used as a resource ID for the error window. Every
                // other failure shows the generic setting-read error.
                if(exc is Control.FirmVersionNotSupportedException)
                {
                    // OpenNewPage rethrows this exception type unchanged and wraps every other
                    // failure into SDKException. Only this type therefore reaches here with its
                    // own resource ID as the message.
                    ErrorID = exc.Message;
                }

                // Both arguments are resource IDs; "ID_ERROR" is passed as the second one.
                UI.ErrorWindowView errorWindow = new UI.ErrorWindowView(ErrorID, "ID_ERROR");
                // Partly built tabs are removed before the dialog opens, and the instrument is
                // disconnected only after the user closes it.
                ClosePage();
                // The dialog is owned by the application's main window and shown modally, so the
                // next line waits until it closes.
                errorWindow.Owner = Application.Current.MainWindow;
                errorWindow.ShowDialog();
                // The button label is not changed here, so it keeps the connect text it had before
                // the attempt.
                myViewModel.Disconnect();
            }
        }

        /// <summary>
        /// If RemoteModeOff, Disconnect or ClosePage throws, the exception is swallowed and the
        /// label update is skipped. The button then keeps its disconnect text, and the next click
        /// tries to disconnect again.
        /// </summary>
        private void BtnDisconnect_Click()
        {
            try
            {
                // A wait cursor shows while the disconnect runs; the finally block undoes it.
                Mouse.OverrideCursor = Cursors.Wait;
                // Remote mode is switched off before Disconnect, while the link is still open.
                if (isRemoteMode)
                {
                    myViewModel.RemoteControlViewModel.RemoteModeOff();
                }
                // Disconnect runs before ClosePage, so the instrument is released before its pages
                // are removed.
                myViewModel.Disconnect();
                ClosePage();

                // Puts the button back into the connect state that BtnCommunication_Click checks
                // for.
                btnCommunication_Text.Text = ResourceConverter.LocalResourceConvert("ID_MENU_COMMUNICATION");
                btnCommunication_Icon.Content = FindResource("connect");
            }
            catch
            {
                return;
            }
            finally
            {
                // The cursor set to Wait above is restored on every path.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Opening the language window is left entirely to the view model.
        /// </summary>
        private void BtnDisplayLanguage_Click(object sender, RoutedEventArgs e)
        {
            myViewModel.OpenDisplayLanguageWindow();
        }

        /// <summary>
        /// Asks the view model for the connected instrument's name and calls the builder registered
        /// for it, then switches the window from the initial screen to the connected layout.
        /// BtnConnect_Click relies on the exception types it rethrows.
        /// </summary>
        private void OpenNewPage()
        {
            try
            {
                // The name must match one of the keys set up in CreateOpenNewPageDictionary.
                var instName = myViewModel.GetConnectedInstName();
                // Keys are the instrument names from InstrumentHandlerFactory. A name with no
                // entry only reaches the assert, and no tabs are built for it.
                if (openNewPageDictionary.ContainsKey(instName))
                    openNewPageDictionary[instName]();
                else
                    HathorAssert.Assert2(false, $"Unexpected InstName [{instName}]");
                // The initial screen is hidden even when no builder matched and the assert
                // returned.
                InitialScreen.Visibility = System.Windows.Visibility.Hidden;
                InitialMessage.Visibility = System.Windows.Visibility.Hidden;
            
                // The menu border is hidden and the language button shown; ClosePage reverses
                // both.
                menuBorder.Visibility = System.Windows.Visibility.Hidden;
                displayLanguageBtnBorder.Visibility = System.Windows.Visibility.Visible;
                InstMain.Background = System.Windows.Media.Brushes.White;
            }
            catch (Control.FirmVersionNotSupportedException)
            {
                // The exception is rethrown unchanged so BtnConnect_Click can read its Message as
                // a resource ID.
                throw;
            }
            catch
            {
                // Any other failure, including an index error from a width list inside a builder,
                // is replaced by SDKException. The original exception is discarded.
                throw new Control.SDKException();
            }
        }

        /// <summary>
        /// Builds the 25cG tabs in a fixed order: settings, data output, calibration, remote, and
        /// wireless when the firmware is recent enough. The widths come from widthList in that same
        /// order. Each tab's view model event is hooked so the handlers below can rebuild pages or
        /// lock tabs.
        /// </summary>
        private void OpenNewPageFor25cG()
        {
            // The empty list is only a placeholder; both branches below replace it.
            List<int> widthByDevice = new List<int>();
            if (IsDisplayByVersion("1.30.0000"))
            {
                // For example, firmware 1.30.0000 or later takes the five widths 160, 120, 190,
                // 137 and 137. Anything older takes 187, 140, 240 and 177 and gets no wireless
                // tab.
                widthByDevice = widthList[1];
            }
            else
            {
                widthByDevice = widthList[0];
            }
            // Pointing myTab at menuTab lets ClosePage clear these tabs later.
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = widthByDevice[0]
            };
            // The content is set before the tab is added. The same content is later read by
            // ReloadInstSettingsPage and the update handler, which expect an InstSettingsViewer.
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            // TryFindResource returns null for a missing key, and the as cast also yields null for
            // a non-Style resource, so a missing style leaves the tab unstyled rather than
            // throwing.
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            // Hooks the settings view model so that an IsUpDateSetting change reloads the
            // instrument data and rebuilds this page.
            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = widthByDevice[1]
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            // The instrument info view goes into its own control beside the tabs, not into a tab.
            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = widthByDevice[2]
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            // The model-specific calibration page is the only part of this builder that differs
            // from the 26dG, 26d and 25d builders.
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_25cG();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = widthByDevice[3]
            };
            remoteControlTab.Style =  Application.Current.TryFindResource("RemoteTab") as Style;
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage();
            myTab.Items.Add(remoteControlTab);
            // Hooking this event lets IsRemoteMode changes lock or unlock the other tabs through
            // FrozenRemoteControlTab and CanSelectAllTab.
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            // This repeats the test that picked widthList[1]. widthList[0] has only four entries,
            // so widthByDevice[4] is valid only when both checks agree.
            if (IsDisplayByVersion("1.30.0000"))
            {
                wirelessSettingsTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[4]
                };
                wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
                wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
                myTab.Items.Add(wirelessSettingsTab);
                // Hooking this event lets an IsConnectTest change reset the window to its
                // unconnected state.
                myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Builds the same tabs and widths as the 25cG builder at the same 1.30.0000 threshold, but
        /// uses the 26dG calibration page.
        /// </summary>
        private void OpenNewPageFor26dG()
        {
            List<int> widthByDevice = new List<int>();

            if (IsDisplayByVersion("1.30.0000"))
            {
                widthByDevice = widthList[1];
            }
            else
            {
                widthByDevice = widthList[0];
            }
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = widthByDevice[0]
            };
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = widthByDevice[1]
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = widthByDevice[2]
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_26dG();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = widthByDevice[3]
            };
            remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage();
            myTab.Items.Add(remoteControlTab);
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            if (IsDisplayByVersion("1.30.0000"))
            {
                wirelessSettingsTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[4]
                };
                wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
                wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
                myTab.Items.Add(wirelessSettingsTab);
                myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
            }
        } 

        /// <summary>
        /// Builds the same tabs and widths as the 25cG builder at the same 1.30.0000 threshold, but
        /// uses the 26d calibration page.
        /// </summary>
        private void OpenNewPageFor26d()
        {
            List<int> widthByDevice = new List<int>();
            if (IsDisplayByVersion("1.30.0000"))
            {
                widthByDevice = widthList[1];
            }
            else
            {
                widthByDevice = widthList[0];
            }
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = widthByDevice[0]
            };
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = widthByDevice[1]
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = widthByDevice[2]
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_26d();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = widthByDevice[3]
            };
            remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage();
            myTab.Items.Add(remoteControlTab);
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            if (IsDisplayByVersion("1.30.0000"))
            {
                wirelessSettingsTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[4]
                };
                wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
                wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
                myTab.Items.Add(wirelessSettingsTab);
                myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Builds the same tabs and widths as the 25cG builder at the same 1.30.0000 threshold, but
        /// uses the 25d calibration page.
        /// </summary>
        private void OpenNewPageFor25d()
        {
            List<int> widthByDevice = new List<int>();
            if (IsDisplayByVersion("1.30.0000"))
            {
                widthByDevice = widthList[1];
            }
            else
            {
                widthByDevice = widthList[0];
            }
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = widthByDevice[0]
            };
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = widthByDevice[1]
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = widthByDevice[2]
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_25d();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = widthByDevice[3]
            };
            remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage();
            myTab.Items.Add(remoteControlTab);
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            if (IsDisplayByVersion("1.30.0000"))
            {
                wirelessSettingsTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[4]
                };
                wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
                wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
                myTab.Items.Add(wirelessSettingsTab);
                myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Builds the same tab set as the 25cG builder but with the 23d calibration page and a
        /// lower firmware threshold.
        /// </summary>
        private void OpenNewPageFor23d()
        {
            List<int> widthByDevice = new List<int>();
            // For this model, the wireless tab and the five-width layout start at firmware 1.20
            // rather than 1.30.
            if (IsDisplayByVersion("1.20.0000"))
            {
                widthByDevice = widthList[1];
            }
            else
            {
                widthByDevice = widthList[0];
            }
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = widthByDevice[0]
            };
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = widthByDevice[1]
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = widthByDevice[2]
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            // Only this calibration page factory and the 1.20.0000 threshold set this builder
            // apart.
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_23d();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = widthByDevice[3]
            };
            remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage();
            myTab.Items.Add(remoteControlTab);
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            // This must stay equal to the test at the top of the method, since widthByDevice[4]
            // exists only in the five-width list.
            if (IsDisplayByVersion("1.20.0000"))
            {
                wirelessSettingsTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[4]
                };
                wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
                wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
                myTab.Items.Add(wirelessSettingsTab);
                myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Builds three, four or five tabs for M6 instruments depending on firmware version and on
        /// whether the unit is an M-6T. It uses M6-specific settings, data output, calibration and
        /// remote pages.
        /// </summary>
        private void OpenNewPageForM6()
        {
            List<int> widthByDevice = new List<int>();
            // The copy is shallow: the inner lists are shared with widthList, and only the outer
            // list is new.
            var tempWidthList = new List<List<int>>(widthList);
            // The copy leaves widthList untouched, so the other builders still see two entries.
            // After the insert, index 0 holds three widths (no remote or wireless tab), index 1
            // holds the four-width list and index 2 holds the five-width list.
            tempWidthList.Insert(0, new List<int> { 246, 199, 299 });
            // && binds tighter than ||, so this reads "any M6 at 1.20 or later, or an M-6T at 1.10
            // or later". Each M-6T tier is reached one firmware step earlier than for other M6
            // units.
            if (IsDisplayByVersion("1.20.0000") ||
                IsM6T() && IsDisplayByVersion("1.10.0000")) //M-6T is version 1.20 or over
            {
                // For example, a non-M-6T at 1.25 or an M-6T at 1.10 land here and get five tabs,
                // with widths 160, 120, 190, 137 and 137.
                widthByDevice = tempWidthList[2];
            }
            else if (IsDisplayByVersion("1.10.0000") ||
                     IsM6T() && IsDisplayByVersion("1.00.0000")) //M-6T is version 1.10 or over
            {
                // For example, a non-M-6T at 1.15 or an M-6T at 1.05 get four tabs (187, 140, 240,
                // 177): remote, but no wireless.
                widthByDevice = tempWidthList[1];
            }
            else
            {
                // For example, a non-M-6T at 1.05 gets only the three tabs, with widths 246, 199
                // and 299.
                widthByDevice = tempWidthList[0];
            }
            myTab = menuTab;
            // Unlike the other version-based builders, the info view is created before any tab.
            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = widthByDevice[0]
            };
            // The settings page is built by the M6 factory. ReloadInstSettingsPage later tells it
            // apart by its InstSettingsViewModel_M6 data context.
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage_M6();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            // The hook goes onto myViewModel.InstSettingsViewModel, the same property the other
            // builders use.
            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = widthByDevice[1]
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage_M6();
            myTab.Items.Add(dataOutputTab);

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = widthByDevice[2]
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_M6();
            myTab.Items.Add(calibPlateDataWriteTab);

            // This condition must match the tier test above that chose index 1 or 2. Otherwise
            // widthByDevice[3] would index the three-width list and throw.
            if (IsDisplayByVersion("1.10.0000") || IsM6T() && IsDisplayByVersion("1.00.0000")) //M-6T is version 1.10 or 1.20 or over
            {
                remoteControlTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[3]
                };
                remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
                // An M6-specific remote page is used; its view model is still hooked through
                // myViewModel.RemoteControlViewModel.
                remoteControlTab.Content = myViewModel.CreateRemoteControlPage_M6();
                myTab.Items.Add(remoteControlTab);
                myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;
            }

            // This must match the first tier test at the top of the method, which selected the
            // five-width list. Otherwise widthByDevice[4] would be out of range.
            if (IsDisplayByVersion("1.20.0000") || IsM6T() && IsDisplayByVersion("1.10.0000")) //M-6T is version 1.20 or over
            {
                wirelessSettingsTab = new TabItem()
                {
                    Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                    Height = 40,
                    Width = widthByDevice[4]
                };
                wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
                wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
                myTab.Items.Add(wirelessSettingsTab);
                myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Returns true only when the connected instrument's VariationCode is exactly 200.
        /// </summary>
        private bool IsM6T()
        {
            if (myViewModel.GetInstrumentInfo.VariationCode == 200)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Three tabs only, with widths 246, 199 and 299, the same as the M6 three-tab list.
        /// remoteControlTab and wirelessSettingsTab are not assigned here.
        /// </summary>
        private void OpenNewPageForCM700d()
        {
            // The CM700d, CM700du and CM600d instruments all use this builder, so they share these
            // pages.
            myTab = menuTab;
            myControl = instrumentInfoView;
            // These models use the legacy info view, and the reload handler rebuilds it through
            // the legacy load call.
            myControl.Content = myViewModel.CreateLegacyInstInfoView_CM700d();
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = 246
            };
            // The hook below reaches the view model through this page's DataContext. The page must
            // be an InstSettingsViewer_700d bound to an InstSettingsViewModel_700d; otherwise the
            // as casts give null and the access throws, which OpenNewPage turns into SDKException.
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage_700d();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            ((standaloneConfigrationTab.Content as InstSettingsViewer_700d).DataContext as InstSettingsViewModel_700d).PropertyChanged += StandaloneConfigrationViewModel700d_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = 199
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            // With no remote tab, RemoteControlViewModel_PropertyChanged is never hooked for these
            // models, so the tabs are never frozen.
            dataOutputTab.Content = myViewModel.CreateDataOutputPage_700d();
            myTab.Items.Add(dataOutputTab);

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = 299
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_700d();
            myTab.Items.Add(calibPlateDataWriteTab);
        }

        /// <summary>
        /// Three tabs only, like the CM700d layout, but with widths 246, 200 and 298.
        /// </summary>
        private void OpenNewPageForCM5()
        {
            // Both CM5 and CR5 use this builder.
            myTab = menuTab;
            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateLegacyInstInfoView_CM5();
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = 246
            };
            // The hook below follows the same pattern as the 700d builder: the page must be an
            // InstSettingsViewer_CM5 whose DataContext is an InstSettingsViewModel_CM5.
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage_CM5();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            ((standaloneConfigrationTab.Content as InstSettingsViewer_CM5).DataContext as InstSettingsViewModel_CM5).PropertyChanged += StandaloneConfigrationViewModelCM5_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = 200
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage_CM5();
            myTab.Items.Add(dataOutputTab);

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = 298
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_CM5();
            myTab.Items.Add(calibPlateDataWriteTab);
        }

        /// <summary>
        /// All five tabs are always built, with widths 160, 120, 190, 137 and 137, the same values
        /// as widthList[1].
        /// </summary>
        private void OpenNewPageFor17d()
        {
            // No firmware check is made, so every connected 17d gets the remote and wireless tabs.
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = 160
            };
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = 120
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = 190
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_17d();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = 137
            };
            remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
            // The 17d remote page is created, but the hook still goes onto
            // myViewModel.RemoteControlViewModel.
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage_17d();
            myTab.Items.Add(remoteControlTab);
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            wirelessSettingsTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                Height = 40,
                Width = 137
            };
            wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
            wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
            myTab.Items.Add(wirelessSettingsTab);
            myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;
        }

        /// <summary>
        /// Like 17d: all five tabs with the widthList[1] widths, using the 16d calibration and
        /// remote pages.
        /// </summary>
        private void OpenNewPageFor16d()
        {
            // No firmware check is made, so every connected 16d gets all five tabs.
            myTab = menuTab;
            standaloneConfigrationTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"),
                Height = 40,
                Width = 160
            };
            standaloneConfigrationTab.Content = myViewModel.CreateInstSettingsPage();
            standaloneConfigrationTab.Style = Application.Current.TryFindResource("InstsetTab") as Style;
            myTab.Items.Add(standaloneConfigrationTab);

            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;

            dataOutputTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_DATAOUTPUT_TABTITLE"),
                Height = 40,
                Width = 120
            };
            dataOutputTab.Style = Application.Current.TryFindResource("DataoutputTab") as Style;
            dataOutputTab.Content = myViewModel.CreateDataOutputPage();
            myTab.Items.Add(dataOutputTab);

            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();

            calibPlateDataWriteTab = new TabItem
            {
                Header = ResourceConverter.LocalResourceConvert("ID_CALIBPLATEDATA_TABTILE"),
                Height = 40,
                Width = 190
            };
            calibPlateDataWriteTab.Style = Application.Current.TryFindResource("CalibTab") as Style;
            calibPlateDataWriteTab.Content = myViewModel.CreateCalibPlateDataWritePage_16d();
            myTab.Items.Add(calibPlateDataWriteTab);

            remoteControlTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_REMOTECONTROL_TABTITLE"),
                Height = 40,
                Width = 137
            };
            remoteControlTab.Style = Application.Current.TryFindResource("RemoteTab") as Style;
            // The 16d remote page is created, but the hook still goes onto
            // myViewModel.RemoteControlViewModel.
            remoteControlTab.Content = myViewModel.CreateRemoteControlPage_16d();
            myTab.Items.Add(remoteControlTab);
            myViewModel.RemoteControlViewModel.PropertyChanged += RemoteControlViewModel_PropertyChanged;

            wirelessSettingsTab = new TabItem()
            {
                Header = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TABTITLE"),
                Height = 40,
                Width = 137
            };
            wirelessSettingsTab.Style = Application.Current.TryFindResource("WirelessTab") as Style;
            wirelessSettingsTab.Content = myViewModel.CreateWirelessSettingsPage();
            myTab.Items.Add(wirelessSettingsTab);
            myViewModel.WirelessSettingsViewModel.PropertyChanged += WirelessSettingsViewModel_PropertyChanged;

        }

        /// <summary>
        /// Both the connected version and the threshold are parsed again on each call, and the
        /// builders call this more than once.
        /// </summary>
        private bool IsDisplayByVersion(string version)
        {
            // The connected firmware is compared as a parsed FirmwareVersion, and the result is
            // true when it is equal to or newer than the given version. For example, connected
            // 1.30.0000 against "1.30.0000" gives true.
            if (Control.FirmwareVersion.Parse(myViewModel.GetInstrumentInfo.Version).CompareTo(Control.FirmwareVersion.Parse(version)) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }       
        }

        /// <summary>
        /// Entering remote mode offers to save unsaved standalone settings first, then disables
        /// every tab except the remote one. Leaving remote mode re-enables the tabs. While still
        /// connected, it also reloads settings from the instrument and rebuilds the standalone page
        /// and the info view.
        /// </summary>
        private void RemoteControlViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Any other property name is ignored.
                case "IsRemoteMode":
                    if (myViewModel.RemoteControlViewModel.IsRemoteMode)
                    {
                        // Set before the save prompt, so BtnDisconnect_Click already sees remote
                        // mode as active while the prompt is open.
                        isRemoteMode = true;
                        
                        // The save prompt appears only when the settings view model reports
                        // unsaved changes; otherwise the tabs are frozen straight away.
                        if(myViewModel.InstSettingsViewModel.IsModified())
                        {
                            // If this throws ApplySettingsException, FrozenRemoteControlTab is
                            // skipped and isRemoteMode has already been set to true.
                            SaveStandaloneConfigSettings();
                        }

                        // Disables every tab except the remote one.
                        FrozenRemoteControlTab();
                    }
                    else
                    {
                        // Cleared first, so a later disconnect no longer calls RemoteModeOff.
                        isRemoteMode = false;

                        // The tabs are re-enabled even when the instrument is no longer connected.
                        CanSelectAllTab();

                        // When not connected, only the tabs are re-enabled and no reload is
                        // attempted.
                        if (myViewModel.IsConnected)
                        { 
                            // Settings and info are read from the instrument before any page is
                            // rebuilt, so the new pages are created after the load.
                            myViewModel.LoadInstInfoandSettings(

                                    );
                            // ReloadInstSettingsPage reads the old content, so it runs before this
                            // assignment replaces it.
                            standaloneConfigrationTab.Content = ReloadInstSettingsPage();
                            // Subscribes to InstSettingsViewModel as it is after the rebuild, so
                            // later IsUpDateSetting changes reach the update handler.
                            myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;
                            // The info view is rebuilt as well, after the reload above.
                            myControl.Content = myViewModel.CreateInstInfoView();
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Handles only IsUpDateSetting. It keeps any M6 tolerance data, reloads instrument info
        /// and settings, rebuilds the info view and the settings page, restores the tolerance data
        /// and hooks the rebuilt view model again.
        /// </summary>
        private void StandaloneConfigrationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            switch (e.PropertyName)
            {
                case "IsUpDateSetting":
                    // For an M6 page holding tolerance rows, its settings data is captured here,
                    // before LoadInstInfoandSettings reloads from the instrument. For other pages
                    // _vm is null and nothing is carried over.
                    Control.InstSettingsData _backup = null;
                    // The page must be an InstSettingsViewer; otherwise the as cast gives null and
                    // reading DataContext throws. _vm is non-null only for the M6 settings page.
                    var _vm = (standaloneConfigrationTab.Content as InstSettingsViewer).DataContext as InstSettingsViewModel_M6;
                    // For example, an M6 page with two tolerance rows has its data captured, while
                    // an M6 page with none does not, and nothing is restored after the rebuild.
                    if (_vm != null && _vm.DefaultVM.ObsIllmiToleranceDataTable.Count > 0)
                    {
                        _backup = _vm.GetStConfigSettingsData;
                    }

                    // Reloading from the instrument would otherwise replace the tolerance rows
                    // that were captured above.
                    myViewModel.LoadInstInfoandSettings();
                    // An info view is built here and built again at the end of this case; the
                    // later one replaces this one.
                    myControl.Content = myViewModel.CreateInstInfoView();


                    // ReloadInstSettingsPage reads the old page's view model type to choose the
                    // factory, so it runs while the old content is still in place.
                    standaloneConfigrationTab.Content = ReloadInstSettingsPage();


                    // The captured tolerance data is pushed into the rebuilt M6 page so the reload
                    // does not discard it.
                    if (_backup != null)
                    {
                        ((standaloneConfigrationTab.Content as InstSettingsViewer).DataContext as InstSettingsViewModel_M6).InstSettingsDataForToleranceDataBackUp(_backup);
                    }

                    // The rebuilt page has to be hooked again, or the next IsUpDateSetting change
                    // would not be handled here.
                    myViewModel.InstSettingsViewModel.PropertyChanged += StandaloneConfigrationViewModel_PropertyChanged;
                    // This second info view replaces the one built right after the reload.
                    myControl.Content = myViewModel.CreateInstInfoView();
                    break;
            }
        }

        /// <summary>
        /// This is the 700d counterpart of the standalone reload. It uses the legacy info view and
        /// the 700d settings page.
        /// </summary>
        private void StandaloneConfigrationViewModel700d_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Handles only IsUpDateSetting; other property names are ignored.
            switch (e.PropertyName)
            {
                case "IsUpDateSetting":
                    // The legacy load is used here, not LoadInstInfoandSettings, to match the
                    // legacy info view.
                    myViewModel.LoadLegacyInstInfoandSettings();
                    myControl.Content = myViewModel.CreateLegacyInstInfoView_CM700d();
                    standaloneConfigrationTab.Content = ReloadInstSettingsPage700d();
                    ((standaloneConfigrationTab.Content as InstSettingsViewer_700d).DataContext as InstSettingsViewModel_700d).PropertyChanged += StandaloneConfigrationViewModel700d_PropertyChanged;
                    // The legacy info view is built a second time, after the hook; this instance
                    // is the one that stays shown.
                    myControl.Content = myViewModel.CreateLegacyInstInfoView_CM700d();
                    break;
            }
        }

        /// <summary>
        /// This is the CM5 counterpart of the standalone reload. It uses the legacy info view and
        /// the CM5 settings page.
        /// </summary>
        private void StandaloneConfigrationViewModelCM5_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Handles only IsUpDateSetting; other property names are ignored.
            switch (e.PropertyName)
            {
                case "IsUpDateSetting":
                    // As with the 700d handler, the legacy load precedes the rebuilt legacy info
                    // view and settings page.
                    myViewModel.LoadLegacyInstInfoandSettings();
                    myControl.Content = myViewModel.CreateLegacyInstInfoView_CM5();
                    standaloneConfigrationTab.Content = ReloadInstSettingsPageCM5();
                    ((standaloneConfigrationTab.Content as InstSettingsViewer_CM5).DataContext as InstSettingsViewModel_CM5).PropertyChanged += StandaloneConfigrationViewModelCM5_PropertyChanged;
                    // The legacy info view is built a second time, after the hook; this instance
                    // is the one that stays shown.
                    myControl.Content = myViewModel.CreateLegacyInstInfoView_CM5();
                    break;
            }
        }

        /// <summary>
        /// The apply runs only when the confirmation dialog returns true. Cancelling returns
        /// normally, so the caller still freezes the tabs. Any failure becomes an
        /// ApplySettingsException carrying a resource ID: the first ID the view model reported, or
        /// "ID_ERROR_SETTING_SET" when it reported none.
        /// </summary>
        private void SaveStandaloneConfigSettings()
        {
            // Null until the view model fills it through the ref argument. A failure before that
            // leaves it null and selects the generic ID.
            List<string> errorResource = null;

            try
            {
                // The confirmation dialog is modal and owned by this window, so the apply cannot
                // start until the user answers.
                ApplyStConfigSettingView applyStconfigSetting = new ApplyStConfigSettingView();
                applyStconfigSetting.Owner = this;
                applyStconfigSetting.ShowDialog();
                // DialogResult is a nullable bool, so a dialog closed without a result, which
                // leaves it null, counts the same as cancel.
                if (applyStconfigSetting.DialogResult == true)
                {
                    // A wait cursor covers the apply; the finally block clears it.
                    Mouse.OverrideCursor = Cursors.Wait;
                    // errorResource is passed by ref, so IDs written before an exception are still
                    // visible in the catch block.
                    myViewModel.ApplyStConfigSetting(ref errorResource);
                }
                // Returns after the apply or after a cancel, and the finally block still clears
                // the cursor.
                return;
            }
            catch (Exception ex)
            {
                // The full exception is logged before it is replaced by an ApplySettingsException,
                // whose message carries only a resource ID.
                TheLogger.Error(ex.ToString());
                Mouse.OverrideCursor = Cursors.Arrow;
                // When the list is null, ?.Count gives null and the comparison is false, so the
                // generic ID is used.
                if(errorResource?.Count > 0)
                {
                    // For example, if the view model wrote two IDs before failing, only the first
                    // goes into the exception.
                    throw new Control.ApplySettingsException(errorResource[0]);
                }
                else
                {
                    throw new Control.ApplySettingsException("ID_ERROR_SETTING_SET");
                }
            }
            finally
            {
                // This clears the override on every path, including after the arrow set in the
                // catch, so the control's own cursor applies again.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// The remote tab stays enabled so remote mode can be switched off again. The wireless tab
        /// is checked for null because only some builders create it.
        /// </summary>
        private void FrozenRemoteControlTab()
        {
            // This is called only from the remote-mode handler, which only builders that create a
            // remote tab hook up. These three tabs therefore exist whenever it runs.
            standaloneConfigrationTab.IsEnabled = false;
            dataOutputTab.IsEnabled = false;
            calibPlateDataWriteTab.IsEnabled = false;
            if(wirelessSettingsTab != null)
            {
                wirelessSettingsTab.IsEnabled = false;
            }

        }

        /// <summary>
        /// The reverse of FrozenRemoteControlTab. It re-enables the same tabs, including wireless
        /// when that field is set.
        /// </summary>
        private void CanSelectAllTab()
        {
            standaloneConfigrationTab.IsEnabled = true;
            dataOutputTab.IsEnabled = true;
            calibPlateDataWriteTab.IsEnabled = true;
            if (wirelessSettingsTab != null)
            {
                wirelessSettingsTab.IsEnabled = true;
            }
        }

        /// <summary>
        /// Adds a single settings tab 305 wide, without the Height and Style the builders set, then
        /// refreshes the info view.
        /// </summary>
        private void UpdatePage()
        {
            standaloneConfigrationTab = new TabItem { Header = ResourceConverter.LocalResourceConvert("ID_STCONFIG_TABTITLE"), Width = 305 };
          
         

            standaloneConfigrationTab.Content = ReloadInstSettingsPage();

            myTab.Items.Add(standaloneConfigrationTab);


            myControl = instrumentInfoView;
            myControl.Content = myViewModel.CreateInstInfoView();
        }
        /// <summary>
        /// Copying the handler into a local means the null check and the call use the same
        /// delegate. With no subscribers, nothing is raised.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// This restores the pre-connection look. The colour here must match the InitialBack brush
        /// in the XAML (#FFECEEF1).
        /// </summary>
        private void ClosePage()
        {
            // myTab is still null when a connect fails before any builder ran, for example when
            // OpenCommunicationView throws, so the null-conditional access avoids an exception.
            myTab?.Items.Clear();
            // Dropping the info view content also ends its display; the control itself stays in
            // place for the next connect.
            if (myControl != null) myControl.Content = null;
            InitialScreen.Visibility = System.Windows.Visibility.Visible;
            InitialMessage.Visibility = System.Windows.Visibility.Visible;
            menuBorder.Visibility = System.Windows.Visibility.Visible;

            // The language button is visible only while connected; OpenNewPage shows it again.
            displayLanguageBtnBorder.Visibility = System.Windows.Visibility.Hidden;
            InstMain.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0xEC, 0xEE, 0xF1));
        }

        /// <summary>
        /// Disconnect runs before the base close, and Shutdown then ends the application even if
        /// other windows are open.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Disconnect is called whether or not an instrument is connected.
            myViewModel.Disconnect();

            base.OnClosed(e);

            // Shutdown ends the application's message loop, so closing this window ends the
            // program.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The event arguments are not used, so this handler never cancels the close. WPF raises
        /// Closing before Closed, so the flag is set before OnClosed runs.
        /// </summary>
        protected virtual void MainWindowClosing(object sender, CancelEventArgs e)
        {
            // The flag goes into Application.Properties before the window closes.
            Application.Current.Properties["APP_CLOSING"] = true;
        }

        /// <summary>
        /// This reads the current page's view model type to choose which factory to call. It must
        /// therefore run before standaloneConfigrationTab.Content is replaced. Any other view model
        /// type asserts and yields null.
        /// </summary>
        private UserControl ReloadInstSettingsPage()
        {
            // The page must be an InstSettingsViewer, or the as cast gives null and reading
            // DataContext throws before either type test.
            if((standaloneConfigrationTab.Content as InstSettingsViewer).DataContext is InstSettingsViewModel)
            {
                // A standard settings view model gets a new standard page.
                return myViewModel.CreateInstSettingsPage();
            }
            else if((standaloneConfigrationTab.Content as InstSettingsViewer).DataContext is InstSettingsViewModel_M6)
            {
                // An M6 view model gets a new M6 page. The update handler then restores any
                // tolerance data it captured into this page.
                return myViewModel.CreateInstSettingsPage_M6();
            }
            else
            {
                // The assert is followed by a null return, and the caller assigns that null as the
                // tab content.
                HathorAssert.Assert(false,"should not reach here");
                return null;
            }
        }

        /// <summary>
        /// Unlike ReloadInstSettingsPage, this does not look at the current page; it always builds
        /// a new 700d page.
        /// </summary>
        private UserControl ReloadInstSettingsPage700d()
        {
           return myViewModel.CreateInstSettingsPage_700d();
        }

        /// <summary>
        /// Always builds a new CM5 page without looking at the current one.
        /// </summary>
        private UserControl ReloadInstSettingsPageCM5()
        {
            return myViewModel.CreateInstSettingsPage_CM5();
        }

        /// <summary>
        /// A wireless connection test resets the window to its unconnected state: pages closed and
        /// the button back to connect.
        /// </summary>
        private void WirelessSettingsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsConnectTest is handled; other property names are ignored.
            switch (e.PropertyName)
            {
                case "IsConnectTest":
                    // Only the window is reset here. Neither Disconnect nor RemoteModeOff is
                    // called, and isRemoteMode keeps its value.
                    this.ClosePage();
                    // The button goes back to the connect text, so the next click starts a new
                    // connect.
                    btnCommunication_Text.Text = ResourceConverter.LocalResourceConvert("ID_MENU_COMMUNICATION");
                    btnCommunication_Icon.Content = FindResource("connect");

                    break;
            }
        }
    }
}
