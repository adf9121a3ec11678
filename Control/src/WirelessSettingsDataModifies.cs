using System.Collections.Generic;

namespace Control
{
    public class WirelessSettingsDataModifies
    {
        /// <summary>Constructor</summary>
        public WirelessSettingsDataModifies()
        {
            // Instances start with every flag false. The difference check only ever sets flags to
            // true.
            this.IsModifiedAdHocInfo = new IsModifiedAdHocInfo();
            // The list starts empty. The difference check appends one entry per infrastructure
            // entry, in the same order as the data list.
            this.IsModifiedInfrastructureInfo = new List<IsModifiedInfrastructureInfo>();
            this.IsModifiedInstrumentInfo = new IsModifiedBluetoothInfo();
            this.IsModifiedPrinterInfo = new IsModifiedBluetoothInfo();
            this.IsModifiedScannerInfo = new IsModifiedBluetoothInfo();
        }

        /// <summary>Is the value change for IsModifiedAdHocInfo(AdHoc)</summary>
        public IsModifiedAdHocInfo IsModifiedAdHocInfo { get; set; }

        /// <summary>Is the value change for IsModifiedInfrastructureInfo(Infrastructure)</summary>
        public List<IsModifiedInfrastructureInfo> IsModifiedInfrastructureInfo { get; set; }

        /// <summary>Is the value change for IsModifiedInstrumentInfo(InstrumentInfo)</summary>
        public IsModifiedBluetoothInfo IsModifiedInstrumentInfo { get; set; }

        /// <summary>Is the value change for IsModifiedPrinterInfo(PrinterInfo)</summary>
        public IsModifiedBluetoothInfo IsModifiedPrinterInfo { get; set; }

        /// <summary>Is the value change for IsModifiedScannerInfo(ScannerInfo)</summary>
        public IsModifiedBluetoothInfo IsModifiedScannerInfo { get; set; }
    }

    /// <summary>Is the value change for AdHoc</summary>
    public class IsModifiedAdHocInfo
    {
        /// <summary>
        /// Modified is never set by the difference check, because the data classes have no property
        /// named "Modified".
        /// </summary>
        public bool Modified { get; set; }

        /// <summary>Is the value change for IPAddress</summary>
        public bool IsModifiedIpAddress { get; set; }

        /// <summary>Is the value change for SubnetMask</summary>
        public bool IsModifiedSubnetMask { get; set; }

        /// <summary>Is the value change for SecurityType</summary>
        public bool IsModifiedSecurityType { get; set; }

        /// <summary>Is the value change for PassKey</summary>
        public bool IsModifiedPassKey { get; set; }
    }

    /// <summary>Is the value change for Infrastructure.</summary>
    public class IsModifiedInfrastructureInfo
    {
        public bool Modified { get; set; }

        /// <summary>Is the value change for DHCP</summary>
        public bool IsModifiedDHCP { get; set; }

        /// <summary>Is the value change for SecurityType</summary>
        public bool IsModifiedSecurityType { get; set; }

        /// <summary>Is the value change for IPAddress</summary>
        public bool IsModifiedIpAddress { get; set; }

        /// <summary>Is the value change for SubnetMask</summary>
        public bool IsModifiedSubnetMask { get; set; }

        /// <summary>Is the value change for DefaultGateway</summary>
        public bool IsModifiedDefaultGateway { get; set; }

        /// <summary>Is the value change for PassKey</summary>
        public bool IsModifiedPassKey { get; set; }

        /// <summary>Is the value change for SSID</summary>
        public bool IsModifiedSsid { get; set; }
    }

    /// <summary>Is the value change for BluetoothInfo</summary>
    public class IsModifiedBluetoothInfo
    {
        public bool Modified { get; set; }

        /// <summary>Is the value change for Address</summary>
        public bool IsModifiedAddr { get; set; }

        /// <summary>Is the value change for Pin</summary>
        public bool IsModifiedPin { get; set; }
    }
}
