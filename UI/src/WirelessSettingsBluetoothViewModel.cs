/*
 * View model for a Bluetooth settings page that edits the PINs and addresses of an instrument, a
 * printer and an optional scanner. LoadSettings copies a settings object into the bound
 * properties. Each property setter checks the new text against a digits-only or hex pattern, and
 * it marks the field as modified when an existing value changes. ApplySettings writes the edited
 * values and the per-device modified flags back into the handler's WirelessSettingsData. Call
 * LoadSettings before the user edits, so that the modified flags start from the loaded state.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UI
{
    /// <summary>
    /// WirelessSettingsBluetoothViewModel.cs
    /// </summary>
    public class WirelessSettingsBluetoothViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Source of the connected-instrument info at construction, and the target that
        /// ApplySettings writes to.
        /// </summary>
        private readonly Control.InstrumentHandler myHandler;
        /// <summary>
        /// Address pattern: one or more uppercase hex digits. Address setters uppercase the input
        /// before testing it, so lowercase input is accepted.
        /// </summary>
        private readonly Regex keyRegex;
        private readonly Regex numRegex;

        /// <summary>
        /// Builds the read-only BluetoothId once. It assumes ConnectedInstInfo is a
        /// Control.ConnectableInstInfo, because the cast below throws otherwise.
        /// </summary>
        public WirelessSettingsBluetoothViewModel(Control.InstrumentHandler handler)
        {
            myHandler = handler;
            keyRegex = new Regex(@"^[A-F0-9]+$");
            numRegex = new Regex(@"^[0-9]+$");

            var info = (Control.ConnectableInstInfo)myHandler.ConnectedInstInfo;
            // Hyphens are removed from the name and the serial is appended. For example, name
            // "AB-12" with serial 345 gives "<label> : AB12_345".
            BluetoothId = ResourceConverter.LocalResourceConvert("ID_WIRELESS_SETTINGS_BLUETOOTH_ID") + " : "
                                + info.InstName.Replace("-", string.Empty) + "_" + info.SerialNum.ToString();
        }

        /// <summary>
        /// Load Wireless Settings
        /// </summary>
        /// <param name="info">Wireless Settings Data</param>
        public void LoadSettings(Control.WirelessSettingsData info)
        {
            // Addresses are coalesced to empty because their setters call ToUpper, which would
            // throw on null. PINs may stay null.
            InstrumentPin = info.InstrumentInfo.Pin;
            PrinterAddr = info.PrinterInfo.Addr ?? string.Empty;
            PrinterPin = info.PrinterInfo.Pin;

            // The scanner area is hidden only when both scanner address and PIN are null. In that
            // case the scanner fields are cleared to empty.
            if (info.ScannerInfo.Addr == null && info.ScannerInfo.Pin == null)
            {
                VisiblityScannerArea = false;
                ScannerAddr = string.Empty;
                ScannerPin = string.Empty;
            }
            else
            {
                VisiblityScannerArea = true;
                ScannerAddr = info.ScannerInfo.Addr ?? string.Empty;
                ScannerPin = info.ScannerInfo.Pin;
            }
            // The flags are copied after the setters run, so any flag a setter raised while values
            // were reloaded is replaced by the stored state.
            IsModifiedInstrumentPin = info.Modifies.IsModifiedInstrumentInfo.IsModifiedPin;
            IsModifiedPrinterAddr = info.Modifies.IsModifiedPrinterInfo.IsModifiedAddr;
            IsModifiedPrinterPin = info.Modifies.IsModifiedPrinterInfo.IsModifiedPin;
            IsModifiedScannerAddr = info.Modifies.IsModifiedScannerInfo.IsModifiedAddr;
            IsModifiedScannerPin = info.Modifies.IsModifiedScannerInfo.IsModifiedPin;
        }

        /// <summary>
        /// The printer and instrument values are always written. The scanner values are written
        /// only when the handler's scanner address and PIN are both non-null.
        /// </summary>
        public void ApplySettings()
        {
            myHandler.WirelessSettingsData.InstrumentInfo.Pin = InstrumentPin;
            myHandler.WirelessSettingsData.PrinterInfo.Addr = PrinterAddr;
            myHandler.WirelessSettingsData.PrinterInfo.Pin = PrinterPin;
            if (myHandler.WirelessSettingsData.ScannerInfo.Addr != null && myHandler.WirelessSettingsData.ScannerInfo.Pin != null)
            {
                myHandler.WirelessSettingsData.ScannerInfo.Addr = ScannerAddr;
                myHandler.WirelessSettingsData.ScannerInfo.Pin = ScannerPin;
            }

            myHandler.WirelessSettingsData.Modifies.IsModifiedInstrumentInfo.Modified = IsModifiedInstrumentPin;
            // Each device has one Modified flag, so a change to either the address or the PIN
            // marks that device as modified.
            myHandler.WirelessSettingsData.Modifies.IsModifiedPrinterInfo.Modified = (IsModifiedPrinterAddr || IsModifiedPrinterPin);
            myHandler.WirelessSettingsData.Modifies.IsModifiedScannerInfo.Modified = (IsModifiedScannerAddr || IsModifiedScannerPin);
        }

        /// <summary>
        /// Getter and Setter
        /// </summary>
        #region Binding Getter and Setter

        private string _instrumentPin;
        public string InstrumentPin
        {
            get { return _instrumentPin; }
            set
            {
                // Null and empty values pass. Any other value must be all digits. A rejected value
                // is dropped silently, and the old value and flags stay as they were.
                if (!string.IsNullOrEmpty(value) && !numRegex.IsMatch(value))
                {
                    return;
                }
                // While the field is null, the first assignment is treated as initialization and
                // does not mark the PIN modified.
                if (_instrumentPin == null)
                {
                    _instrumentPin = value;
                }
                else
                {
                    // A value that differs, including a change to null or to empty, sets the flag
                    // to true. No setter sets a flag back to false; only LoadSettings does that.
                    if (!_instrumentPin.ToString().Equals(value))
                    {
                        IsModifiedInstrumentPin = true;
                        OnPropertyChanged(nameof(IsModifiedInstrumentPin));
                    }
                    _instrumentPin = value;
                }
                OnPropertyChanged(nameof(InstrumentPin));
            }
        }
        /// <summary>
        /// Plain auto-property. Assigning it directly, as LoadSettings does, raises no
        /// PropertyChanged.
        /// </summary>
        public bool IsModifiedInstrumentPin { get; set; }

        private string _printerAddr;
        public string PrinterAddr
        {
            get { return _printerAddr; }
            set
            {
                // The value is uppercased before validation, so "1a2b" is stored as "1A2B".
                // "12:34" fails the hex pattern and is ignored. A null value throws here.
                value = value.ToUpper(CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(value) && !keyRegex.IsMatch(value))
                {
                    return;
                }
                if (_printerAddr == null)
                {
                    _printerAddr = value;
                }
                else
                {
                    if (!_printerAddr.ToString().Equals(value))
                    {
                        IsModifiedPrinterAddr = true;
                        OnPropertyChanged(nameof(IsModifiedPrinterAddr));
                    }
                    _printerAddr = value;
                }
                OnPropertyChanged(nameof(PrinterAddr));
            }
        }
        public bool IsModifiedPrinterAddr { get; set; }

        private string _printerPin;
        public string PrinterPin
        {
            get { return _printerPin; }
            set
            {
                // Same rules as InstrumentPin: digits only, the first assignment does not count as
                // a change, and a later change marks PrinterPin modified.
                if (!string.IsNullOrEmpty(value) && !numRegex.IsMatch(value))
                {
                    return;
                }
                if (_printerPin == null)
                {
                    _printerPin = value;
                }
                else
                {
                    if (!_printerPin.ToString().Equals(value))
                    {
                        IsModifiedPrinterPin = true;
                        OnPropertyChanged(nameof(IsModifiedPrinterPin));
                    }
                    _printerPin = value;
                }
                OnPropertyChanged(nameof(PrinterPin));
            }
        }
        public bool IsModifiedPrinterPin { get; set; }

        private string _scannerAddr;
        public string ScannerAddr
        {
            get { return _scannerAddr; }
            set
            {
                // Same rules as PrinterAddr: uppercase first, then a hex-only check, then change
                // tracking once a value exists.
                value = value.ToUpper(CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(value) && !keyRegex.IsMatch(value))
                {
                    return;
                }
                if (_scannerAddr == null)
                {
                    _scannerAddr = value;
                }
                else
                {
                    if (!_scannerAddr.ToString().Equals(value))
                    {
                        IsModifiedScannerAddr = true;
                        OnPropertyChanged(nameof(IsModifiedScannerAddr));
                    }
                    _scannerAddr = value;
                }
                OnPropertyChanged(nameof(ScannerAddr));
            }
        }
        public bool IsModifiedScannerAddr { get; set; }

        private string _scannerPin;
        public string ScannerPin
        {
            get { return _scannerPin; }
            set
            {
                // Digits-only check, with the same first-assignment and change-tracking rules as
                // the other PINs.
                if (!string.IsNullOrEmpty(value) && !numRegex.IsMatch(value))
                {
                    return;
                }
                if (_scannerPin == null)
                {
                    _scannerPin = value;
                }
                else
                {
                    if (!_scannerPin.ToString().Equals(value))
                    {
                        IsModifiedScannerPin = true;
                        OnPropertyChanged(nameof(IsModifiedScannerPin));
                    }
                    _scannerPin = value;
                }
                OnPropertyChanged(nameof(ScannerPin));
            }
        }
        public bool IsModifiedScannerPin { get; set; }

		/// <summary>
		/// Set only in LoadSettings, without a PropertyChanged notification.
		/// </summary>
		public bool VisiblityScannerArea { get; set; }

        public string BluetoothId { get; }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Update Property
        /// </summary>
        /// <param name="name">Property name</param>
        protected void OnPropertyChanged(string name)
        {
            // Raises the event with the given property name, and does nothing when no handler is
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
