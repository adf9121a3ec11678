/*
 * Implements IViewFactory for InstSettingsViewModel_M6, choosing versioned controls by the
 * thresholds 1.10.0000 and 1.20.0000. A null or non-M6 view model throws ArgumentNullException,
 * except in the parametric default viewer, which throws ArgumentException. The group and
 * user-index pages throw NotSupportedException for any input. Versioned methods turn any exception
 * in their try block into one with the message ID_ERROR_CONNECT.
 */
using System;
using System.Windows.Controls;
using Control;

namespace UI.Factory
{
    public class CMM6ViewFactory : IViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel_M6 viewModel))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // The version is parsed once and compared from the lowest threshold up, so
                // firmware between 1.10.0000 and 1.20.0000 gets V1_1 and anything from 1.20.0000
                // on gets V1_2.
                FirmwareVersion firm = FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version);

                if (firm.CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_M6_V1_0(viewModel);
                }

                else if (firm.CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                {
                    return new InstSystemSettingsViewer_M6_V1_1(viewModel);
                }
                return new InstSystemSettingsViewer_M6_V1_2(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstMeasurementConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel_M6 viewModel))
            {
                throw new ArgumentNullException();
            }
            // One control serves every firmware version, and its exceptions are not rewrapped.
            return new InstMeasurementSettingsViewer_M6(viewModel);
        }

        public UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel_M6 viewModel))
            {
                throw new ArgumentNullException();
            }
            try
            {
                FirmwareVersion firm = FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version);

                // This page splits at 1.10.0000, giving V1_0 below it and V1_1 at or above it.
                if (firm.CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new InstDisplayConditionViewer_M6_V1_0(viewModel);
                }

                return new InstDisplayConditionViewer_M6_V1_1(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel_M6 viewModel))
            {
                throw new ArgumentNullException();
            }
            return new InstDefaultSettingsViewer_M6(viewModel.DefaultVM);
        }

        /// <summary>
        /// This method is not part of IViewFactory, so callers need a CMM6ViewFactory reference to
        /// reach it.
        /// </summary>
        public UserControl CreateInstDefualtSettingsParametricViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (!(instSettingsViewModel is InstSettingsViewModel_M6 viewModel))
            {
                throw new ArgumentException();
            }

            return new InstDefaultSettingsParametricViewer_M6(viewModel.DefaultVM);
        }

        public UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            // Throws without looking at the argument, so even a valid M6 view model is refused.
            throw new NotSupportedException();
        }

        public UserControl CreateDataOutputViewer(DataOutputViewModel_M6 viewModel)
        {
            try
            {
                // Reads the version from the data-output view model's own FirmwareVersion string
                // instead of GetInstrumentInfo. A null viewModel also ends up as the
                // ID_ERROR_CONNECT exception.
                if (FirmwareVersion.Parse(viewModel.FirmwareVersion).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
                {
                    return new DataOutputViewer_M6_V1_0(viewModel);
                }
                return new DataOutputViewer_M6_V1_1(viewModel);
            }
            catch (Exception)
            {
                throw new Exception("ID_ERROR_CONNECT");
            }
        }

        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            // Refused in the same way as the group page.
            throw new NotSupportedException();
        }
    }
}
