/*
 * Applies the measurement rules for one instrument: opacity mode disables manual averaging and
 * cannot be combined with the SC_IE setting. Whichever of the two the user changes last is kept,
 * and the other is reset to its default.
 */
using System;

namespace UI
{
    public class CheckInstrumentItemFor23d : CheckInstrumentItem
    {
        #region Public Method
        /// <summary>
        /// 現在の設定値の制限を行います。
        /// </summary>
        public override void RestrictParameter(InstSystemSettingViewModel systemVM, InstMeasurementSettingsViewModel measureVM, InstDefaultSettingsViewModel defaultVM, InstGroupSettingsViewModel groupVM, InstUserIndexSettingsViewModel userIndexVM)
        {
            // Clearing earlier restrictions first means that leaving opacity mode re-enables
            // manual averaging; without it, the flag would stay off.
            RemoveRestrict(measureVM);
            if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
            {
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
                // Opacity was chosen while SC_IE is active, so SCI/SCE returns to its default. The
                // index is then recomputed from SCIETable so that the selected item and the index
                // agree.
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
                // Mirror of the rule above: choosing SC_IE while opacity mode is selected resets
                // the mode to its default and resyncs the mode index.
                if (measureVM.MeasModeTable[measureVM.SelectedMeasModeIndex].ItemCode == "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY")
                {
                    measureVM.SelectedMeasMode = measureVM.GetDefaultMeasMode();
                    measureVM.SelectedMeasModeIndex = measureVM.MeasModeTable.IndexOf(measureVM.SelectedMeasMode);
                }
            }
        }
        #endregion
    }
}
