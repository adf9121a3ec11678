/*
 * Builds the settings and data-output controls for InstSettingsViewModel_700d without any firmware
 * version checks. The measurement and default pages first load a dictionary on the matching
 * sub-view model, then construct the main viewer from the whole view model.
 */
using System;
using System.Windows.Controls;
using Control;

namespace UI.Factory
{
    public class CM700dViewFactory
    {
        public UserControl CreateInstSystemSettingsViewer(InstSettingsViewModel_700d instSettingsViewModel)
        {
            if (instSettingsViewModel == null)
            {
                throw new ArgumentNullException();
            }
            return new InstSystemSettingsViewer_700d(instSettingsViewModel);
        }

        public UserControl CreateInstMeasurementConditionViewer(InstSettingsViewModel_700d instSettingsViewModel)
        {
            // A null view model or a null MeasureVM throws before anything is loaded.
            if (instSettingsViewModel == null || instSettingsViewModel.MeasureVM == null)
            {
                throw new ArgumentNullException();
            }
            // This runs before the viewer is constructed, on the same view model that is then
            // passed to it.
            instSettingsViewModel.MeasureVM.LoadConditionViewDictionary();
            return new InstMeasurementSettingsViewerMain_700d(instSettingsViewModel);
        }

        public UserControl CreateInstDefaultSettingsViewer(InstSettingsViewModel_700d instSettingsViewModel)
        {
            if (instSettingsViewModel == null || instSettingsViewModel.DefaultVM == null)
            {
                throw new ArgumentNullException();
            }
            // The tolerance dictionary is loaded on DefaultVM before the default viewer is built.
            instSettingsViewModel.DefaultVM.LoadToleranceViewDictionary();
            return new InstDefaultSettingsViewerMain_700d(instSettingsViewModel);
        }

        public UserControl CreateDataOutputViewer(DataOutputViewModel_700d viewModel)
        {
            return new DataOutputViewer_700d(viewModel);
        }
    }
}
