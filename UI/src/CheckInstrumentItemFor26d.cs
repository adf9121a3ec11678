/*
 * Measurement rules for one instrument, where opacity mode, SC_IE and the UV_0_FULL setting form
 * pairwise conflicts. Opacity also disables SMC mode and manual averaging, and SMC cannot be
 * combined with gloss or opacity mode. Each Change method keeps the setting the user just changed
 * and resets every conflicting setting to its default. Each reset assigns the selected item and
 * then its table index, so both stay in step.
 */
using System;

namespace UI
{
    public class CheckInstrumentItemFor26d : CheckInstrumentItem
    {
        #region Public Method
        /// <summary>
        /// 現在の設定値の制限を行います。
        /// </summary>
        public override void RestrictParameter(InstSystemSettingViewModel systemVM, InstMeasurementSettingsViewModel measureVM, InstDefaultSettingsViewModel defaultVM, InstGroupSettingsViewModel groupVM, InstUserIndexSettingsViewModel userIndexVM)
        {
            // Starting from the unrestricted state means that switching away from opacity mode
            // re-enables both controls.
            RemoveRestrict(measureVM);

            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                // In opacity mode the SMC and manual average controls are disabled;
                // ChangeMeasurementMode also switches SMC itself off.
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
                // Turning SMC off keeps the stored value consistent with the disabled control.
                measureVM.IsSMCMode = false;
                // Opacity excludes SC_IE, so SCI/SCE is reset to its default.
                if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
                {
                    measureVM.SelectedSCIE = measureVM.GetDefaultScie();
                    measureVM.SelectedSCIEIndex = measureVM.SCIETable.IndexOf(measureVM.SelectedSCIE);
                }
                // Opacity also excludes UV_0_FULL; both resets can happen in one call, for example
                // if the user was on SC_IE with UV_0_FULL and then picked opacity.
                if (measureVM.SelectedUV.ItemCode == "ID_STCONFIG_MEASCOND_UV_0_FULL")
                {
                    measureVM.SelectedUV = measureVM.GetDefaultUV();
                    measureVM.SelectedUVIndex = measureVM.UVTable.IndexOf(measureVM.SelectedUV);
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
            // SC_IE excludes both opacity mode and UV_0_FULL, so each conflicting setting is reset
            // independently.
            if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
                // Example: with UV_0_FULL selected, choosing SC_IE resets UV to GetDefaultUV and
                // looks up its position in UVTable.
                if (measureVM.SelectedUV.ItemCode == "ID_STCONFIG_MEASCOND_UV_0_FULL")
                {
                    measureVM.SelectedUV = measureVM.GetDefaultUV();
                    measureVM.SelectedUVIndex = measureVM.UVTable.IndexOf(measureVM.SelectedUV);
                }
            }
        }

        /// <summary>
        /// UVチェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択されたUVに対して、正しい種類・モードが選択されているか確認する。
        /// </remarks>
        public override void ChangeUV(InstMeasurementSettingsViewModel measureVM)
        {
            // UV_0_FULL mirrors SC_IE: it excludes opacity mode and SC_IE, and choosing it resets
            // whichever of them is selected.
            if (measureVM.SelectedUV.ItemCode == "ID_STCONFIG_MEASCOND_UV_0_FULL")
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
                // SC_IE and UV_0_FULL are mutually exclusive in both directions; this branch
                // covers the case where UV is changed last.
                if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
                {
                    measureVM.SelectedSCIE = measureVM.GetDefaultScie();
                    measureVM.SelectedSCIEIndex = measureVM.SCIETable.IndexOf(measureVM.SelectedSCIE);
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
            // Only switching SMC on can conflict with the mode.
            if (measureVM.IsSMCMode)
            {
                // SMC cannot be combined with gloss or opacity mode, so the mode falls back to its
                // default and the index is resynced.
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
