/*
 * Connects the handler to an instrument in one of three ways: by a port string, by a wireless
 * broadcast search that must match both name and serial number, or by an offline demo name. On
 * success it stores the instrument's info and resets the connection, remote and calibration flags.
 * It also reads and writes the wireless settings: ad hoc WLAN, four infrastructure slots, and
 * Bluetooth links for the instrument, printer and scanner. Each read goes through ExecuteSdkGetApi
 * with a callback that records an unsupported tab and sets every modified flag.
 * GetWirelessSettings fills wirelessSettingsData, and SetWiewlessSettings writes that data back,
 * so both depend on connectedInstInfo.ComPort from a successful connect. Separately, it checks
 * admin-flag changes for enabled functions and pads tolerance ID lists to fourteen entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dradevio;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    public partial class InstrumentHandler
    {
        /// <summary>
        /// Returns true at the first key in functionWorkerEnableList whose matching admin flag in
        /// instSettingsData.Modifies is true. Keys with no case here are ignored, and an empty list
        /// or no true flag gives false. Each case pairs one FunctionId with one flag, so a new
        /// admin-controlled function needs its own case here or its changes are not detected.
        /// </summary>
        private bool IsCheckedAdminModified()
        {
            // Only the keys are read; the dictionary values play no part in the result.
            foreach (FunctionId id in this.functionWorkerEnableList.Keys)
            {
                switch (id)
                {
                    // Every case has the same shape: return early when its flag is true, otherwise
                    // break so the loop moves on to the next key.
                    case FunctionId.MEAS_COND_MODE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminMeasMode == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_SPEC_COMP:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminSpecComp == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_UV_MODE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminUV == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_AUTO_AVERAGE_NUM:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminAutoAveNum == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_MANUAL_AVERAGE_NUM:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminManAveNum == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_MANUAL_AVE_SAVE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminIsManualSave == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_SMC_MEASUREMENT:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminSMC == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.DEFAULT_OBSERVER_ILLUMINANTS_1:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminObsIllmi1 == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.DEFAULT_OBSERVER_ILLUMINANTS_2:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminObsIllmi2 == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.DEFAULT_COLOR_SPACE_CORRELATED_VALUE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminColorSpace == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.DEFAULT_EQUATION_CORRELATED_VALUE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminEquation == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.DISPLAY_ITEMS:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminDisplayItems == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.DISPLAY_CUSTOM_ITEM:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminCustomItem == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.JUDGMENT_CONDITION_TOLERANCE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminTolerance == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.JUDGMENT_CONDITION_WARNING:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminWarning == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.JUDGMENT_CONDITION_PARAMETRIC:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminParametric == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.JUDGMENT_CONDITION_GROUP_NAME:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminGroupName == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.CALIBRATION_USER_CALIBRATION:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminUserCal == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.CALIBRATION_ZERO_CALIBRATION_SKIP:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminZeroCalSkip == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.CALIBRATION_ANNUAL_CALIBRATION_REMINDER:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminAnualCal == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.CALIBRATION_CALIBRATION_INTERVAL:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminCalInterval == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_AUTO_PRINT:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminAutoPrint == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_SYSTEM_SOUND:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminBeep == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_DISPLAY_BRIGHTNESS:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminBrightness == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_DISPLAY_ORIENTATION:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminDisplayDir == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_DATE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminDate == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_DATE_FORMAT:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminDateFormat == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_LANGUAGE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminLanguage == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_SYSTEM_USERTYPE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminUserType == true)
                        {
                            return true;
                        }

                        break;
                    case FunctionId.OPERATION_SETTINGS_AUTO_POWER_OFF:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminAutoPowerOff == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_TARGET_PROTECT:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminTargetProtect == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_TARGET_FILTER:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminTargetFilter == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_AUTO_TARGET:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminAutoTarget == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.MEAS_COND_OUTPUT_MINUS:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminOutputMinus == true)
                        {
                            return true;
                        }

                        break;

                    case FunctionId.OPERATION_SETTINGS_WAKE_ON_MODE:
                        if (this.instSettingsData.Modifies.IsModifiedIsCheckedAdminWakeOnMode == true)
                        {
                            return true;
                        }

                        break;
                }
            }

            // Reached when no enabled function has a true admin flag, which includes the case
            // where functionWorkerEnableList is empty.
            return false;
        }

        /// <summary>
        /// Maps each tolerance name in dataList to a ToleranceId through
        /// IDResourceConverter.ToleranceIDTable, keeping input order, then pads with (ToleranceId)0
        /// up to fourteen entries. For example, three names give three IDs plus eleven zero
        /// entries, fourteen in all. A list of fourteen or more names is returned without padding
        /// and keeps its length.
        /// </summary>
        private void ConvertDefaultToleranceIdForSet(in List<string> dataList, out List<ToleranceId> toleranceId)
        {
            List<ToleranceId> tmpIdList = new();
            for (int i = 0; i < dataList.Count; i++)
            {
                // The table value is cast through int so it can be reinterpreted as a ToleranceId.
                int id = (int)this.IDResourceConverter.ToleranceIDTable[dataList[i]];
                tmpIdList.Add((ToleranceId)id);
            }

            if (tmpIdList.Count < 14)
            {
                // The padding count is 14 minus the current count, which is always positive here
                // because of the guard above.
                List<ToleranceId> emptyList = Enumerable.Repeat((ToleranceId)0, 14 - tmpIdList.Count).ToList();
                tmpIdList = tmpIdList.Concat(emptyList).ToList();
            }

            toleranceId = tmpIdList;
        }

        /// <summary>
        /// Demo connect by list index. It looks up comNum among the keys of GetDeviceListForDemo,
        /// keeps the name before the first '(', optionally appends the ID map version, and connects
        /// the SDK to that name in offline mode. Unlike ConnectInstrumentDemo, it also stores the
        /// variation code.
        /// </summary>
        private void ConnectDemo(int comNum, int idMapVer = 0)
        {
            // Offline mode is switched on before ConnectInstrument is called, and this method
            // never switches it back off, even when the connect fails.
            theSdk.SetOfflineMode(OnOff.ON);

            // First throws InvalidOperationException when no entry has key comNum. The
            // parenthesised suffix that GetDeviceListForDemo adds is dropped by splitting at '('
            // and keeping the first part.
            string comPortIndex = GetDeviceListForDemo().First(x => x.Key == comNum).Value.Split('(').First();
            string instrumentName = comPortIndex;

            if (idMapVer > 0)
            {
                // For example, name Name with idMapVer 2 becomes Name_2; a version of 0 or below
                // leaves the name unchanged.
                instrumentName = string.Format("{0}_{1}", instrumentName, idMapVer);
            }

            this.ret = theSdk.ConnectInstrument(instrumentName);
            if (IsSucceeded(this.ret.errorCode))
            {
                // Instrument info is read from index 0 right after a successful connect. The flags
                // below are then set to connected, local mode, no user calibration and no gloss
                // calibration support.
                this.connectedInstInfo = new ConnectedInstInfo(0, GetInstInfo(0));
                this.connectedInstInfo.VariationCode = GetVariationCode(0);

                this.isConnected = true;
                this.isRemoteMode = false;
                this.isUserCalibrated = false;
                this.hasUserCalibration = false;
                this.IsGlossCalibSupported = false;
                TheLogger.Info($"Connected Demo [{connectedInstInfo.InstName}] [{connectedInstInfo.Version}] [{connectedInstInfo.SerialNum}]");
            }
            else
            {
                // A failed connect leaves isConnected and connectedInstInfo as they were, and
                // reports the SDK result with the ID_ERROR_CONNECT resource key.
                throw new SDKException("Connect Error Demo", "ID_ERROR_CONNECT", this.ret);
            }
        }

        /// <summary>
        /// Builds the demo device list from _connectionTargetInstrumentNameList, keyed by position
        /// starting at 0. A fixed parenthesised suffix is added to each name, which the demo
        /// connect methods later strip by splitting at '('. For example, a two-name list gives keys
        /// 0 and 1.
        /// </summary>
        private Dictionary<int, string> GetDeviceListForDemo()
        {
            Dictionary<int, string> instNameList = new();
            foreach (var instrumentNameList in
                _connectionTargetInstrumentNameList.Select((x, i) => (i, x)))
            {
                instNameList.Add(instrumentNameList.i, instrumentNameList.x + "(99999999)");
            }

            return instNameList;
        }

        /// <summary>
        /// Reads every wireless section from the connected instrument into wirelessSettingsData
        /// along with its modified flags. A section is stored only when IsSupported accepts the SDK
        /// return code; otherwise that section's fields keep their previous values.
        /// </summary>
        private void GetWirelessSettings()
        {

            // Ad HOC
            AdHocInfo tmpAd;
            Control.IsModifiedAdHocInfo tmpAdInfo;
            // The getter's out values are copied into wirelessSettingsData only when the call
            // counts as supported.
            if (this.IsSupported(this.GetWLANInfoForAdHoc(out tmpAd, out tmpAdInfo)))
            {
                this.wirelessSettingsData.AdHocInfo = tmpAd;
                this.wirelessSettingsData.Modifies.IsModifiedAdHocInfo = tmpAdInfo;
            }

            // Infrastrusture
            for (int i = 0; i < 4; i++)
            {
                InfrastructureInfo tmpInf;
                Control.IsModifiedInfrastructureInfo tmpInfInfo;
                // Infrastructure slots are numbered 1 to 4 on the SDK side, hence i + 1. Supported
                // slots are appended to the settings list and the flag list together, so their
                // positions stay paired.
                if (this.IsSupported(this.GetWLANInfoForInfrastructure(i + 1, out tmpInf, out tmpInfInfo)))
                {
                    this.wirelessSettingsData.InfrastructureInfo.Add(tmpInf);
                    this.wirelessSettingsData.Modifies.IsModifiedInfrastructureInfo.Add(tmpInfInfo);
                }
            }

            // Instrument
            BluetoothInfo tmpInst;
            Control.IsModifiedBluetoothInfo tmpInstInfo;
            // The instrument, printer and scanner links share the BluetoothInfo type but use
            // separate SDK calls and separate fields.
            if (this.IsSupported(this.GetBluetoothForInstrument(out tmpInst, out tmpInstInfo)))
            {
                this.wirelessSettingsData.InstrumentInfo = tmpInst;
                this.wirelessSettingsData.Modifies.IsModifiedInstrumentInfo = tmpInstInfo;
            }

            // Printer
            BluetoothInfo tmpPrint;
            Control.IsModifiedBluetoothInfo tmpPrintInfo;
            if (this.IsSupported(this.GetBluetoothForPrinter(out tmpPrint, out tmpPrintInfo)))
            {
                this.wirelessSettingsData.PrinterInfo = tmpPrint;
                this.wirelessSettingsData.Modifies.IsModifiedPrinterInfo = tmpPrintInfo;
            }

            // Scanner
            BluetoothInfo tmpScan;
            Control.IsModifiedBluetoothInfo tmpScanInfo;
            if (this.IsSupported(this.GetBluetoothForScanner(out tmpScan, out tmpScanInfo)))
            {
                this.wirelessSettingsData.ScannerInfo = tmpScan;
                this.wirelessSettingsData.Modifies.IsModifiedScannerInfo = tmpScanInfo;
            }
        }

        /// <summary>
        /// Writes the wireless settings held in wirelessSettingsData back to the connected
        /// instrument in this order: ad hoc, infrastructure slots, then Bluetooth for the
        /// instrument, printer and scanner. It sends whatever is stored, as filled by
        /// GetWirelessSettings or by later edits.
        /// </summary>
        public void SetWiewlessSettings()
        {
            this.SetWLANInfoForAdHoc();
            this.SetWLANInfoForInfrastructure();
            this.SetBluetoothForInstrument();
            this.SetBluetoothForPrinter();
            this.SetBluetoothForScanner();
        }

        /// <summary>
        /// Reads the ad hoc WLAN settings through ExecuteSdkGetApi and returns its code for
        /// IsSupported to judge. The SDK call runs first, as an argument, and fills tmp. If the
        /// callback passed alongside runs, it records the ad hoc tab as unsupported, replaces tmp
        /// with a new AdHocInfo, and sets every public property of the flag object to true.
        /// </summary>
        private int GetWLANInfoForAdHoc(out AdHocInfo info, out IsModifiedAdHocInfo isModified)
        {
            AdHocInfo tmp;
            IsModifiedAdHocInfo tmpIsModified = new();

            int ret = this.ExecuteSdkGetApi(
                theSdk.GetWLANInfoForAdHoc(out tmp, this.connectedInstInfo.ComPort),
                () =>
                    {
                        this.AddNotSupportItemList("ID_WIRELESS_SETTINGS_ADHOC_TABTITLE");
                        tmp = new AdHocInfo();
                        // Reflection sets each public property to true, so every property of
                        // IsModifiedAdHocInfo must be a writable bool or SetValue throws. A
                        // property added later is covered without editing this line.
                        tmpIsModified.GetType().GetProperties().ToList().ForEach(x => x.SetValue(tmpIsModified, true));
                    },
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            // The lambda captures tmp and tmpIsModified, so whatever it assigned is what is
            // returned here.
            info = tmp;
            isModified = tmpIsModified;
            return ret;
        }

        /// <summary>
        /// Writes the stored ad hoc settings, passing the calling method's name along to
        /// ExecuteSdkSetApi.
        /// </summary>
        private void SetWLANInfoForAdHoc()
        {
            this.ExecuteSdkSetApi(theSdk.SetWLANInfoForAdHoc(this.wirelessSettingsData.AdHocInfo, this.connectedInstInfo.ComPort),
                System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Same pattern as the ad hoc read, but for one infrastructure slot. num is the 1-based
        /// slot number and is appended to the unsupported tab key; for example, slot 3 records
        /// ID_WIRELESS_SETTINGS_INFRASTRUCTURE_TABTITLE3.
        /// </summary>
        private int GetWLANInfoForInfrastructure(int num, out InfrastructureInfo info, out IsModifiedInfrastructureInfo isModified)
        {
            InfrastructureInfo tmp;
            IsModifiedInfrastructureInfo tmpIsModified = new();

            int ret = this.ExecuteSdkGetApi(
                theSdk.GetWLANInfoForInfrastructure(num, out tmp, this.connectedInstInfo.ComPort),
                () =>
                    {
                        this.AddNotSupportItemList("ID_WIRELESS_SETTINGS_INFRASTRUCTURE_TABTITLE" + num.ToString());
                        tmp = new InfrastructureInfo();
                        tmpIsModified.GetType().GetProperties().ToList().ForEach(x => x.SetValue(tmpIsModified, true));
                    },
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            info = tmp;
            isModified = tmpIsModified;
            return ret;
        }

        /// <summary>
        /// Writes one slot per entry in the infrastructure flag list, sending list position i as
        /// slot i + 1; for example, three stored entries go to slots 1, 2 and 3. InfrastructureInfo
        /// needs at least as many entries as the flag list, which GetWirelessSettings keeps by
        /// adding to both together.
        /// </summary>
        private void SetWLANInfoForInfrastructure()
        {
            for (int i = 0; i < this.wirelessSettingsData.Modifies.IsModifiedInfrastructureInfo.Count; i++)
            {
                this.ExecuteSdkSetApi(
                    theSdk.SetWLANInfoForInfrastructure(i + 1, this.wirelessSettingsData.InfrastructureInfo[i], this.connectedInstInfo.ComPort),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the instrument's own Bluetooth settings. The printer and scanner readers below
        /// repeat this shape, and all three record the same Bluetooth tab key when the callback
        /// runs.
        /// </summary>
        private int GetBluetoothForInstrument(out BluetoothInfo info, out IsModifiedBluetoothInfo isModified)
        {
            BluetoothInfo tmp;
            IsModifiedBluetoothInfo tmpIsModified = new();

            int ret = this.ExecuteSdkGetApi(
                theSdk.GetBluetoothForInstrument(out tmp, this.connectedInstInfo.ComPort),
                () =>
                    {
                        this.AddNotSupportItemList("ID_WIRELESS_SETTINGS_BLUETOOTH_TABTITLE");
                        tmp = new BluetoothInfo();
                        tmpIsModified.GetType().GetProperties().ToList().ForEach(x => x.SetValue(tmpIsModified, true));
                    },
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            info = tmp;
            isModified = tmpIsModified;
            return ret;
        }

        /// <summary>
        /// Writes the Bluetooth settings stored in wirelessSettingsData.InstrumentInfo.
        /// </summary>
        private void SetBluetoothForInstrument()
        {
            this.ExecuteSdkSetApi(theSdk.SetBluetoothForInstrument(this.wirelessSettingsData.InstrumentInfo, this.connectedInstInfo.ComPort),
                System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Printer Bluetooth read; it differs from the instrument read only in the SDK call, and
        /// GetWirelessSettings stores its result in PrinterInfo.
        /// </summary>
        private int GetBluetoothForPrinter(out BluetoothInfo info, out IsModifiedBluetoothInfo isModified)
        {
            BluetoothInfo tmp;
            IsModifiedBluetoothInfo tmpIsModified = new();

            int ret = this.ExecuteSdkGetApi(
                theSdk.GetBluetoothForPrinter(out tmp, this.connectedInstInfo.ComPort),
                () =>
                    {
                        this.AddNotSupportItemList("ID_WIRELESS_SETTINGS_BLUETOOTH_TABTITLE");
                        tmp = new BluetoothInfo();
                        tmpIsModified.GetType().GetProperties().ToList().ForEach(x => x.SetValue(tmpIsModified, true));
                    },
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            info = tmp;
            isModified = tmpIsModified;
            return ret;
        }

        private void SetBluetoothForPrinter()
        {
            this.ExecuteSdkSetApi(theSdk.SetBluetoothForPrinter(this.wirelessSettingsData.PrinterInfo, this.connectedInstInfo.ComPort),
                System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Scanner Bluetooth read, stored in ScannerInfo by GetWirelessSettings when supported.
        /// </summary>
        private int GetBluetoothForScanner(out BluetoothInfo info, out IsModifiedBluetoothInfo isModified)
        {
            BluetoothInfo tmp;
            IsModifiedBluetoothInfo tmpIsModified = new();

            int ret = this.ExecuteSdkGetApi(
                theSdk.GetBluetoothForScanner(out tmp, this.connectedInstInfo.ComPort),
                () =>
                    {
                        this.AddNotSupportItemList("ID_WIRELESS_SETTINGS_BLUETOOTH_TABTITLE");
                        tmp = new BluetoothInfo();
                        tmpIsModified.GetType().GetProperties().ToList().ForEach(x => x.SetValue(tmpIsModified, true));
                    },
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            info = tmp;
            isModified = tmpIsModified;
            return ret;
        }

        /// <summary>
        /// Sends scanner settings only when both Addr and Pin are set; if either is null, no SDK
        /// call is made and nothing is written.
        /// </summary>
        private void SetBluetoothForScanner()
        {
            if ((this.wirelessSettingsData.ScannerInfo.Addr != null) && (this.wirelessSettingsData.ScannerInfo.Pin != null))
            {
                this.ExecuteSdkSetApi(theSdk.SetBluetoothForScanner(this.wirelessSettingsData.ScannerInfo, this.connectedInstInfo.ComPort),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Connects by the given port string. In demo mode it hands off to ConnectInstrumentDemo
        /// with no ID map version; otherwise the string goes to the SDK unchanged. Success records
        /// index 0's info and resets the connection flags; failure throws SDKException without
        /// changing them.
        /// </summary>
        public void ConnectInstrument(string comNum)
        {
            if (IsDemo)
            {
                this.ConnectInstrumentDemo(comNum);
            }
            else
            {
                this.ret = theSdk.ConnectInstrument(comNum);
                if (IsSucceeded(this.ret.errorCode))
                {
                    // Unlike ConnectDemo, the variation code is not read here.
                    this.connectedInstInfo = new ConnectedInstInfo(0, GetInstInfo(0));
                    this.isConnected = true;
                    this.isRemoteMode = false;
                    this.isUserCalibrated = false;
                    this.hasUserCalibration = false;
                    this.IsGlossCalibSupported = false;
                    TheLogger.Info($"Connected [{connectedInstInfo.InstName}] [{connectedInstInfo.Version}] [{connectedInstInfo.SerialNum}]");
                }
                else
                {
                    throw new Control.SDKException("Connect Error", "ID_ERROR_CONNECT", this.ret);
                }
            }
        }

        public void ConnectDHCPInstrument(string instName, int serialNum)
        {
            bool found = false;
            ComIP ip = new();
            // Four 255 octets make the limited broadcast address 255.255.255.255.
            for (int i = 0; i < 4; i++)
            {
                ip.IpAddress.Add(255);
            }

            theSdk.SetWLANBroadcast(ip);
            // The return value of SearchWLANDevice is not checked; deviceInfo alone decides what
            // happens next.
            theSdk.SearchWLANDevice(out List<WirelessDeviceInfo> deviceInfo);

            //find instrument with correct instrument name and serial number
            foreach (WirelessDeviceInfo x in deviceInfo)
            {
                if (x.InstrumentName.Equals(instName))
                {
                    if (x.SerialNum.Equals(serialNum))
                    {
                        // Address octets are joined with dots; for example, 192, 168, 0 and 10
                        // give IP192.168.0.10.
                        this.ret = theSdk.ConnectInstrument("IP" + string.Join(".", x.IpAddress.IpAddress));
                        if (IsSucceeded(this.ret.errorCode))
                        {
                            this.connectedInstInfo = new ConnectedInstInfo(0, GetInstInfo(0));
                            this.isConnected = true;
                            this.isRemoteMode = false;
                            this.isUserCalibrated = false;
                            this.hasUserCalibration = false;
                            this.IsGlossCalibSupported = false;
                            TheLogger.Info($"Connected [{connectedInstInfo.InstName}] [{connectedInstInfo.Version}] [{connectedInstInfo.SerialNum}]");
                            found = true;
                            // Stops at the first successful match, so later devices with the same
                            // name and serial are never used.
                            break;
                        }
                        else
                        {
                            // A failed connect to a matching device throws at once, and later
                            // devices in the list are not tried.
                            throw new Control.SDKException("Connect Error", "ID_ERROR_CONNECT", this.ret);
                        }
                    }

                }
            }

            //no instrument found
            if (deviceInfo.Count == 0 || !found)
            {
                // Reached when the search returned nothing or no device matched both name and
                // serial. The error carries the same resource key as a connect failure, but as
                // DeviceNotFoundException rather than SDKException.
                throw new DeviceNotFoundException("ID_ERROR_CONNECT");
            }
        }

        /// <summary>
        /// Turns wake-on-communication off when GetWakeOnMode reports it on; when it is already
        /// off, nothing is sent. The isChange output is read but not used here.
        /// </summary>
        public void SetWakeOnModeDisableForConnectTest()
        {
            OnOff mode;
            bool isChange;
            this.GetWakeOnMode(out mode, out isChange);
            if (mode == OnOff.ON)
            {
                this.ExecuteSdkSetApi(
                    theSdk.SetWakeOnCommunication(OnOff.OFF, this.connectedInstInfo.ComPort),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        //for ConfigToolDemo
        private void ConnectInstrumentDemo(string comNum, int idMapVer = 0)
        {
            // Demo connect from a display string: it keeps the text before the first '(', so a
            // value from GetDeviceListForDemo connects by its bare name, and a string with no '('
            // is used whole. Offline mode is turned on first and never turned off here; the
            // version suffix works as in ConnectDemo.
            theSdk.SetOfflineMode(OnOff.ON);

            string instrumentName = comNum.Split('(').First();
            if (idMapVer > 0)
            {
                instrumentName = string.Format("{0}_{1}", instrumentName, idMapVer);
            }

            this.ret = theSdk.ConnectInstrument(instrumentName);
            if (IsSucceeded(this.ret.errorCode))
            {
                // The variation code is not set here, unlike ConnectDemo.
                this.connectedInstInfo = new ConnectedInstInfo(0, GetInstInfo(0));
                this.isConnected = true;
                this.isRemoteMode = false;
                this.isUserCalibrated = false;
                this.hasUserCalibration = false;
                this.IsGlossCalibSupported = false;
                TheLogger.Info($"Connected Demo [{connectedInstInfo.InstName}] [{connectedInstInfo.Version}] [{connectedInstInfo.SerialNum}]");
            }
            else
            {
                throw new Control.SDKException("Connect Error Demo", "ID_ERROR_CONNECT", this.ret);
            }
        }
    }
}
