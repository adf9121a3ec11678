/*
 * Creates CM-26dG settings pages. For the system, measurement, default and user-index pages, it
 * chooses among viewer classes by the firmware version that the view model reads from the
 * connected instrument. The version string is parsed with FirmwareVersion and compared against
 * fixed thresholds, with 1.20.0000 and 1.30.0000 as the split points. The display-condition and
 * group pages each have a single viewer. Any failure inside a version branch is replaced by an
 * exception whose message is ID_ERROR_CONNECT, and a view model that is null or not an
 * InstSettingsViewModel ends in ArgumentNullException.
 */
using System.Windows;
using System.Windows.Controls;
using Control;

namespace UI.Factory
{
    /// <summary>
    /// Concrete factory for CM-26dG
    /// </summary>
    public class CM26dGViewFactory : IViewFactory
    {
        /// <summary>
        /// Create InstSystemSettings View
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                InstSettingsViewModel viewModel = instSettingsViewModel as InstSettingsViewModel;

                // The try covers reading GetInstrumentInfo.Version, parsing both versions and
                // constructing the chosen viewer, so an exception from any of these is rethrown as
                // the same generic error.
                try
                {
                    // Version 1.30 or later
                    if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                    {
                        // CompareTo below zero means the reported version precedes 1.30.0000. For
                        // example, an instrument reporting 1.25.0000 gets this V1_2 viewer, while
                        // 1.30.0000 itself selects V1_3.
                        return new InstSystemSettingsViewer_26dG_V1_2(viewModel);
                    }
                    else
                    {
                        return new InstSystemSettingsViewer_26dG_V1_3(viewModel);
                    }
                }
                catch (System.Exception)
                {
                    // The caught exception is not attached as an inner exception, so callers see
                    // only this message string.
                    throw new System.Exception("ID_ERROR_CONNECT");
                }
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstMeasurementSettings View
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstMeasurementConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                InstSettingsViewModel viewModel = instSettingsViewModel as InstSettingsViewModel;

                try
                {
                    // Version 1.20 or later
                    if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                    {
                        // Versions before 1.20.0000 get the V1_1 measurement viewer; 1.20.0000 and
                        // later get V1_2.
                        return new InstMeasurementSettingsViewer_26dG_V1_1(viewModel);
                    }
                    else
                    {
                        return new InstMeasurementSettingsViewer_26dG_V1_2(viewModel);
                    }
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ID_ERROR_CONNECT");
                }
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create Display Condition View for CM-26dG
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                var viewModel = instSettingsViewModel as InstSettingsViewModel;
                // A single viewer serves every firmware version and is built from MeasureVM only,
                // so no version lookup or error wrapping happens here.
                return new InstMeasurementConditionViewer_26dG(viewModel.MeasureVM);
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstDefaultSettings View
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                InstSettingsViewModel viewModel = instSettingsViewModel as InstSettingsViewModel;

                try
                {
                    // The version is parsed once and reused for both comparisons below.
                    FirmwareVersion version = FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version);
                    if (version.CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                    {
                        // There are three bands. Below 1.20.0000 gives this unsuffixed viewer,
                        // from 1.20.0000 up to but not including 1.30.0000 gives V1_2, and
                        // 1.30.0000 or later gives V1_3. A reported 1.20.0000 therefore lands in
                        // V1_2.
                        return new InstDefaultSettingsViewer_26dG(viewModel);
                    }
                    else if (version.CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                    {
                        return new InstDefaultSettingsViewer_26dG_V1_2(viewModel);
                    }
                    else
                    {
                        return new InstDefaultSettingsViewer_26dG_V1_3(viewModel);
                    }
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ID_ERROR_CONNECT");
                }
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstGroupSettings View
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                // Group settings have one 26dG viewer regardless of firmware version.
                return new InstGroupSettingsViewer_26dG(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstUserIndexSettings View
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                InstSettingsViewModel viewModel = instSettingsViewModel as InstSettingsViewModel;

                try
                {
                    // This uses the same 1.20.0000 split as the measurement page: earlier firmware
                    // gets V1_0, and that version or later gets V1_2.
                    if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                    {
                        return new InstUserIndexSettingsViewer_26dG_V1_0(viewModel);
                    }
                    else
                    {
                        return new InstUserIndexSettingsViewer_26dG_V1_2(viewModel);
                    }
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ID_ERROR_CONNECT");
                }
            }
            // Reached only when the type test fails; version problems inside the branch surface as
            // ID_ERROR_CONNECT instead.
            throw new System.ArgumentNullException();
        }
    }
}
