/*
 * Maps each settings page to a WPF UserControl class for the connected instrument, using firmware
 * thresholds of 1.20.0000 and 1.30.0000. Methods require the concrete InstSettingsViewModel and
 * throw ArgumentNullException for null or another implementation. The version-dependent methods
 * wrap all their work in a try block that turns any exception into one with the message
 * ID_ERROR_CONNECT. The display and group pages build a single control with no version check and
 * let exceptions pass through.
 */
using System;
using System.Windows.Controls;
using Control;
using UI;

namespace UI.Factory
{
    public class CM25dViewFactory : IViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            try
            {
                // The system page splits at 1.30.0000, not 1.20.0000: earlier firmware gets V1_2,
                // and later firmware gets V1_3.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_25d_V1_2(viewModel);
                }
                return new InstSystemSettingsViewer_25d_V1_3(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstMeasurementConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // The measurement page splits at 1.20.0000, giving V1_1 below it and V1_2 at or
                // above it.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstMeasurementSettingsViewer_25d_V1_1(viewModel);
                }
                return new InstMeasurementSettingsViewer_25d_V1_2(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            // Passes only MeasureVM, and exceptions from this constructor are not rewrapped.
            return new InstMeasurementConditionViewer_25d(viewModel.MeasureVM);
        }

        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            try
            {
                // The version is parsed once for both comparisons, which are checked from the
                // lowest threshold up.
                FirmwareVersion firm = FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version);

                // Firmware below 1.20.0000 gets the unsuffixed control, firmware from 1.20.0000 up
                // to 1.30.0000 gets V1_2, and 1.30.0000 or later gets V1_3.
                if (firm.CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstDefaultSettingsViewer_25d(viewModel);
                }

                else if (firm.CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                {
                    return new InstDefaultSettingsViewer_25d_V1_2(viewModel);
                }
                else
                {
                    return new InstDefaultSettingsViewer_25d_V1_3(viewModel);
                }
            }
            catch (Exception)
            {
                // Only the message key is thrown, and the original exception is not attached.
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            // One control serves every firmware version.
            return new InstGroupSettingsViewer_25d(viewModel);
        }

        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Firmware below 1.20.0000 gets V1_0, and the rest gets V1_2.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstUserIndexSettingsViewer_25d_V1_0(viewModel);
                }
                return new InstUserIndexSettingsViewer_25d_V1_2(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }
    }
}
