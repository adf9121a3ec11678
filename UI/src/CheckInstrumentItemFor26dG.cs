/*
 * Measurement rules for one instrument, extending the opacity, SC_IE and UV_0_FULL conflicts with
 * gloss-mode handling. Gloss mode disables SMC and turns it off. Opacity mode additionally
 * disables manual averaging and excludes SC_IE and UV_0_FULL. SC_IE and UV_0_FULL exclude each
 * other and opacity mode, and SMC excludes gloss and opacity mode. The setting changed last is
 * kept, and conflicting ones go back to their defaults.
 */
using System;

namespace UI
{
    public class CheckInstrumentItemFor26dG : CheckInstrumentItem
    {
        #region Public Method
        /// <summary>
        /// 現在の設定値の制限を行います。
        /// </summary>
        public override void RestrictParameter(InstSystemSettingViewModel systemVM, InstMeasurementSettingsViewModel measureVM, InstDefaultSettingsViewModel defaultVM, InstGroupSettingsViewModel groupVM, InstUserIndexSettingsViewModel userIndexVM)
        {
            // The reset comes first, so only the restrictions for the current mode remain after
            // this call.
            RemoveRestrict(measureVM);

            // The mode is read through SelectedMeasModeIndex into MeasModeTable, so the index must
            // be valid for the table.
            var mode = measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode;
            // Gloss mode disables only SMC; manual averaging stays enabled. The early return skips
            // the opacity check, which could not match anyway.
            if (mode == "ID_STCONFIG_MEASCOND_MEASMODE_GLOSS")
            {
                measureVM.IsEnableSMCMode = false;
                return;
            }

            // Opacity mode disables both SMC and manual averaging.
            if (mode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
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
            var mode = measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode;
            if (mode == "ID_STCONFIG_MEASCOND_MEASMODE_GLOSS")
            {
                // Gloss mode only switches SMC off; SCI/SCE and UV are left as they are.
                measureVM.IsSMCMode = false;
                return;
            }

            if (mode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                // Opacity switches SMC off and then clears SC_IE and UV_0_FULL if either is
                // selected.
                measureVM.IsSMCMode = false;
                if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
                {
                    measureVM.SelectedSCIE = measureVM.GetDefaultScie();
                    measureVM.SelectedSCIEIndex = measureVM.SCIETable.IndexOf(measureVM.SelectedSCIE);
                }
                // Both the SCI/SCE reset above and this UV reset can happen in the same call.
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
            // Choosing SC_IE resets opacity mode and UV_0_FULL, each only if it is currently
            // selected.
            if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
                // With UV_0_FULL selected, choosing SC_IE moves UV to its default and resyncs
                // UVTable's index.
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
            // Choosing UV_0_FULL resets opacity mode and SC_IE, which mirrors ChangeSpecComp.
            if (measureVM.SelectedUV.ItemCode == "ID_STCONFIG_MEASCOND_UV_0_FULL")
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
                // Completes the two-way exclusion between SC_IE and UV_0_FULL when UV is changed
                // last.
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
            // Only switching SMC on is checked; switching it off never conflicts.
            if (measureVM.IsSMCMode)
            {
                // SMC excludes both gloss and opacity mode, so either one is replaced by the
                // default mode, with the index kept in step.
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
