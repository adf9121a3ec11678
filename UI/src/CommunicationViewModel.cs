/*
 * Holds the state behind the communication dialog. On construction it asks the InstrumentHandler
 * for connectable instruments, can keep only those whose name begins with a given instrument name
 * and "(", and works out which buttons are enabled. Connect first drops any existing connection,
 * then connects to the selected entry's ComPort and loads that instrument's info and settings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Control;

namespace UI
{
    public class CommunicationViewModel
    {
        // Const value
        public enum DialogResult
        {
            Cancel,
            CmmisdkConnect,
            OtherInstrument,
            Error,
        }

        #region public property
        public DialogResult CommunicationViewResult { get; set; }
        public InstrumentHandler MyHandler { get; set; }
        public ObservableCollection<ConnectableInstInfo> ConnectableInstItems { get; private set; }
        /// <summary>
        /// Starts at 0, and Connect needs it to point at an existing entry of ConnectableInstItems.
        /// </summary>
        public int InstItemIndex { get; set; }
        public bool IsBtnConnect_Enabled { get; private set; }
        public bool IsBtnOtherInstrument_Enabled { get; private set; }
        /// <summary>
        /// Cancel is enabled exactly when the other-instrument button is not, so only one of the
        /// two is ever enabled.
        /// </summary>
        public bool IsBtnCancel_Enabled { get { return !IsBtnOtherInstrument_Enabled; } }
        #endregion

        public CommunicationViewModel(InstrumentHandler handler, bool isBtnOtherInstrument_Enabled = false, string instrumentName = "")
        {
            MyHandler = handler;
            CommunicationViewResult = DialogResult.Cancel;
            Initialize(isBtnOtherInstrument_Enabled, instrumentName);
        }

        public void Connect()
        {
            // The old port is closed before the new one is opened.
            if (MyHandler.IsConnected)
            {
                MyHandler.Disconnect(MyHandler.ConnectedInstInfo.ComPort);
            }

            MyHandler.Connect(ConnectableInstItems[InstItemIndex].ComPort);
            // Runs only if the connect call returns, and exceptions from either call pass to the
            // caller.
            MyHandler.LoadInstrumentInfoAndSettings();
        }

        public bool IsNewInstrumentConnected()
        {
            return CommunicationViewResult == DialogResult.CmmisdkConnect;
        }

        public bool IsOtherInstrumentSelected()
        {
            return CommunicationViewResult == DialogResult.OtherInstrument;
        }

        #region Private method

        private void Initialize(bool isBtnOtherInstrument_Enabled, string instrumentName)
        {
            LoadConnectableInstItems(instrumentName);
            InstItemIndex = 0;
            // Connect is enabled only when at least one instrument passed the filter.
            if (0 < ConnectableInstItems.Count)
            {
                IsBtnConnect_Enabled = true;
            }
            else
            {
                IsBtnConnect_Enabled = false;
            }
            IsBtnOtherInstrument_Enabled = isBtnOtherInstrument_Enabled;

        }

        private void LoadConnectableInstItems(string instrumentName)
        {
            // Afterwards the cursor is set to the arrow, not back to what it was before.
            Mouse.OverrideCursor = Cursors.Wait;
            ConnectableInstItems = new ObservableCollection<ConnectableInstInfo>();
            List<ConnectableInstInfo> items = MyHandler.GetConnectableInstInfoList();
            for (int i = 0; i < items.Count; i++)
            {
                // A null or empty name keeps every item; otherwise the name plus "(" must begin
                // InstName. For example, "ABC" keeps "ABC(COM3)" but drops "ABC2(COM4)" and
                // "XABC(COM5)".
                if (string.IsNullOrEmpty(instrumentName) || 0 == items[i].InstName.IndexOf(instrumentName + "("))
                {
                    ConnectableInstItems.Add(items[i]);
                }
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion
    }
}
