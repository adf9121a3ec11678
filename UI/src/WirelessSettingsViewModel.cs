/*
 * Coordinates the wireless settings tabs: one ad hoc tab, four infrastructure tabs and one
 * Bluetooth tab, all sharing one instrument handler. LoadAllViewModel must run before LoadView,
 * because each view is built around an existing view model. Each Get…View call reloads its tab
 * from the handler's settings data and returns the cached view. ApplySettings validates all tabs
 * before any of them writes, then sends the whole settings record once. Import and export move
 * data between a file and the tabs or the handler's data.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    public class WirelessSettingsViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public WirelessSettingsViewModel(Control.InstrumentHandler handler)
        {
            myHandler = handler;
        }
        #region Properties
        private readonly Control.InstrumentHandler myHandler = null;
        /// <summary>
        /// Views built once in LoadView and reused on every Get…View call.
        /// </summary>
        private UserControl adhocView = null;
        private UserControl infra1View = null;
        private UserControl infra2View = null;
        private UserControl infra3View = null;
        private UserControl infra4View = null;
        private UserControl btView = null;

        public WirelessSettingsAdhocViewModel AdhocVM
        {
            get;
            set;
        }
        public WirelessSettingsInfrastructureViewModel Infra1VM
        {
            get;
            set;
        }

        public WirelessSettingsInfrastructureViewModel Infra2VM
        {
            get;
            set;
        }

        public WirelessSettingsInfrastructureViewModel Infra3VM
        {
            get;
            set;
        }

        public WirelessSettingsInfrastructureViewModel Infra4VM
        {
            get;
            set;
        }
        public WirelessSettingsBluetoothViewModel BTVM
        {
            get;
            set;
        }
        #endregion

        #region Midfier Property

        private bool _isOutputFile;
        public bool IsOutputFile
        {
            get
            {
                return this._isOutputFile;
            }
            set
            {
                this._isOutputFile = value;
                OnPropertyChanged(nameof(this.IsOutputFile));
            }
        }

        /// <summary>
        /// Raised by the ad hoc view model when it runs a connection test.
        /// </summary>
        private bool _isConnectTest;
        public bool IsConnectTest
        {
            get
            {
                return this._isConnectTest;
            }
            set
            {
                this._isConnectTest = value;
                OnPropertyChanged(nameof(this.IsConnectTest));
            }
        }

        #endregion

        /// <summary>
        /// A validation failure throws ArgumentOutOfRangeException before any tab writes, so the
        /// handler's data is left unchanged.
        /// </summary>
        public void ApplySettings()
        {
            ValidateSettingsData();
            AdhocVM.ApplySettings();
            Infra1VM.ApplySettings();
            Infra2VM.ApplySettings();
            Infra3VM.ApplySettings();
            Infra4VM.ApplySettings();
            BTVM.ApplySettings();
            // Sends the settings once, after all six tabs have written into the shared data.
            myHandler.SetWiewlessSettings();
        }

        /// <summary>
        /// Replaces all six view models, so views built earlier stay bound to the old ones until
        /// LoadView runs again.
        /// </summary>
        public void LoadAllViewModel()
        {
            AdhocVM = new WirelessSettingsAdhocViewModel(this, myHandler);
            Infra1VM = new WirelessSettingsInfrastructureViewModel(this, myHandler);
            Infra2VM = new WirelessSettingsInfrastructureViewModel(this, myHandler);
            Infra3VM = new WirelessSettingsInfrastructureViewModel(this, myHandler);
            Infra4VM = new WirelessSettingsInfrastructureViewModel(this, myHandler);
            BTVM = new WirelessSettingsBluetoothViewModel(myHandler);
        }

        public void LoadView()
        {
            adhocView = new WirelessSettingsAdhocViewer(AdhocVM);
            infra1View = new WirelessSettingsInfrastructureViewer(Infra1VM);
            infra2View = new WirelessSettingsInfrastructureViewer(Infra2VM);
            infra3View = new WirelessSettingsInfrastructureViewer(Infra3VM);
            infra4View = new WirelessSettingsInfrastructureViewer(Infra4VM);
            btView = new WirelessSettingsBluetoothViewer(BTVM);
        }

        /// <summary>
        /// Reloading on every call discards unapplied edits in this tab whenever the view is
        /// fetched again.
        /// </summary>
        public UserControl GetAdhocView()
        {
            AdhocVM.LoadSettings(myHandler.WirelessSettingsData);
            return adhocView;
        }

        public UserControl GetInfrastructure1View()
        {
            // The infrastructure tabs use slots 0 to 3 of the settings data, in order.
            Infra1VM.LoadSettings(myHandler.WirelessSettingsData, 0);
            return infra1View;
        }

        public UserControl GetInfrastructure2View()
        {
            Infra2VM.LoadSettings(myHandler.WirelessSettingsData, 1);
            return infra2View;
        }

        public UserControl GetInfrastructure3View()
        {
            Infra3VM.LoadSettings(myHandler.WirelessSettingsData, 2);
            return infra3View;
        }

        public UserControl GetInfrastructure4View()
        {
            Infra4VM.LoadSettings(myHandler.WirelessSettingsData, 3);
            return infra4View;
        }

        public UserControl GetBluetoothView()
        {
            BTVM.LoadSettings(myHandler.WirelessSettingsData);
            return btView;
        }

        /// <summary>
        /// Exports the handler's settings data, so edits that exist only in the tab view models are
        /// not included.
        /// </summary>
        public void WirelessDataExport(string fileName)
        {
            var settingsData = new Control.WirelessSettingsDataExport();

            settingsData.GetExportData(myHandler.ConnectedInstInfo, GetterAssemblyVersion.GetFormattedAssemblyVersion(), myHandler.WirelessSettingsData);
            settingsData.ExportFile(fileName);
        }

        /// <summary>
        /// The tabs load the imported record instead of the handler's data, after it has been
        /// compared with the handler's current data.
        /// </summary>
        public void WirelessDataImport(string fileName)
        {
            var settingsData = new Control.WirelessSettingsDataImport();
            var wlanSettings = settingsData.GetImportSettingFileData(fileName);

            settingsData.ExtractInstSettingsDataDifference(wlanSettings, myHandler.WirelessSettingsData);
            AdhocVM.LoadSettings(wlanSettings);
            Infra1VM.LoadSettings(wlanSettings, 0);
            Infra2VM.LoadSettings(wlanSettings, 1);
            Infra3VM.LoadSettings(wlanSettings, 2);
            Infra4VM.LoadSettings(wlanSettings, 3);
            BTVM.LoadSettings(wlanSettings);
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void ValidateSettingsData()
        {
            // A pass key shorter than eight characters, for example "abc1234", fails every Wi-Fi
            // tab.
            if (AdhocVM.PassKey.Length < 8 || AdhocVM.IPAddrOutRange || AdhocVM.SubnetOutRange)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            if (Infra1VM.PassKey.Length < 8 || Infra1VM.IPAddrOutRange || Infra1VM.SubnetOutRange || Infra1VM.GatewayOutRange ||
                Infra2VM.PassKey.Length < 8 || Infra2VM.IPAddrOutRange || Infra2VM.SubnetOutRange || Infra2VM.GatewayOutRange ||
                Infra3VM.PassKey.Length < 8 || Infra3VM.IPAddrOutRange || Infra3VM.SubnetOutRange || Infra3VM.GatewayOutRange ||
                Infra4VM.PassKey.Length < 8 || Infra4VM.IPAddrOutRange || Infra4VM.SubnetOutRange || Infra4VM.GatewayOutRange)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            // Bluetooth needs a PIN of at least four characters and a printer address of at least
            // twelve.
            if (BTVM.InstrumentPin.Length < 4 || BTVM.PrinterAddr.Length < 12 || BTVM.PrinterPin.Length < 4)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            // Scanner fields are checked only when the handler's scanner data has a value for that
            // field.
            if ((myHandler.WirelessSettingsData.ScannerInfo.Addr != null && BTVM.ScannerAddr.Length < 12) ||
                (myHandler.WirelessSettingsData.ScannerInfo.Pin != null && BTVM.ScannerPin.Length < 4))
            {
                throw new System.ArgumentOutOfRangeException();
            }
        }
    }
}
