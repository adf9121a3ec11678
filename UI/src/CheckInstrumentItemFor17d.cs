/*
 * Instrument-specific rules that keep opacity measurement mode from being combined with the SC_IE
 * specular setting or with SMC mode. Under opacity, RestrictParameter first clears all
 * restrictions and then disables the SMC and manual-average controls. Each change handler resets
 * whichever setting would conflict with the one the user just changed. Switching to opacity turns
 * SMC off and replaces SC_IE with the default. Choosing SC_IE or turning SMC on while in opacity
 * resets the mode to the default.
 */
using System;

namespace UI
{
    /// <summary>
    ///  測定器点検内部情報
    /// </summary>
    public class CheckInstrumentItemFor17d : CheckInstrumentItem
    {
        /// <summary>
        ///  測定条件の制限
        /// </summary>
        /// <param name="systemVM">本体設定</param>
        /// <param name="measureVM">測定設定</param>
        /// <param name="defaultVM">デフォルト設定</param>
        /// <param name="groupVM">グループ設定</param>
        /// <param name="userIndexVM">ユーザー指標設定</param>
        public override void RestrictParameter(InstSystemSettingViewModel systemVM, InstMeasurementSettingsViewModel measureVM, InstDefaultSettingsViewModel defaultVM, InstGroupSettingsViewModel groupVM, InstUserIndexSettingsViewModel userIndexVM)
        {
            //測定器制限解除
            RemoveRestrict(measureVM);

            //透過率時の制限設定
            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                // RemoveRestrict runs first on every call, so these controls are enabled again
                // whenever the mode is not opacity.
                measureVM.IsEnableSMCMode = false;
                measureVM.IsEnableManualAverageNum = false;
            }
        }

        /// <summary>
        /// Called after the measurement mode changes; adjusts the other settings so they fit
        /// opacity mode.
        /// </summary>
        public override void ChangeMeasurementMode(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                measureVM.IsSMCMode = false;

                if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
                {
                    // The default item is set first, then its index is looked up in SCIETable, so
                    // item and index stay in step.
                    measureVM.SelectedSCIE = measureVM.GetDefaultScie();
                    measureVM.SelectedSCIEIndex = measureVM.SCIETable.IndexOf(measureVM.SelectedSCIE);
                }
            }
        }

        /// <summary>
        /// Called after the specular setting changes; SC_IE and opacity cannot both be selected, so
        /// the mode gives way here.
        /// </summary>
        public override void ChangeSpecComp(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    // Same pattern as above: set the default mode, then find its index in
                    // MeasModeTable.
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            }
        }
        /// <summary>
        /// Turning SMC off needs no change; only turning it on while opacity is selected resets the
        /// measurement mode to the default.
        /// </summary>
        public override void ChangeSMCMode(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.IsSMCMode)
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            } 
        }
    }
}
