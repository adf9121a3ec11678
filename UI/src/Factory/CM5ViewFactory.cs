/*
 * Creates the settings and data-output controls for InstSettingsViewModel_CM5, taking the concrete
 * view model type directly rather than going through IViewFactory. Each settings method rejects
 * null with ArgumentNullException. The system page refuses firmware below 1.20.0000 with
 * FirmVersionNotSupportedException, which is passed on unchanged. Other failures in the versioned
 * methods become an Exception with the message ID_ERROR_CONNECT.
 */
using System;
using System.Windows.Controls;
using Control;

namespace UI.Factory
{
    public class CM5ViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(InstSettingsViewModel_CM5 instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Firmware ordered below 1.20.0000 is refused rather than given an older control,
                // because only V1_2 exists for this page.
                if (FirmwareVersion.Parse(instSettingsViewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    throw new FirmVersionNotSupportedException("ID_ERROR_INSTVERSION");
                }

                return new InstSystemSettingsViewer_CM5_V1_2(instSettingsViewModel);
            }
            catch (Control.FirmVersionNotSupportedException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstMeasuremetSettingsViewer(InstSettingsViewModel_CM5 instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }

            return new InstMeasurementSettingsViewer_CM5(instSettingsViewModel);
        }

        public UserControl CreateInstColorSettingsViewer(InstSettingsViewModel_CM5 instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }

            return new InstColorSettingsViewer_CM5(instSettingsViewModel);
        }

        public UserControl CreateInstDisplaySettingsViewer(InstSettingsViewModel_CM5 instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                // The instrument name is checked first, so a CR5 gets its own display control
                // whatever its firmware, and the version is parsed only for other instruments.
                if (InstrumentHandlerFactory.CR5 == instSettingsViewModel.GetInstrumentInfo.InstName)
                {
                    return new InstDisplaySettingsViewer_CR5(instSettingsViewModel);
                }

               else if (FirmwareVersion.Parse(instSettingsViewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    // Reached only for non-CR5 instruments whose firmware is below 1.10.0000.
                    return new InstDisplaySettingsViewer_CM5_V1_1(instSettingsViewModel);
                }
                return new InstDisplaySettingsViewer_CM5_V1_2(instSettingsViewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstDefaultSettingsViewer(InstSettingsViewModel_CM5 instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }
            // The control is built from the DefaultVM sub-view model, and DefaultVM itself is not
            // checked for null here.
            return new InstDefaultSettingsViewer_CM5(instSettingsViewModel.DefaultVM);
        }

        public UserControl CreateInstUserIndexSettingsViewer(InstSettingsViewModel_CM5 instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }

            return new InstUserIndexSettingsViewer_CM5(instSettingsViewModel);
        }

        public UserControl CreateDataOutputViewer(DataOutputViewModel_CM5 dataOutputViewModel)
        {
            // There is no null check or exception wrapping, so the view model goes straight to the
            // constructor.
            return new DataOutputViewer_CM5(dataOutputViewModel);
        }
    }
}
