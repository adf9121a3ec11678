/*
 * Mirrors the CM-16d factory for the CM-17d. Each IViewFactory method casts the argument to
 * InstSettingsViewModel and returns the matching _17d viewer, with no firmware-version branching.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI.Factory
{
    /// <summary>
    /// Concrete factory for CM-17d
    /// </summary>
    public class CM17dViewFactory : IViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            // This is the same runtime type test as in every method here: null, or a different
            // IInstSettingsViewModel implementation, reaches the ArgumentNullException instead of
            // producing a view.
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                return new InstSystemSettingsViewer_17d(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }

        public UserControl CreateInstMeasurementConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                return new InstMeasurementSettingsViewer_17d(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }

        public UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                var viewModel = instSettingsViewModel as InstSettingsViewModel;
                // The display-condition viewer is given only MeasureVM, not the whole settings
                // view model that the other pages receive.
                return new InstMeasurementConditionViewer_17d(viewModel.MeasureVM);
            }
            throw new System.ArgumentNullException();
        }

        public UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
                {
                    return new InstDefaultSettingsViewer_17d(instSettingsViewModel as InstSettingsViewModel);
                }
            throw new System.ArgumentNullException();
        }

        public UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                // Group settings take the whole view model, like the other pages except display
                // condition.
                return new InstGroupSettingsViewer_17d(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }

        public UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel)
        {
            if (instSettingsViewModel is InstSettingsViewModel)
            {
                return new InstUserIndexSettingsViewer_17d(instSettingsViewModel as InstSettingsViewModel);
            }
            throw new System.ArgumentNullException();
        }
    }
}
