/*
 * Declares the six settings-page builders that the version-aware factories implement, each taking
 * the abstract view model and returning a WPF UserControl. The implementations here cast to a
 * concrete type and may refuse a page with NotSupportedException.
 */
using System.Windows.Controls;
using UI;

namespace UI.Factory
{
    public interface IViewFactory
    {
        UserControl CreateInstSystemSettingsViewer(IInstSettingsViewModel instSettingsViewModel);
        UserControl CreateInstMeasurementConditionViewer(IInstSettingsViewModel instSettingsViewModel);
        UserControl CreateInstDisplayConditionViewer(IInstSettingsViewModel instSettingsViewModel);
        UserControl CreateInstDefaultSettingsViewer(IInstSettingsViewModel instSettingsViewModel);
        UserControl CreateInstGroupSettingsViewer(IInstSettingsViewModel instSettingsViewModel);
        UserControl CreateInstUserIndexSettingsViewer(IInstSettingsViewModel instSettingsViewModel);
    }
}
