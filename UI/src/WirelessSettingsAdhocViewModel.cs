/*
 * Edits the ad hoc wireless settings of the connected instrument and runs a connection test with
 * them. LoadSettings copies one settings record into bindable properties and ApplySettings writes
 * them back into the handler's settings data. ConnectTest chains the two: it applies and sends the
 * settings, disconnects, reconnects through the ad hoc address and reports whether the same
 * instrument answered. The parent WirelessSettingsViewModel supplies the shared handler and
 * receives the IsConnectTest flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows;

namespace UI
{
    public class WirelessSettingsAdhocViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Pairs a resource code with its localized text, which is looked up once when the item is
        /// built.
        /// </summary>
        public struct ComboBoxItem
        {
            public ComboBoxItem(string code)
            {
                this.ItemCode = code;
                this.DisplayText = ResourceConverter.LocalResourceConvert(code);
            }

            public string ItemCode { get; set; }
            public string DisplayText { get; set; }
        }

        private readonly Control.InstrumentHandler myHandler = null;
        /// <summary>
        /// Parent view model, used only to raise its IsConnectTest flag during a connection test.
        /// </summary>
        private readonly WirelessSettingsViewModel viewModel = null;

        private ApplicableProperty<int> _securityTypeIndex = null;
        private string _passKey = null;
        private ApplicableProperty<string> _iPAddr = null;
        private ApplicableProperty<string> _subnet = null;
        private bool _isModifiedPassKey = false;
        /// <summary>
        /// Body of a regex character class listing every character a pass key may contain: space,
        /// printable punctuation, digits and ASCII letters.
        /// </summary>
        private readonly string keyPattern = @" !#$%&'\(\)\*\+\-\.\/0-9:;<=>\?@A-Z\[\\\]\^_`a-z{|}~";

        public event PropertyChangedEventHandler PropertyChanged;

        public WirelessSettingsAdhocViewModel(WirelessSettingsViewModel vm, Control.InstrumentHandler handler)
        {
            viewModel = vm;
            myHandler = handler;
            // Mode and SSID are fixed when the object is built, so SSID keeps the instrument name
            // and serial number connected at that moment.
            this.Mode = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_MODE") + " : " + ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_ADHOC_TABTITLE");
            this.SSID = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_SSID") + " : " + myHandler.ConnectedInstInfo.InstName + " " + myHandler.ConnectedInstInfo.SerialNum.ToString();
            // Position matters: the selected index is loaded from the integer value of the
            // security type and cast straight back to Dradevio.WLANSecurity, so item i stands for
            // enum value i.
            this.SecurityTypeTable = new List<ComboBoxItem>
            {
                new ComboBoxItem("ID_WIRELESS_SETTINGS_WPA"),
                new ComboBoxItem("ID_WIRELESS_SETTINGS_WPA2"),
            };
        }

        /// <summary>
        /// Each ApplicableProperty pairs a value with its modified flag from data.Modifies.
        /// </summary>
        public void LoadSettings(Control.WirelessSettingsData data)
        {
            this.SecurityTypeIndex = new ApplicableProperty<int>((int)data.AdHocInfo.SecurityType, data.Modifies.IsModifiedAdHocInfo.IsModifiedSecurityType);
            this.PassKey = data.AdHocInfo.PassKey;
            this.IPAddr = new ApplicableProperty<string>(String.Join(".", data.AdHocInfo.IpAddress.IpAddress.Select(x => x.ToString()).ToList()), data.Modifies.IsModifiedAdHocInfo.IsModifiedIpAddress);
            this.Subnet = new ApplicableProperty<string>(String.Join(".", data.AdHocInfo.SubnetMask.IpAddress.Select(x => x.ToString()).ToList()), data.Modifies.IsModifiedAdHocInfo.IsModifiedSubnetMask);
            // Must come after the PassKey assignment, because that setter can raise the flag and
            // this line restores the stored one.
            this.IsModifiedPassKey = data.Modifies.IsModifiedAdHocInfo.IsModifiedPassKey;
        }

        public void ApplySettings()
        {
            myHandler.WirelessSettingsData.AdHocInfo.SecurityType = (Dradevio.WLANSecurity)this.SecurityTypeIndex.Value;
            myHandler.WirelessSettingsData.AdHocInfo.PassKey = this.PassKey;
            myHandler.WirelessSettingsData.AdHocInfo.IpAddress = new Dradevio.ComIP { IpAddress = IPAddr.Value.Split('.').Select(int.Parse).ToList() };
            myHandler.WirelessSettingsData.AdHocInfo.SubnetMask = new Dradevio.ComIP { IpAddress = Subnet.Value.Split('.').Select(int.Parse).ToList() };
        }

        #region Binding Properties

        public string Mode { get; }
        public string SSID { get; }

        public List<ComboBoxItem> SecurityTypeTable { get; }

        public ApplicableProperty<int> SecurityTypeIndex
        {
            get
            {
                return this._securityTypeIndex;
            }
            set
            {
                this._securityTypeIndex = value;
                OnPropertyChanged(nameof(this.SecurityTypeIndex));
            }
        }

        public string PassKey
        {
            get
            {
                return this._passKey;
            }
            set
            {
                // The + and the anchors require every character of the value to be in the allowed
                // set.
                Regex r = new Regex(string.Format("^[{0}]+$", keyPattern));
                // Null and empty values are accepted; any other value with a disallowed character
                // is dropped, so the stored key stays unchanged and no change is raised.
                if (!string.IsNullOrEmpty(value) && !r.IsMatch(value))
                {
                    return;
                }

                // The first assignment from null, as in the first LoadSettings, does not mark the
                // key as modified.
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
            get
            {
                return this._iPAddr;
            }
            set
            {
                this._iPAddr = value;
                OnPropertyChanged(nameof(this.IPAddr));
            }
        }

        /// <summary>
        /// Set by other code; read as a validation gate by ConnectTest and the parent's
        /// ValidateSettingsData, together with SubnetOutRange.
        /// </summary>
        public bool IPAddrOutRange { get; set; }

        public ApplicableProperty<string> Subnet
        {
            get
            {
                return this._subnet;
            }
            set
            {
                this._subnet = value;
                OnPropertyChanged(nameof(this.Subnet));
            }
        }

        public bool SubnetOutRange { get; set; }

        public bool IsModifiedPassKey
        {
            get
            {
                return this._isModifiedPassKey;
            }
            set
            {
                this._isModifiedPassKey = value;
                OnPropertyChanged(nameof(this.IsModifiedPassKey));
            }
        }

        #endregion

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Asks for confirmation, validates, applies and sends the settings, disconnects, asks
        /// again and reconnects through the ad hoc address. A confirmation can end the test early,
        /// and every failure is reported in a dialog instead of being thrown.
        /// </summary>
        public void ConnectTest()
        {
            string confilrmText;
            // Copy taken before any disconnect, so the instrument answering later can be compared
            // with the one connected now.
            Control.ConnectedInstInfo tmpInstInfo = new Control.ConnectedInstInfo(myHandler.ConnectedInstInfo);

            try
            {
                if (!ConnectTestConfirmWindow("ID_CONNECTTEST_CONFIRM_MESSAGE"))
                {
                    return;
                }

                // Keys shorter than eight characters and addresses flagged out of range stop the
                // test before anything is sent.
                if (this.PassKey.Length < 8 || IPAddrOutRange || SubnetOutRange)
                {
                    throw new ArgumentOutOfRangeException();
                }

                ApplySettings();
                myHandler.SetWiewlessSettings();
                // Reloads from the handler's data after sending, so the tab shows what was
                // written.
                LoadSettings(myHandler.WirelessSettingsData);

                myHandler.SetWakeOnModeDisableForConnectTest();
                myHandler.Disconnect(myHandler.ConnectedInstInfo.ComPort);
                viewModel.IsConnectTest = true;
                // Declining here leaves the instrument disconnected.
                if(!ConfirmWindow("ID_WIRELESS_SETTINGS_TESTCONNECT_ADHOC"))
                {
                    return;
                }

                Mouse.OverrideCursor = Cursors.Wait;
                myHandler.ConnectInstrument(myHandler.IsDemo ? tmpInstInfo.InstName : "IP" + IPAddr.Value);
                Mouse.OverrideCursor = Cursors.Arrow;

                // A connection to a different name or serial number still counts as a connection
                // but gets its own message.
                if (tmpInstInfo.InstName == myHandler.ConnectedInstInfo.InstName &&
                    tmpInstInfo.SerialNum == myHandler.ConnectedInstInfo.SerialNum)
                {
                    confilrmText = "ID_WIRELESS_SETTINGS_TESTCONNECT_SUCCESS";
                }
                else
                {
                    confilrmText = "ID_WIRELESS_SETTINGS_TESTCONNECT_ANOTHER";
                }

                myHandler.Disconnect(myHandler.ConnectedInstInfo.ComPort);
                ConfirmWindow(confilrmText);
            }
            catch (Control.SDKException ex)
            {
                // Error code 100 shows the test connection error and 10 the out-of-range message;
                // any other code shows the exception's own message.
                if (ex.ReturnMessage.errorCode == 100)
                {
                    confilrmText = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_TESTCONNECT_ERROR");
                    ConnectTestErrorWindow(confilrmText);
                }
                else if (ex.ReturnMessage.errorCode == 10)
                {
                    confilrmText = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_ERROR_SETTING_SET_OUT_RANGE");
                    ErrorWindow(confilrmText);
                }
                else
                {
                    confilrmText = ex.Message;
                    ErrorWindow(confilrmText);
                }
                // Raised here too, so the flag is set even when the SDK failed before the
                // disconnect.
                viewModel.IsConnectTest = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                // Reached through the validation check above.
                ErrorWindow("ID_WIRELESS_SETTINGS_WRITE_ERROR");
            }
            catch (Exception)
            {
                // Catches every other failure, including a failed address parse in ApplySettings.
                ErrorWindow("ID_WIRELESS_SETTINGS_ERROR_SETTING_SET");
            }
            finally
            {
                // Resets the cursor even when ConnectInstrument throws after the wait cursor was
                // set.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The dialog is owned by the main window, and its result decides whether ConnectTest
        /// continues.
        /// </summary>
        private bool ConfirmWindow(string message)
        {
            var result = new ConfirmWindowView(message, "ID_CONFIRMATION", true);
            result.Owner = Application.Current.MainWindow;

            return result.ShowDialog().Value;
        }

        private void ErrorWindow(string message)
        {
            var result = new ErrorWindowView(message, "ID_ERROR");
            result.Owner = Application.Current.MainWindow;
            result.ShowDialog();
        }

        private bool ConnectTestConfirmWindow(string message)
        {
            var result = new ConfirmWindowView(message, "ID_CONFIRMATION", false);
            result.Owner = Application.Current.MainWindow;

            return result.ShowDialog().Value;
        }

        /// <summary>
        /// Shows the error text in a confirmation dialog; ConnectTest ignores the result.
        /// </summary>
        private bool ConnectTestErrorWindow(string message)
        {
            var result = new ConfirmWindowView(message, "ID_ERROR", true);
            result.Owner = Application.Current.MainWindow;

            return result.ShowDialog().Value;
        }
    }
}
