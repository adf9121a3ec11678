/*
 * Measurement rules for one instrument. Opacity mode disables SMC mode and manual averaging,
 * switches SMC off, and cannot be combined with SC_IE. Turning SMC on while gloss or opacity mode
 * is selected returns the mode to its default. Each Change method runs after the user changes one
 * setting and corrects the settings that conflict with it.
 */
using System;

namespace UI
{
    public class CheckInstrumentItemFor25d : CheckInstrumentItem
    {
        #region Public Method
        /// <summary>
        /// 現在の設定値の制限を行います。
        /// </summary>
        public override void RestrictParameter(InstSystemSettingViewModel systemVM, InstMeasurementSettingsViewModel measureVM, InstDefaultSettingsViewModel defaultVM, InstGroupSettingsViewModel groupVM, InstUserIndexSettingsViewModel userIndexVM)
        {
            // Restores the unrestricted state first, so that leaving opacity mode re-enables SMC
            // and averaging on this pass.
            RemoveRestrict(measureVM);

            // Only opacity mode disables controls here; gloss mode leaves SMC enabled and is
            // handled instead by ChangeSMCMode.
            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                measureVM.IsEnableSMCMode = false;
                measureVM.IsEnableManualAverageNum = false;
            }
        }

        /// <summary>
        /// 種類入力チェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択された測定モードに対して、正しい種類が選択されているか確認する。
        /// </remarks>
        public override void ChangeMeasurementMode(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                // SMC is switched off, not just disabled, so the value no longer holds a
                // combination that RestrictParameter forbids.
                measureVM.IsSMCMode = false;
                // SC_IE is not allowed with opacity mode, so SCI/SCE returns to its default and
                // its index is recomputed from SCIETable.
                if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
                {
                    measureVM.SelectedSCIE = measureVM.GetDefaultScie();
                    measureVM.SelectedSCIEIndex = measureVM.SCIETable.IndexOf(measureVM.SelectedSCIE);
                }
            }
        }

        /// <summary>
        /// SCE/SCI入力チェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択された方法に対して、正しい種類・モードが選択されているか確認する。
        /// </remarks>
        public override void ChangeSpecComp(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
            {
                // Choosing SC_IE while opacity mode is selected gives the SC_IE choice priority:
                // the mode returns to its default.
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            }
        }

        /// <summary>
        /// SMCMODEチェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択されたSMCMODEに対して、正しい種類・モードが選択されているか確認する。
        /// </remarks>
        public override void ChangeSMCMode(InstMeasurementSettingsViewModel measureVM)
        {
            // Only turning SMC on needs a correction; turning it off never conflicts with the
            // mode.
            if (measureVM.IsSMCMode)
            {
                // SMC cannot be combined with gloss or opacity mode; for example, switching SMC on
                // while in gloss mode moves the selection to the default mode and updates the
                // index to match.
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_GLOSS" ||
                    measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            }
        }
        #endregion
    }
}
