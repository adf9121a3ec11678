/*
 * Builds the CM-26d settings pages, picking a page variant by comparing the connected instrument's
 * firmware version against fixed thresholds. Each method accepts only the concrete
 * InstSettingsViewModel. Anything else, including a non-null view model of another type, ends in
 * ArgumentNullException. Version-dependent methods read GetInstrumentInfo.Version through
 * FirmwareVersion.Parse and replace any failure with an exception whose message is the key
 * "ID_ERROR_CONNECT". The display condition page receives only the view model's MeasureVM. The
 * factory holds no fields, so calls do not depend on each other or on call order.
 */
using System.Windows;
using System.Windows.Controls;
using Control;

namespace UI.Factory
{
    /// <summary>
    /// Concrete factory for CM-26d
    /// </summary>
    public class CM26dViewFactory : IViewFactory
    {
        /// <summary>
        /// Create InstSystemSettings View
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            // Version rules match the CM-26dG factory: below 1.30 gets V1_2, and 1.30 or later
            // gets V1_3.
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                // The as cast cannot yield null here, because the is check above already matched
                // this exact type.
                InstSettingsViewModel viewModel = instSettingsViewModel as InstSettingsViewModel;

                // Parse or cast failures surface as "ID_ERROR_CONNECT" rather than the underlying
                // exception.
                try
                {
                    // Version 1.30 or later
                    if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                    {
                        // Example: 1.25.0000 compares below 1.30.0000 and gets this page.
                        // 1.30.0000 compares equal, not below, so it takes the V1_3 branch.
                        return new InstSystemSettingsViewer_26d_V1_2(viewModel);
                    }
                    else
                    {
                        return new InstSystemSettingsViewer_26d_V1_3(viewModel);
                    }
                }
                catch (System.Exception)
                {
                    // The new exception carries no inner exception, so callers see only the
                    // message key and not the cause.
                    throw new System.Exception("ID_ERROR_CONNECT");
                }
            }

            // Reached both for null and for any other IInstSettingsViewModel implementation.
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
                        // Only versions comparing strictly below 1.20.0000 get V1_1. CompareTo
                        // returns zero for 1.20.0000 itself, so that version gets V1_2.
                        return new InstMeasurementSettingsViewer_26d_V1_1(viewModel);
                    }
                    else
                    {
                        return new InstMeasurementSettingsViewer_26d_V1_2(viewModel);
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
        /// Create Display Condition View for CM-26d
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                var viewModel = instSettingsViewModel as InstSettingsViewModel;
                // No version check and no try block are used here, so exceptions from reading
                // MeasureVM or building the view propagate unchanged.
                return new InstMeasurementConditionViewer_26d(viewModel.MeasureVM);
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstDefaultSettings View for CM-26d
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
                    // Parsed once and compared in ascending order. For example, 1.30.0000 fails
                    // both checks and gets V1_3.
                    FirmwareVersion version = FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version);
                    // The parsed version is reused for both comparisons, but each threshold string
                    // is parsed again on every call.
                    if (version.CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                    {
                        // Versions below 1.20.0000 get the unsuffixed page.
                        return new InstDefaultSettingsViewer_26d(viewModel);
                    }
                    else if (version.CompareTo(FirmwareVersion.Parse("1.30.0000")) < 0)
                    {
                        // Example: 1.20.0000 is not below the first threshold but is below
                        // 1.30.0000, so it lands here.
                        return new InstDefaultSettingsViewer_26d_V1_2(viewModel);
                    }
                    else
                    {
                        return new InstDefaultSettingsViewer_26d_V1_3(viewModel);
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
                // The group page has a single variant for every firmware version, so no parsing or
                // error conversion takes place.
                return new InstGroupSettingsViewer_26d(instSettingsViewModel as InstSettingsViewModel);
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
                    // Below 1.20 uses V1_0. 1.20 and later use V1_2.
                    if (FirmwareVersion.Parse(viewModel.GetInstrumentInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) < 0)
                    {
                        return new InstUserIndexSettingsViewer_26d_V1_0(viewModel);
                    }
                    else
                    {
                        return new InstUserIndexSettingsViewer_26d_V1_2(viewModel);
                    }
                }
                catch (System.Exception)
                {
                    throw new System.Exception("ID_ERROR_CONNECT");
                }
            }
            throw new System.ArgumentNullException();
        }
    }
}
