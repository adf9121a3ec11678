/*
 * Base for per-instrument rules that keep measurement-condition selections in the settings view
 * models consistent. Every public method is an empty virtual, so a subclass that overrides nothing
 * imposes no restrictions or corrections. Subclasses override only the checks their instrument
 * needs. RestrictParameter overrides call RemoveRestrict first, so each pass starts from the
 * unrestricted state.
 */
namespace UI
{
    /// <summary>
    /// 測定器共通設定値チェック部品の基礎クラスです。
    /// </summary>
    public abstract class CheckInstrumentItem
    {
        #region Public Method
        /// <summary>
        /// 現在の設定値の制限を行います。
        /// </summary>
        public virtual void RestrictParameter(InstSystemSettingViewModel systemVM, InstMeasurementSettingsViewModel measureVM, InstDefaultSettingsViewModel defaultVM, InstGroupSettingsViewModel groupVM, InstUserIndexSettingsViewModel userIndexVM)
        {
        }
        /// <summary>
        /// 種類入力チェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択された測定モードに対して、正しい種類が選択されているか確認する。
        /// </remarks>
        public virtual void ChangeMeasurementMode(InstMeasurementSettingsViewModel measureVM)
        {
        }

        /// <summary>
        /// SCE/SCI入力チェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択された方法に対して、正しい種類・モードが選択されているか確認する。
        /// </remarks>
        public virtual void ChangeSpecComp(InstMeasurementSettingsViewModel measureVM)
        {
        }

        /// <summary>
        /// SMCMODEチェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択されたSMCMODEに対して、正しい種類・モードが選択されているか確認する。
        /// </remarks>
        public virtual void ChangeSMCMode(InstMeasurementSettingsViewModel measureVM)
        {
        }

        /// <summary>
        /// UVチェック
        /// </summary>
        /// <param name="measureVM">測定条件設定ViewModel</param>
        /// <remarks>
        /// 選択されたUVに対して、正しい種類・モードが選択されているか確認する。
        /// </remarks>
        public virtual void ChangeUV(InstMeasurementSettingsViewModel measureVM)
        {
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// Re-enables manual averaging and SMC mode and reinitializes the mode, SCI/SCE and UV
        /// tables, undoing anything disabled by an earlier RestrictParameter call before the
        /// current rules are applied again.
        /// </summary>
        protected void RemoveRestrict(InstMeasurementSettingsViewModel measureVM)
        {
            measureVM.IsEnableManualAverageNum = true;
            measureVM.IsEnableSMCMode = true;
            measureVM.InitMeasModeTable();
            measureVM.InitScieTable();
            measureVM.InitUVTable();
        }
        #endregion
    }
}
