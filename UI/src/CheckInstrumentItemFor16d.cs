/*
 * Applies one instrument model's measurement-setting rules to InstMeasurementSettingsViewModel:
 * opacity measurement mode excludes both SMC mode and the SC_IE spectral component.
 * RestrictParameter sets which controls are enabled, and each Change hook reacts to one user
 * change by moving the conflicting setting back to its default.
 */
using System;

namespace UI
{
    /// <summary>
    /// 機種：CM-16d用、読み込んだデータの正当性チェック
    /// </summary>
    public class CheckInstrumentItemFor16d : CheckInstrumentItem
    {
        /// <summary>
        /// Only measureVM is read or changed; the other view models are accepted to match the base
        /// class signature.
        /// </summary>
        public override void RestrictParameter(InstSystemSettingViewModel systemVM,
            InstMeasurementSettingsViewModel measureVM,
            InstDefaultSettingsViewModel defaultVM,
            InstGroupSettingsViewModel groupVM,
            InstUserIndexSettingsViewModel userIndexVM)
        {
            // RemoveRestrict runs first; opacity mode then disables the SMC and manual-average
            // controls on top of its result.
            RemoveRestrict(measureVM);

            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                measureVM.IsEnableSMCMode = false;
                measureVM.IsEnableManualAverageNum = false;
            }
        }

        /// <summary>
        /// 測定モードを変更した時の書き込みチェック
        /// </summary>
        /// <param name="measureVM"></param>
        public override void ChangeMeasurementMode(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
                // 透明度モードの時はSMCモードは常にFalse
                measureVM.IsSMCMode = false;

                if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
                {
                    // 透明度モードの時、現在の分光比視成分値がSC_IEならデフォルトに変更する
                    measureVM.SelectedSCIE = measureVM.GetDefaultScie();
                    // The index is looked up from the new item so that item and index agree;
                    // IndexOf gives -1 if the default is not in the table.
                    measureVM.SelectedSCIEIndex = measureVM.SCIETable.IndexOf(measureVM.SelectedSCIE);
                }
            }
        }

        /// <summary>
        /// 分光比視成分値を変更した時の書き込みチェック
        /// </summary>
        /// <param name="measureVM"></param>
        public override void ChangeSpecComp(InstMeasurementSettingsViewModel measureVM)
        {
            if (measureVM.SelectedSCIE.ItemCode == "ID_STCONFIG_MEASCOND_SC_IE")
            {
                // 分光比視成分値がSC_IEに変更された場合
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    // Mirror of ChangeMeasurementMode: choosing SC_IE while in opacity mode moves
                    // the mode back to its default, with the index looked up the same way.
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            }
        }

        /// <summary>
        /// SMCモードを変更した時の書き込みチェック
        /// </summary>
        /// <param name="measureVM"></param>
        public override void ChangeSMCMode(InstMeasurementSettingsViewModel measureVM)
        {
            // Turning SMC off needs no change; turning it on in opacity mode resets the mode. The
            // spectral component is not touched.
            if (measureVM.IsSMCMode)
            {
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    // SMCモードがONの時はXmodeは常にDefault
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            }
        }
    }
}
