/*
 * Holds an editable copy of one infrastructure wireless profile and tests it on the instrument.
 * LoadSettings must run first: it stores the profile index that ApplySettings and ConnectTest use,
 * and wraps each field of the handler's WirelessSettingsData in an ApplicableProperty with its
 * modified flag. The bound properties take the user's edits, with the pass key filtered by a
 * character pattern. ApplySettings writes them back into the same profile of the handler's data,
 * converting dotted address text to ComIP lists. ConnectTest applies and sends the profile,
 * reloads it, then disconnects and reconnects over the new network to compare instruments,
 * reporting through modal confirm and error windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace UI
{
    /// <summary>
    /// View model for one infrastructure tab (profiles 0 to 3). Edits stay here until
    /// ApplySettings copies them into the handler's shared WirelessSettingsData.
    /// </summary>
    public class WirelessSettingsInfrastructureViewModel : INotifyPropertyChanged
    {
        private readonly Control.InstrumentHandler myHandler = null;
        /// <summary>
        /// The parent wireless view model; ConnectTest sets its IsConnectTest flag once the
        /// instrument has been disconnected for a test.
        /// </summary>
        private readonly WirelessSettingsViewModel viewModel = null;
        /// <summary>
        /// Profile number set by LoadSettings. ApplySettings and ConnectTest write and reconnect
        /// using it, so they depend on a prior load.
        /// </summary>
        private int index;

        private ApplicableProperty<string> _ssid = null;
        private ApplicableProperty<bool> _isDHCP = null;
        private ApplicableProperty<int> _securityTypeIndex = null;
        private string _passKey = null;
        private ApplicableProperty<string> _iPAddr = null;
        private ApplicableProperty<string> _subnet = null;
        private ApplicableProperty<string> _gateway = null;
        /// <summary>
        /// Kept apart from the ApplicableProperty fields because the pass key is a plain string;
        /// the PassKey setter raises it on a change.
        /// </summary>
        private bool _isModifiedPassKey = false;
        /// <summary>
        /// The same pass key characters as the ad-hoc tab.
        /// </summary>
        private readonly string keyPattern = @" !#$%&'\(\)\*\+\-\.\/0-9:;<=>\?@A-Z\[\\\]\^_`a-z{|}~";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each entry's position in SecurityTypeTable is the value that gets cast, so within this
        /// list WPA is 0 and WPA2 is 1.
        /// </summary>
        public WirelessSettingsInfrastructureViewModel(WirelessSettingsViewModel vm, Control.InstrumentHandler handler)
        {
            viewModel = vm;
            myHandler = handler;
            // The selected index is cast straight to WLANSecurity in ApplySettings.
            this.SecurityTypeTable = new List<ComboBoxItem>
            {
                new ComboBoxItem("ID_WIRELESS_SETTINGS_WPA"),
                new ComboBoxItem("ID_WIRELESS_SETTINGS_WPA2"),
            };
        }

        public void LoadSettings(Control.WirelessSettingsData data, int index)
        {
            this.index = index;
            Dradevio.InfrastructureInfo info = data.InfrastructureInfo[index];
            Control.IsModifiedInfrastructureInfo modified = data.Modifies.IsModifiedInfrastructureInfo[index];
            // Example: index 0 builds the tab title from
            // ID_WIRELESS_SETTINGS_INFRASTRUCTURE_TABTITLE1, since the title IDs count from 1
            // while profiles count from 0.
            this.Mode = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_MODE") + " : " + ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_INFRASTRUCTURE_TABTITLE" + (index + 1).ToString());
            // Each ApplicableProperty pairs the loaded value with the handler's modified flag for
            // that field; a null SSID is shown as empty.
            this.SSID = new ApplicableProperty<string>(info.Ssid ?? string.Empty, modified.IsModifiedSsid);
            this.IsDHCP = new ApplicableProperty<bool>(info.DHCP == Dradevio.OnOff.ON, modified.IsModifiedDHCP);
            // The enum value becomes the ComboBox index directly, the reverse of the cast in
            // ApplySettings.
            this.SecurityTypeIndex = new ApplicableProperty<int>((int)info.SecurityType, modified.IsModifiedSecurityType);
            this.PassKey = info.PassKey;
            this.IPAddr = new ApplicableProperty<string>(ToText(info.IpAddress), modified.IsModifiedIpAddress);
            this.Subnet = new ApplicableProperty<string>(ToText(info.SubnetMask), modified.IsModifiedSubnetMask);
            this.Gateway = new ApplicableProperty<string>(ToText(info.DefaultGateway), modified.IsModifiedDefaultGateway);
            // After PassKey, so the flag is the loaded state and not the load's own change.
            this.IsModifiedPassKey = modified.IsModifiedPassKey;
        }

        public void ApplySettings()
        {
            // Writes into the handler's own profile object at the loaded index and leaves the
            // modified flags untouched. ConnectTest follows this with the handler's
            // SetWiewlessSettings call.
            Dradevio.InfrastructureInfo info = myHandler.WirelessSettingsData.InfrastructureInfo[index];
            info.Ssid = this.SSID.Value;
            info.DHCP = this.IsDHCP.Value ? Dradevio.OnOff.ON : Dradevio.OnOff.OFF;
            info.SecurityType = (Dradevio.WLANSecurity)this.SecurityTypeIndex.Value;
            info.PassKey = this.PassKey;
            // ToComIP throws when a part is empty or not a number, so empty address text fails
            // here.
            info.IpAddress = ToComIP(IPAddr.Value);
            info.SubnetMask = ToComIP(Subnet.Value);
            info.DefaultGateway = ToComIP(Gateway.Value);
        }

        #region Binding Properties

        public string Mode { get; private set; }

        public List<ComboBoxItem> SecurityTypeTable { get; }

        public ApplicableProperty<string> SSID
        {
            get { return this._ssid; }
            set { this._ssid = value; OnPropertyChanged(nameof(this.SSID)); }
        }

        public ApplicableProperty<bool> IsDHCP
        {
            get { return this._isDHCP; }
            set { this._isDHCP = value; OnPropertyChanged(nameof(this.IsDHCP)); }
        }

        public ApplicableProperty<int> SecurityTypeIndex
        {
            get { return this._securityTypeIndex; }
            set { this._securityTypeIndex = value; OnPropertyChanged(nameof(this.SecurityTypeIndex)); }
        }

        public string PassKey
        {
            get { return this._passKey; }
            set
            {
                // A value with a character outside keyPattern is dropped and the old key stays.
                Regex r = new Regex(string.Format("^[{0}]+$", keyPattern));
                // Null or empty values skip the pattern check and are stored.
                if (!string.IsNullOrEmpty(value) && !r.IsMatch(value))
                {
                    return;
                }
                // The first assignment, made while no key is held yet, does not count as a change;
                // after that any different value does. For example, "abcdefgh" then "abcdefgi"
                // sets the flag, and setting the old value back does not clear it.
                if (this._passKey != null && this._passKey != value)
                {
                    this.IsModifiedPassKey = true;
                }
                this._passKey = value;
                OnPropertyChanged(nameof(this.PassKey));
            }
        }

        public ApplicableProperty<string> IPAddr
        {
            get { return this._iPAddr; }
            set { this._iPAddr = value; OnPropertyChanged(nameof(this.IPAddr)); }
        }

        /// <summary>
        /// ConnectTest refuses to run while this or another out-of-range flag is true.
        /// </summary>
        public bool IPAddrOutRange { get; set; }

        public ApplicableProperty<string> Subnet
        {
            get { return this._subnet; }
            set { this._subnet = value; OnPropertyChanged(nameof(this.Subnet)); }
        }

        public bool SubnetOutRange { get; set; }

        public ApplicableProperty<string> Gateway
        {
            get { return this._gateway; }
            set { this._gateway = value; OnPropertyChanged(nameof(this.Gateway)); }
        }

        public bool GatewayOutRange { get; set; }

        public bool IsModifiedPassKey
        {
            get { return this._isModifiedPassKey; }
            set { this._isModifiedPassKey = value; OnPropertyChanged(nameof(this.IsModifiedPassKey)); }
        }

        #endregion

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private static string ToText(Dradevio.ComIP ip)
        {
            return ip == null ? string.Empty : String.Join(".", ip.IpAddress.Select(x => x.ToString()));
        }

        private static Dradevio.ComIP ToComIP(string text)
        {
            return new Dradevio.ComIP { IpAddress = text.Split('.').Select(int.Parse).ToList() };
        }

        /// <summary>
        /// The same test as the ad-hoc tab: write this profile, disconnect, let the user join the
        /// instrument's network, reconnect over it (by address, or by search under DHCP) and
        /// compare name and serial number.
        /// </summary>
        public void ConnectTest()
        {
            string confilrmText;
            // Built from the connected instrument before anything is disconnected; its InstName
            // and SerialNum are what the reconnected instrument is compared with.
            Control.ConnectedInstInfo tmpInstInfo = new Control.ConnectedInstInfo(myHandler.ConnectedInstInfo);

            try
            {
                if (!ShowConfirm("ID_CONNECTTEST_CONFIRM_MESSAGE", "ID_CONFIRMATION", false))
                {
                    return;
                }
                // A pass key under 8 characters or a flagged address ends the test with the write
                // error message before anything is applied.
                if (this.PassKey.Length < 8 || IPAddrOutRange || SubnetOutRange || GatewayOutRange)
                {
                    throw new ArgumentOutOfRangeException();
                }

                ApplySettings();
                myHandler.SetWiewlessSettings();
                // Reloading after the send refreshes the bound fields and modified flags from the
                // handler's data.
                LoadSettings(myHandler.WirelessSettingsData, index);

                myHandler.SetWakeOnModeDisableForConnectTest();
                // From here the instrument is disconnected and the parent is marked as testing.
                // Declining the next prompt returns without reconnecting.
                myHandler.Disconnect(myHandler.ConnectedInstInfo.ComPort);
                viewModel.IsConnectTest = true;
                if (!ShowConfirm("ID_WIRELESS_SETTINGS_TESTCONNECT_INFRASTRUCTURE", "ID_CONFIRMATION", true))
                {
                    return;
                }

                // The wait cursor covers the reconnect; the finally block restores the arrow if
                // the connect throws.
                Mouse.OverrideCursor = Cursors.Wait;
                if (IsDHCP.Value && !myHandler.IsDemo)
                {
                    // Under DHCP the address is not known, so the instrument is looked up by name
                    // and serial number. In demo mode the connect goes by name only.
                    myHandler.ConnectDHCPInstrument(tmpInstInfo.InstName, tmpInstInfo.SerialNum);
                }
                else
                {
                    myHandler.ConnectInstrument(myHandler.IsDemo ? tmpInstInfo.InstName : "IP" + IPAddr.Value);
                }
                Mouse.OverrideCursor = Cursors.Arrow;

                // Success needs both name and serial number to match the instrument from before
                // the test; any other instrument that answers gives the ANOTHER message.
                confilrmText = (tmpInstInfo.InstName == myHandler.ConnectedInstInfo.InstName && tmpInstInfo.SerialNum == myHandler.ConnectedInstInfo.SerialNum)
                    ? "ID_WIRELESS_SETTINGS_TESTCONNECT_SUCCESS" : "ID_WIRELESS_SETTINGS_TESTCONNECT_ANOTHER";

                // The test connection is closed again whatever the comparison gave.
                myHandler.Disconnect(myHandler.ConnectedInstInfo.ComPort);
                ShowConfirm(confilrmText, "ID_CONFIRMATION", true);
            }
            catch (Control.SDKException ex)
            {
                // SDKException codes are mapped to localised messages, with the exception's own
                // message for other codes, and the parent stays marked as testing.
                if (ex.ReturnMessage.errorCode == 100)
                {
                    ShowConfirm(ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TESTCONNECT_ERROR"), "ID_ERROR", true);
                }
                else if (ex.ReturnMessage.errorCode == 10)
                {
                    ShowError(ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_ERROR_SETTING_SET_OUT_RANGE"));
                }
                else
                {
                    ShowError(ex.Message);
                }
                viewModel.IsConnectTest = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                // Reached through the pass key length and range check above.
                ShowError("ID_WIRELESS_SETTINGS_WRITE_ERROR");
            }
            catch (Exception)
            {
                // Any other failure, such as address text that cannot be parsed, shows the general
                // setting error.
                ShowError("ID_WIRELESS_SETTINGS_ERROR_SETTING_SET");
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private bool ShowConfirm(string message, string title, bool okOnly)
        {
            var window = new ConfirmWindowView(message, title, okOnly) { Owner = Application.Current.MainWindow };
            // Returns the dialog's result; callers treat true as confirmation.
            return window.ShowDialog().Value;
        }

        private void ShowError(string message)
        {
            new ErrorWindowView(message, "ID_ERROR") { Owner = Application.Current.MainWindow }.ShowDialog();
        }
    }
}
