using System.Collections.Generic;
using Dradevio;

    namespace Control
    {
        public class WirelessSettingsData
        {
            /// <summary>Constructor</summary>
            public WirelessSettingsData()
            {
                // Every member starts non-null so that the difference check can read properties of
                // each part without null checks.
                this.AdHocInfo = new AdHocInfo();
                this.InfrastructureInfo = new List<InfrastructureInfo>();
                this.InstrumentInfo = new BluetoothInfo();
                this.PrinterInfo = new BluetoothInfo();
                this.ScannerInfo = new BluetoothInfo();
                // Modifies has no setter, so its flag objects last as long as this instance and
                // keep any flags already set.
                this.Modifies = new WirelessSettingsDataModifies();
            }

            /// <summary>Is Modified variable prepared in WirelessSettingsDataModifies (Wireless settings data)</summary>
            public WirelessSettingsDataModifies Modifies { get; }

            /// <summary>AdHoc Information</summary>
            public AdHocInfo AdHocInfo { get; set; }

            /// <summary>Infrastructure</summary>
            public List<InfrastructureInfo> InfrastructureInfo { get; set; }

            /// <summary>Instrument Information (Bluetooth settings information)</summary>
            public BluetoothInfo InstrumentInfo { get; set; }

            /// <summary>Printer Information (Bluetooth settings information)</summary>
            public BluetoothInfo PrinterInfo { get; set; }

            /// <summary>Scanner Information (Bluetooth settings information)</summary>
            public BluetoothInfo ScannerInfo { get; set; }
        }
    }
