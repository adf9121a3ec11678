/*
 * Creates the settings page controls for one instrument family, choosing among versioned control
 * classes by the connected instrument's firmware version. Each method accepts only the concrete
 * InstSettingsViewModel and throws ArgumentNullException for null or any other implementation,
 * then parses GetInstrumentInfo.Version inside a try block. Any failure there, in parsing or in a
 * control constructor, surfaces as an Exception with the message ID_ERROR_CONNECT. The display and
 * default pages receive the MeasureVM or DefaultVM sub-view models instead of the whole view
 * model. No state is kept between calls.
 */
using System;
using System.Windows.Controls;
using Control;
using UI;

namespace UI.Factory
{
    public class CM25cGViewFactory : IViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            try
            {
                // The version is parsed once and reused for the three comparisons below, which run
                // in ascending order so the first threshold the version falls under decides the
                // control.
                FirmwareVersion firm = FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version);

                // Firmware ordered between 1.20.0000 and 1.30.0000 fails this test and the next,
                // passes the third and gets V1_2, while 1.30.0000 or later falls through to V1_3.
                if (firm.CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_25cG_V1_0(viewModel);
                }
                 else if (firm.CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_25cG_V1_1(viewModel);
                }
               else if (firm.CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_25cG_V1_2(viewModel);
                }
                return new InstSystemSettingsViewer_25cG_V1_3(viewModel);
            }
            catch (Exception)
            {
                // The caught exception is replaced, not kept as InnerException.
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
                // This page splits at 1.20.0000: earlier firmware gets V1_1, and the rest gets
                // V1_2.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstMeasurementSettingsViewer_25cG_V1_1(viewModel);
                }
                return new InstMeasurementSettingsViewer_25cG_V1_2(viewModel);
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
            try
            {
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    // Only the measurement sub-view model is handed to this control.
                    return new InstMeasurementConditionViewer_25cG_V1_1(viewModel.MeasureVM);
                }
                return new InstMeasurementConditionViewer_25cG_V1_2(viewModel.MeasureVM);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }
            try
            {
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    // Default pages are built from DefaultVM, not from the full view model.
                    return new InstDefaultSettingsViewer_25cG_V1_1(viewModel.DefaultVM);
                }
                return new InstDefaultSettingsViewer_25cG_V1_2(viewModel.DefaultVM);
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
            try
            {
                // Uses the same 1.20.0000 threshold as the other pages in this class.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstGroupSettingsViewer_25cG_V1_1(viewModel);
                }
                return new InstGroupSettingsViewer_25cG_V1_2(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Below 1.20.0000 the V1_0 control is used even for firmware at or past 1.10.0000,
                // because this page has no V1_1 branch.
                if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstUserIndexSettingsViewer_25cG_V1_0(viewModel);
                }
                return new InstUserIndexSettingsViewer_25cG_V1_2(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }
    }
}
