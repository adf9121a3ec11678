/*
 * Builds the WPF UserControl for each instrument settings page, choosing the control class by
 * comparing the connected instrument's firmware version with fixed thresholds. Each method first
 * requires the concrete InstSettingsViewModel, so null or any other IInstSettingsViewModel raises
 * ArgumentNullException. Where a version is parsed, any exception from parsing, comparing or a
 * control constructor is replaced by a plain Exception with the message ID_ERROR_CONNECT. The
 * methods share no state and can be called in any order.
 */
using System;
using System.Windows.Controls;
using Control;
using UI;

namespace UI.Factory
{
    public class CM23dViewFactory : IViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            // The pattern test rejects null and binds viewModel in one step, and every method in
            // this class starts with the same guard.
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Firmware that compares below 1.20.0000 gets the V1_1 control, and 1.20.0000
                // itself or anything later gets V1_2.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_23d_V1_1(viewModel);
                }
                return new InstSystemSettingsViewer_23d_V1_2(viewModel);
            }
            catch (Exception)
            {
                // The caught exception, including a parse failure of GetInstrumentInfo.Version, is
                // not kept as InnerException, so callers see only the message key.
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
                // This page splits at 1.10.0000: earlier firmware gets V1_0, and 1.10.0000 or
                // later gets V1_1.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new InstMeasurementSettingsViewer_23d_V1_0(viewModel);
                }
                return new InstMeasurementSettingsViewer_23d_V1_1(viewModel);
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

            // There is no version check and no try block here, so exceptions from this constructor
            // reach the caller unchanged, and the control gets only the MeasureVM sub-view model.
            return new InstMeasurementConditionViewer_23d(viewModel.MeasureVM);
        }

        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Uses the same 1.10.0000 threshold as the measurement page, and only the newer
                // branch has a version suffix.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new InstDefaultSettingsViewer_23d(viewModel);
                }

                return new InstDefaultSettingsViewer_23d_V1_1(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            // One control serves every firmware version, and its constructor exceptions are not
            // rewrapped.
            return new InstGroupSettingsViewer_23d(viewModel);
        }

        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Firmware below 1.10.0000 gets V1_0, and everything else gets V1_2, including
                // versions past 1.20.0000.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new InstUserIndexSettingsViewer_23d_V1_0(viewModel);
                }
                return new InstUserIndexSettingsViewer_23d_V1_2(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }
    }
}
