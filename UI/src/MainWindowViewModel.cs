using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using UI.Properties;
using UI.Factory;
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using static Control.InstrumentHandlerFactory;

namespace UI
{
    /// <summary>
    /// Coordinates connection dialogs and builds the model-specific pages. Handlers on two paths:
    /// myHandler for NEW instruments, legacyHandler for LEGACY ones, with
    /// connectedCommunicationType recording which one is in use.
    /// </summary>
    public class MainWindowViewModel
    {
        public AppSettings AppSettings { get; set; }
        private InstrumentHandler myHandler;

        private InstrumentInfoViewModel instInfoViewModel;
        private DataOutputViewModel dataOutputViewModel;
        private DataOutputViewModel_M6 dataOutputViewModel_M6;

        public IInstSettingsViewModel InstSettingsViewModel { get; set; }

        public RemoteControlViewModel RemoteControlViewModel { get; set; }

        public CalibPlateDataWriteViewModel CalibPlateDataWriteViewModel { get; set; }
        public CalibPlateDataWriteViewModel_M6 CalibPlateDataWriteViewModel_M6 { get; set; }

        public WirelessSettingsViewModel WirelessSettingsViewModel { get; set; }

        public MainWindowViewModel(InstrumentHandler handler)
        {
            this.myHandler = handler;
            AppSettings = new AppSettings();
        }

        public ConnectedInstInfo GetInstrumentInfo
        {
            get
            {
                return myHandler.ConnectedInstInfo;
            }
        }

        /// <summary>
        /// Get Connected Instrumnet Name
        /// </summary>
        /// <returns></returns>
        public string GetConnectedInstName()
        {
            // Returns an empty string when neither dialog path has set a connection type, so
            // callers must cope with an empty name.
            if (connectedCommunicationType == CommunicationType.NEW)
            {
                // The cast assumes the NEW handler's info is always a ConnectableInstInfo; any
                // other type throws InvalidCastException here.
                return myHandler.ConnectedInstInfo.InstName;
            }

            if (connectedCommunicationType == CommunicationType.LEGACY)
            {
                // legacyHandler is set only by OpenSelectComPortView and cleared by Disconnect, so
                // after a disconnect this line throws.
                return legacyHandler.ConnectedInstInfo().InstName;
            }
            return string.Empty;
        }

        public void LoadInstInfoandSettings()
        {
            myHandler.LoadInstrumentInfoAndSettings();
        }

        /// <summary>
        /// Note that the method has the potential to return true but the connected instrument may be a legacy instrument.
        /// </summary>
        /// <returns></returns>
        public Boolean OpenCommunicationView()
        {
            // Stays false on every cancel path, so the saved default connection is left unchanged
            // unless a connection succeeds.
            Boolean selectNewInstrument = false;
            // Note the extra logic as the instrument may not have been connected and the values would be null.
            // Cater for the 'First Time' case where the user would not have connected before as well as the
            // scenario where the comm port was not found because the instrument is disconnected.
            string defaultInstrmentType = AppSettings.GetDefaultInstrumentType();
            string defaultComPort = AppSettings.GetDefaultComPort();

            // The true flag and empty name open the general list, whereas ReOpenCommunicationView
            // passes false and one instrument name.
            CommunicationViewModel communicationViewModel = new CommunicationViewModel(myHandler, true, "");

            // With no connectable instruments listed, the communication dialog is skipped and the
            // user goes straight to choosing a model.
            if (communicationViewModel.ConnectableInstItems.Count > 0)
            {

                var communicationView = new CommunicationView(communicationViewModel)
                {
                    Owner = Application.Current.MainWindow
                };
                communicationView.ShowDialog();

                if (communicationViewModel.IsOtherInstrumentSelected())
                {
                    // The user asked for a different model, so the result comes from the model and
                    // port dialogs, which also rewrite both defaults through ref.
                    selectNewInstrument = OpenSelectInstrumentTypeView(ref defaultInstrmentType, ref defaultComPort);
                }
                else if (communicationViewModel.IsNewInstrumentConnected())
                {
                    connectedCommunicationType = CommunicationType.NEW;
                    // InstItemIndex must be a valid index into ConnectableInstItems when
                    // IsNewInstrumentConnected is true, or this throws.
                    defaultInstrmentType = communicationViewModel.ConnectableInstItems[communicationViewModel.InstItemIndex].InstName;
                    // A NEW instrument reached from the list needs no COM port, so the stored port
                    // is cleared.
                    defaultComPort = string.Empty;
                    selectNewInstrument = true;
                }
            }
            else
            {
                selectNewInstrument = OpenSelectInstrumentTypeView(ref defaultInstrmentType, ref defaultComPort);
            }
            
            // As we may only connect to an instrument after this method is called, we need to save the instrument type here.
            if (selectNewInstrument)
            {
                // Saved only on success, so a cancelled or failed attempt keeps the last working
                // connection as the default.
                AppSettings.SetDefaultCommunicationInfo(defaultInstrmentType, defaultComPort);
            }

            return selectNewInstrument;
        }

        /// <summary>
        /// Returns true only when a connection succeeded. The ref arguments are overwritten only in
        /// that case and are left untouched on cancel or failure.
        /// </summary>
        public Boolean OpenSelectInstrumentTypeView(ref string defaultInstrumentType, ref string defaultComPort)
        {
            bool openSelectInstrumentTypeComPort = false;

            SelectInstrumentTypeViewModel selectInstrumentTypeViewModel = new SelectInstrumentTypeViewModel(defaultInstrumentType);
            var selectInstrumentTypeView = new SelectInstrumentTypeView(selectInstrumentTypeViewModel)
            {
                Owner = Application.Current.MainWindow,
            };
            selectInstrumentTypeView.ShowDialog();

            // DialogResult is a nullable bool in WPF, and closing the dialog without confirming
            // leaves it null, which is treated as cancel.
            if (!(selectInstrumentTypeView.DialogResult ?? false))
            {
                return false;
            }

            // A NEW instrument on a wired link is picked from the communication list filtered by
            // model. Bluetooth, and every LEGACY model, needs an explicit port.
            if ((selectInstrumentTypeViewModel.SelectedInstrumentType.CommunicationType == CommunicationType.NEW) && !(selectInstrumentTypeViewModel.IsConnectViaBluetooth))
            {
                openSelectInstrumentTypeComPort = ReOpenCommunicationView(selectInstrumentTypeViewModel.SelectedInstrumentType.InstrumentName);

                if (openSelectInstrumentTypeComPort)
                {
                    defaultInstrumentType = selectInstrumentTypeViewModel.SelectedInstrumentType.InstrumentName;
                    // A wired NEW connection has no port to remember, so an empty port is stored.
                    defaultComPort = string.Empty;
                }
            }
            else
            {
                openSelectInstrumentTypeComPort = OpenSelectComPortView(selectInstrumentTypeViewModel.SelectedInstrumentType.InstrumentName, selectInstrumentTypeViewModel.SelectedInstrumentType.CommunicationType, ref defaultComPort);
                if (openSelectInstrumentTypeComPort)
                {
                    defaultInstrumentType = selectInstrumentTypeViewModel.SelectedInstrumentType.InstrumentName;
                }
            }
            return openSelectInstrumentTypeComPort;
        }

        public bool ReOpenCommunicationView(string instrumentName)
        {
            CommunicationViewModel communicationViewModel = new CommunicationViewModel(myHandler, false, instrumentName);
            var communicationView = new CommunicationView(communicationViewModel)
            {
                Owner = Application.Current.MainWindow
            };
            communicationView.ShowDialog();

            if (communicationViewModel.IsNewInstrumentConnected())
            {
                connectedCommunicationType = CommunicationType.NEW;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Open view allow to the user to select port number.
        /// This view will open in the follwoing cases :
        /// ●COM port or BlueTooth port is selected.
        /// ●COM port is not avaiable when it is selected on the dialog of selecting model name.
        /// ●After the user reselects model when the user cannot select the instrument.
        /// </summary>
        /// <returns>True will be returned if the communication with the selected instrument succeeds. Otherwise false.</returns>
        public Boolean OpenSelectComPortView(string instrumentName, CommunicationType communicationType, ref string defaultComPort)
        {
            // defaultComPort is passed in so the dialog can preselect the last port used.
            SelectComPortViewModel selectComPortViewModel = new SelectComPortViewModel(instrumentName, communicationType, myHandler, defaultComPort);
            var selectComPortView = new SelectComPortView(selectComPortViewModel)
            {
                Owner = Application.Current.MainWindow
            };
            selectComPortView.ShowDialog();
		    
            // In Winform this would be DialogResult = true or false. 
            // However in WPF it is DialogResult = boolean? which means it can be true or false or NULL.
            // When the Cancel button is clicked the form returns with the value NULL hence this approach.
            if (selectComPortViewModel.IsLegacyInstrumentConnected())
            {
                connectedCommunicationType = CommunicationType.LEGACY;
                legacyHandler = selectComPortViewModel.LegacyHandler;
                defaultComPort = selectComPortViewModel.SelectedPort;

                return true;
            }
            else if (selectComPortViewModel.IsNewInstrumentConnected())
            {
                connectedCommunicationType = CommunicationType.NEW;
                // Unlike the wired path, a NEW instrument reached through a port keeps that port,
                // so it can be reused next time.
                defaultComPort = selectComPortViewModel.SelectedPort;

                return true;
            }
            return false;
        }

        private ILegacyInstrumentHandler legacyHandler = null;
        private CommunicationType connectedCommunicationType;

        public void OpenDisplayLanguageWindow()
        {
            AppMenuViewModel appMenuViewModel = new AppMenuViewModel(AppSettings);
            DisplayLanguageView window = new DisplayLanguageView(appMenuViewModel)
            {
                Owner = Application.Current.MainWindow
            };

            window.ShowDialog();
            // Null, meaning the window was closed without confirming, counts as cancel and leaves
            // the language setting unchanged.
            if (window.DialogResult ?? false)
            {
                AppSettings.SetLanguageSetting(appMenuViewModel.CultureCode);
            }
        }

        /// <summary>
        /// Disconnect Instrument
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Skips the NEW handler when nothing was connected through it, and asks it to
                // disconnect only while it still reports a connection.
                if (myHandler != null && myHandler.ConnectedInstInfo != null)
                {
                    if (myHandler.IsConnected)
                    {
                        myHandler.Disconnect(myHandler.ConnectedInstInfo.ComPort);
                    }
                }
                
                if (legacyHandler != null)
                {
                    legacyHandler.Disconnect();
                    // Cleared so that later legacy calls cannot reuse a closed handler.
                    legacyHandler = null;
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, so the caller cannot tell whether a disconnect failed.
                TheLogger.Error(e.ToString());
            }
        }

        /// <summary>
        /// Check instrument is connected or not.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return myHandler.IsConnected;
            }
        }

        /// <summary>
        /// Create Instrument Information View
        /// </summary>
        /// <returns></returns>
        public UserControl CreateInstInfoView()
        {
            instInfoViewModel = new InstrumentInfoViewModel(myHandler);
            return new InstrumentInfoViewer(instInfoViewModel);
        }

        /// <summary>
        /// Create Instrument Settings Information View
        /// </summary>
        /// <returns></returns>
        public UserControl CreateInstSettingsPage()
        {
            this.InstSettingsViewModel = new InstSettingsViewModel(myHandler);
            return new InstSettingsViewer(this.InstSettingsViewModel as InstSettingsViewModel);
        }

        /// <summary>
        /// Create Data Output View
        /// </summary>
        /// <returns></returns>
        public UserControl CreateDataOutputPage()
        {
            dataOutputViewModel = new DataOutputViewModel(myHandler);
            return new DataOutputViewer(dataOutputViewModel);
        }

        /// <summary>
        /// Create data output View for CM-M6
        /// </summary>
        /// <returns></returns>
        public UserControl CreateDataOutputPage_M6()
        {
            dataOutputViewModel_M6 = new DataOutputViewModel_M6(myHandler);
            CMM6ViewFactory factory = new CMM6ViewFactory();
            return factory.CreateDataOutputViewer(dataOutputViewModel_M6);
        }

        /// <summary>
        /// Create data output View for CM-700d
        /// </summary>
        /// <returns></returns>
        public UserControl CreateDataOutputPage_700d()
        {
            // The as cast yields null when the legacy handler is not a CM700dInstrumentHandler,
            // and the view model then receives null.
            DataOutputViewModel_700d viewModel = new DataOutputViewModel_700d(legacyHandler as CM700dInstrumentHandler);
            CM700dViewFactory factory = new CM700dViewFactory();
            return factory.CreateDataOutputViewer(viewModel);
        }

        /// <summary>
        /// Create data output View for CM-5
        /// </summary>
        /// <returns></returns>
        public UserControl CreateDataOutputPage_CM5()
        {
            // The as cast yields null when the legacy handler is not a CM5InstrumentHandler.
            DataOutputViewModel_CM5 viewModel = new DataOutputViewModel_CM5(legacyHandler as CM5InstrumentHandler);
            CM5ViewFactory factory = new CM5ViewFactory();
            return factory.CreateDataOutputViewer(viewModel);
        }

        /// <summary>
        /// Create Remote Control View
        /// </summary>
        /// <returns></returns>
        public UserControl CreateRemoteControlPage()
        {
            this.RemoteControlViewModel = new RemoteControlViewModel(myHandler);
            return new RemoteControlViewer(this.RemoteControlViewModel);
        }

        /// <summary>
        /// Create Remote Control View for CM-M6
        /// </summary>
        /// <returns></returns>
        public UserControl CreateRemoteControlPage_M6()
        {
            this.RemoteControlViewModel = new RemoteControlViewModel(myHandler);
            return new RemoteControlViewer_M6(this.RemoteControlViewModel);
        }
        public UserControl CreateRemoteControlPage_17d()
        {
            this.RemoteControlViewModel = new RemoteControlViewModel(myHandler);
            return new RemoteControlViewer_17d(this.RemoteControlViewModel);
        }

        public UserControl CreateRemoteControlPage_16d()
        {
            this.RemoteControlViewModel = new RemoteControlViewModel(myHandler);
            return new RemoteControlViewer_16d(this.RemoteControlViewModel);
        }
        /// <summary>
        /// Create Calibration Plate Data Write View for CM-25cG
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_25cG()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_25cG(this.CalibPlateDataWriteViewModel);
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-26dG
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_26dG()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_26dG(this.CalibPlateDataWriteViewModel);
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-26d
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_26d()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_26d(this.CalibPlateDataWriteViewModel);
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-25d
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_25d()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_25d(this.CalibPlateDataWriteViewModel);
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-23d
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_23d()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_23d(this.CalibPlateDataWriteViewModel);
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-M6
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_M6()
        {
            this.CalibPlateDataWriteViewModel_M6 = new CalibPlateDataWriteViewModel_M6(myHandler);
            return new CalibPlateDataWriteViewer_M6(this.CalibPlateDataWriteViewModel_M6);
        }

        /// <summary>
        /// Create Instrument Settings View for CM-M6
        /// </summary>
        /// <returns></returns>
        public UserControl CreateInstSettingsPage_M6()
        {
            this.InstSettingsViewModel = new InstSettingsViewModel_M6(myHandler);
            // The CM-M6 page reuses the common InstSettingsViewer with the M6 view model.
            return new InstSettingsViewer(this.InstSettingsViewModel as InstSettingsViewModel_M6);
        }

        /// <summary>
        /// Create Instrument Settings View for CM-700d
        /// </summary>
        /// <returns></returns>
        public UserControl CreateInstSettingsPage_700d()
        {
            InstSettingsViewModel_700d viewModel = new InstSettingsViewModel_700d(legacyHandler as CM700dInstrumentHandler);
            InstSettingsViewer_700d viewer = new InstSettingsViewer_700d(viewModel);
            return viewer;
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-700d
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_700d()
        {
            CalibPlateDataWriteViewModel_700d viewModel = new CalibPlateDataWriteViewModel_700d(legacyHandler as CM700dInstrumentHandler);
            CalibPlateDataWriteViewer_700d viewer = new CalibPlateDataWriteViewer_700d(viewModel);
            return viewer;
        }

        /// <summary>
        /// Create Instrument Settings View for CM-5
        /// </summary>
        /// <returns></returns>
        public UserControl CreateInstSettingsPage_CM5()
        {
            InstSettingsViewModel_CM5 viewModel = new InstSettingsViewModel_CM5(legacyHandler as CM5InstrumentHandler);
            InstSettingsViewer_CM5 viewer = new InstSettingsViewer_CM5(viewModel);
            return viewer;
        }

        /// <summary>
        /// Create Calibration Plate Data Write View for CM-5
        /// </summary>
        /// <returns></returns>
        public UserControl CreateCalibPlateDataWritePage_CM5()
        {
            CalibPlateDataWriteViewModel_CM5 viewModel = new CalibPlateDataWriteViewModel_CM5(legacyHandler as CM5InstrumentHandler);
            CalibPlateDataWriteViewer_CM5 viewer = new CalibPlateDataWriteViewer_CM5(viewModel);
            return viewer;
        }
        public UserControl CreateCalibPlateDataWritePage_17d()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_17d(this.CalibPlateDataWriteViewModel);
        }
        public UserControl CreateCalibPlateDataWritePage_16d()
        {
            this.CalibPlateDataWriteViewModel = new CalibPlateDataWriteViewModel(myHandler);
            return new CalibPlateDataWriteViewer_16d(this.CalibPlateDataWriteViewModel);
        }
        public void ApplyStConfigSetting(ref List<string> errorMessageList)
        {
            // Needs one of the CreateInstSettingsPage methods to have run first, or
            // InstSettingsViewModel is null. Errors are added to the caller's list.
            InstSettingsViewModel.ApplySettings(ref errorMessageList);
        }
        #region Legacy
        public UserControl CreateLegacyInstInfoView_CM700d()
        {
            // Valid only after a LEGACY connection, because legacyHandler is null otherwise.
            InstrumentInfoViewModel_700d viewModel = new InstrumentInfoViewModel_700d(legacyHandler.ConnectedInstInfo());
            InstrumentInfoViewer_700d viewer = new InstrumentInfoViewer_700d(viewModel);
            return viewer;
        }
        public UserControl CreateLegacyInstInfoView_CM5()
        {
            InstrumentInfoViewModel_CM5 viewModel = new InstrumentInfoViewModel_CM5(legacyHandler.ConnectedInstInfo());
            InstrumentInfoViewer_CM5 viewer = new InstrumentInfoViewer_CM5(viewModel);
            return viewer;
        }
        // Load the Instrument Information and Settings.
        public void LoadLegacyInstInfoandSettings()
        {
            legacyHandler.LoadInstrumentInfoAndSettings();
        }
        #endregion

        /// <summary>
        /// Create Wireless Settings View
        /// </summary>
        /// <returns></returns>
        public UserControl CreateWirelessSettingsPage()
        {
            WirelessSettingsViewModel = new WirelessSettingsViewModel(myHandler);
            return new WirelessSettingsViewer(WirelessSettingsViewModel);
        }
    }
}
