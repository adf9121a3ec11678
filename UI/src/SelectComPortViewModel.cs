/*
 * Lists the machine's COM ports and connects the chosen one through the supplied handler or
 * through a factory-made legacy handler, depending on the communication type. The constructor
 * fills AvailablePorts from device names containing a COM token, sorted by port number. Each
 * connect path records its outcome in SelectComPortViewResult, which starts as Cancel.
 */
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using UI;

namespace UI
{
    public class SelectComPortViewModel
    {
        /// <summary>
        /// In this class nothing assigns Error; only the window sets it.
        /// </summary>
        public enum DialogResult
        {
            Cancel,
            CmmisdkConnect,
            LegacyConnect,
            Error
        }

        public DialogResult SelectComPortViewResult { get; set; }

        public ObservableCollection<string> AvailablePorts { get; private set ; }

        public string SelectedPort { get; set; }

        public bool IsBtnConnect_Enabled { get; private set; }

        public ILegacyInstrumentHandler LegacyHandler { get; private set; }

        private string instrumentName;

        private InstrumentHandlerFactory.CommunicationType communicationType;

        private InstrumentHandler myHandler;

        /// <summary>
        /// Matches COM followed by one to three digits with a nonzero first digit, e.g. COM1 or
        /// COM123.
        /// </summary>
        private Regex _check;

        public SelectComPortViewModel(string instname, InstrumentHandlerFactory.CommunicationType type, InstrumentHandler handler, string defaultComPort)
        {
            this.instrumentName = instname;
            this.communicationType = type;
            this.myHandler = handler;
            this.SelectComPortViewResult = DialogResult.Cancel;
            this.SelectedPort = string.Empty;
            this.AvailablePorts = new ObservableCollection<string>();
            this._check = new Regex(@"(COM[1-9][0-9]?[0-9]?)");

            Initialize(defaultComPort);
        }

        public void Connect(out HashSet<string> notSupportItemList)
        {
            if (communicationType == InstrumentHandlerFactory.CommunicationType.NEW)
            {
                ConnectCmmisdk(out notSupportItemList);
            }
            else
            {
                ConnectLegacy(out notSupportItemList);
            }
        }

        /// <summary>
        /// Closes any existing connection first. The port number is the first run of digits in
        /// SelectedPort, so 'COM12: USB Serial Port (COM12)' gives 12. If there are no digits, it
        /// throws FormatException before connecting. The result becomes CmmisdkConnect only after
        /// connecting and loading both succeed.
        /// </summary>
        public void ConnectCmmisdk(out HashSet<string> notSupportItemList)
        {
            notSupportItemList = new HashSet<string>();
            if (this.myHandler.IsConnected)
            {
                this.myHandler.Disconnect(myHandler.ConnectedInstInfo.ComPort);
            }

            var regex = new Regex(@"(\d+)");
            var match = regex.Match(this.SelectedPort);

            int i = 0;
            if (match.Success)
            {
                i = int.Parse(match.Groups[0].Value);
            }
            else
            {
                throw new FormatException("COMPort int parse error");
            }

            this.myHandler.Connect(i);
            this.myHandler.LoadInstrumentInfoAndSettings();
            notSupportItemList = this.myHandler.NotSupportItemList;
            
            this.SelectComPortViewResult = DialogResult.CmmisdkConnect;
        }

        /// <summary>
        /// Drops any earlier legacy handler, creates one from the instrument name and connects it
        /// on the COM token from SelectedPort, e.g. 'COM12'. The not-supported set returned here is
        /// always empty.
        /// </summary>
        public void ConnectLegacy(out HashSet<string> notSupportItemList)
        {
            notSupportItemList = new HashSet<string>();
            try
            {
                this.InitializeLegacyHandler();
                this.LegacyHandler = InstrumentHandlerFactory.Create(this.instrumentName);

                var match = this._check.Match(this.SelectedPort);
                var comport = match.Value;

                this.LegacyHandler.Connect(new SerialSensorArg() { ComPort = comport });
                // Set before settings load; if loading throws, the window's catch replaces it with
                // Error.
                this.SelectComPortViewResult = DialogResult.LegacyConnect;
                this.LegacyHandler.LoadInstrumentInfoAndSettings();
            }
            catch
            {
                // Leaves no handler behind after a failed attempt, then rethrows for the window to
                // report.
                this.InitializeLegacyHandler();
                throw;
            }
        }

        public bool IsNewInstrumentConnected()
        {
            return this.SelectComPortViewResult == DialogResult.CmmisdkConnect;
        }

        public bool IsLegacyInstrumentConnected()
        {
            return this.SelectComPortViewResult == DialogResult.LegacyConnect;
        }

        /// <summary>
        /// Does nothing when no legacy handler exists.
        /// </summary>
        private void InitializeLegacyHandler()
        {
            if (this.LegacyHandler != null)
            {
                this.LegacyHandler.Disconnect();
                this.LegacyHandler = null;
            }
        }

        private void Initialize(string defaultComPort)
        {
            this.LoadPortItems(defaultComPort);
            if (this.AvailablePorts.Count > 0)
            {
                this.IsBtnConnect_Enabled = true;
                return;
            }
            this.IsBtnConnect_Enabled = false;
        }

        /// <summary>
        /// Returns with nothing listed when the serial port API reports no ports. Otherwise the
        /// entries come from the device query, and the first entry is selected unless
        /// defaultComPort exactly equals one of them.
        /// </summary>
        private void LoadPortItems(string defaultComPort)
        {
            IEnumerable<string> names = SerialPort.GetPortNames().Distinct();

            //load GetPortNames
            if (names == null || names.Count() <= 0)
            {
                return;
            }

            List<string> list = this.SortPortNames(this.GetPortNames());
            this.SelectedPort = list.FirstOrDefault();
            if (!String.IsNullOrEmpty(defaultComPort) && list.Contains(defaultComPort))
            {
                this.SelectedPort = defaultComPort;
            }

            this.AvailablePorts = new ObservableCollection<string>(list);
        }

        /// <summary>
        /// Keeps the WMI Win32_PnPEntity Name of every device containing a COM token, such as 'USB
        /// Serial Port (COM3)'.
        /// </summary>
        private List<string> GetPortNames()
        {
            ArrayList arrayList = new ArrayList();
            ManagementClass managementClass = new ManagementClass("Win32_PnPEntity");

            foreach (ManagementObject managementObject in managementClass.GetInstances())
            {
                object value = managementObject.GetPropertyValue("Name");

                if (value != null)
                {
                    string text = value.ToString();

                    if (this._check.IsMatch(text))
                    {
                        arrayList.Add(text);
                    }
                }
            }

            if (arrayList.Count > 0)
            {
                List<string> ret = new List<string>();
                foreach (var o in arrayList)
                {
                    ret.Add(o.ToString());
                }
                return ret;
            }
            return new List<string>();
        }

        /// <summary>
        /// Keys each entry by port number so COM2 sorts before COM10, and keeps only the first
        /// device seen for a number. 'USB Serial Port (COM3)' becomes 'COM3: USB Serial Port
        /// (COM3)'.
        /// </summary>
        private List<string> SortPortNames(List<string> names)
        {
            if (names == null)
            {
                return new List<string>();
            }

            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (string str in names)
            {
                Match ma = this._check.Match(str);
                if (ma.Success)
                {
                    int num;

                    // Trimming C, O and M from both ends of 'COM12' leaves '12'.
                    if (int.TryParse(ma.Value.Trim(new char[] { 'C', 'O', 'M' }), out num))
                    {
                        if (!dic.ContainsKey(num))
                        {
                            ma.Value.Trim(new char[] { '(', ')' });
                            dic.Add(num, ma.Value + ": " + str);
                        }
                    }
                }
            }
            return dic.OrderBy(x => x.Key).Select(x => x.Value).ToList();
        }
    }
}
