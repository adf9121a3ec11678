/*
 * Builds the WPF settings pages for the CM-16d through the IViewFactory methods, with one fixed
 * _16d viewer class per page and no firmware-version checks. Each method first checks that the
 * passed IInstSettingsViewModel is an InstSettingsViewModel at runtime. All but the
 * display-condition method hand that view model straight to the viewer; the display-condition
 * viewer receives only its MeasureVM. A null argument, or any other implementation, falls through
 * to an ArgumentNullException.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI.Factory
{
    /// <summary>
    /// Concrete factory for CM-16d
    /// </summary>
    public class CM16dViewFactory : IViewFactory
    {
        /// <summary>
        /// Create InstSystemSettings View for CM-16d
        /// </summary>
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            // The is test fails both for null and for any IInstSettingsViewModel that is not an
            // InstSettingsViewModel or derived from it, so either case skips to the throw below.
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                return new InstSystemSettingsViewer_16d(instSettingsViewModel as InstSettingsViewModel);
            }
            // Thrown without a parameter name or message, and also when the argument is non-null
            // but of another type.
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstMeasurementSettings View for CM-16d
        /// </summary>
        public UserControl CreateInstMeasurementConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                // This measurement method builds InstMeasurementSettingsViewer_16d, while the
                // display-condition method below builds InstMeasurementConditionViewer_16d.
                return new InstMeasurementSettingsViewer_16d(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create Display Condition View for CM-16d
        /// </summary>
        /// <param name="instSettingsViewModel"></param>
        /// <returns></returns>
        public UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                var viewModel = instSettingsViewModel as InstSettingsViewModel;
                // Only the MeasureVM part of the settings view model reaches this viewer, and it
                // is passed on as is.
                return new InstMeasurementConditionViewer_16d(viewModel.MeasureVM);
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstDefaultSettings View
        /// </summary>
        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
                {
                    return new InstDefaultSettingsViewer_16d(instSettingsViewModel as InstSettingsViewModel);
                }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstGroupSettings View
        /// </summary>
        public UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                return new InstGroupSettingsViewer_16d(instSettingsViewModel as InstSettingsViewModel);          
            }
            throw new System.ArgumentNullException();
        }

        /// <summary>
        /// Create InstUserSettings View for CM-16d
        /// </summary>
        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                return new InstUserIndexSettingsViewer_16d(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }
    }
}
