/*
 * Reads the connected instrument's current settings into instSettingsData and records which
 * settings the instrument supports. Each block asks the instrument for a setting's option list, or
 * asks for the value directly. Only when the returned code passes IsSupported does it add a
 * FunctionID to capabilityofSettingFunctionHashSet, store the option list in
 * capabilityofSettingItemList, and store the value, converted through an IDResourceConverter
 * table, along with its modified flag. These three members are shared by every method here, so
 * order matters: the tolerance reading checks the hash set for FUNCID_COND_SCIE and relies on the
 * measurement conditions having been read first. The M6 tolerance path fills a caller-supplied
 * InstSettingsData and picks one of two sequences by firmware version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dradevio;

namespace Control
{
    public partial class InstrumentHandler
    {
        /// <summary>
        /// Reads every measurement-condition setting in a fixed order. Each block is independent,
        /// so an unsupported setting leaves its fields in instSettingsData and its FunctionID
        /// untouched, and the remaining blocks still run. For settings with an option list, the
        /// list is stored before the current value is read. The value, which comes back as an enum
        /// ID, is turned into its resource form by indexing the matching IDResourceConverter table.
        /// </summary>
        private void GetMeasureConditionSettings()
        {
            // The mode's option list decides support; GetMeasurementMode is only called after the
            // capability query passes, and its return code is not checked.
            if (IsSupported(this.GetCapabilityOfMeasMode(out List<string> measCondModeTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_MODE);
                this.capabilityofSettingItemList.MeasCondModeTable = measCondModeTable;
                this.GetMeasurementMode(out MeasCondMode measCondModeID, out bool modified);
                this.instSettingsData.MeasMode = this.IDResourceConverter.MeasCondModeResourceTable[measCondModeID];
                this.instSettingsData.Modifies.IsModifiedMeasMode = modified;
            }

            // Specular component handling follows the same pattern. Its FunctionID is what
            // GetDefaultToleranceSettings later tests to choose the SCI/SCE tolerance pair, so
            // this block must run before the defaults are read.
            if (IsSupported(this.GetCapabilityOfSpecularComponent(out List<string> measCondScieTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_SCIE);
                this.capabilityofSettingItemList.MeasCondScieTable = measCondScieTable;
                this.GetSpecularComponent(out MeasCondScie measCondScieID, out bool modified);
                this.instSettingsData.SpecComp = this.IDResourceConverter.MeasCondScieResourceTable[measCondScieID];
                this.instSettingsData.Modifies.IsModifiedSpecComp = modified;
            }

            if (IsSupported(this.GetCapabilityOfUv(out List<string> measCondUvTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_UV);
                this.capabilityofSettingItemList.MeasCondUvTable = measCondUvTable;
                // CheckUVCCoefficient is called only after the UV value and its modified flag are
                // stored, and only when UV is supported.
                this.GetUv(out MeasCondUv measCondUvID, out bool modified);
                this.instSettingsData.UV = this.IDResourceConverter.MeasCondUvResourceTable[measCondUvID];
                this.instSettingsData.Modifies.IsModifiedUV = modified;
                CheckUVCCoefficient();
            }

            // SMC has no option list; the return code of GetSMCCondition itself decides support.
            // One modified flag from the instrument is copied to all three SMC fields, so they are
            // always reported as modified together.
            if (IsSupported(this.GetSMCCondition(out MeasCondSMC smcCondition, out bool modifiedSMC)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_MANUAVE_SMC);
                // smcCondition.enable is an OnOff value, converted through the same OnOff table as
                // the other on/off switches, while times and threshold are stored as raw numbers.
                this.instSettingsData.IsSMCMode = IDResourceConverter.OnOffResourceTable[smcCondition.enable];
                this.instSettingsData.SMCNum = smcCondition.times;
                this.instSettingsData.SMCThreshold = smcCondition.threshold;
                this.instSettingsData.Modifies.IsModifiedIsSMCMode = modifiedSMC;
                this.instSettingsData.Modifies.IsModifiedSMCNum = modifiedSMC;
                this.instSettingsData.Modifies.IsModifiedSMCThreshold = modifiedSMC;
            }

            // Index 0 selects the first observer/illuminant pair. Both capability queries must
            // pass, and the && short-circuit skips the illuminant query when the observer query
            // fails.
            if (IsSupported(GetCapabilityOfObserver(0, out List<string> observer1Table))
                && IsSupported(GetCapabilityOfIllminant(0, out List<string> illuminant1Table)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_OBSILL1);
                this.capabilityofSettingItemList.Observer1Table = observer1Table;
                this.capabilityofSettingItemList.Illuminant1Table = illuminant1Table;
                // One modified flag covers both observer and illuminant of the pair, so both
                // Modifies entries get the same value.
                this.GetObsIlluminant(0, out Observer observer, out Illuminant illuminant, out bool modified);
                this.instSettingsData.Observer1 = this.IDResourceConverter.ObserverResourceTable[observer];
                this.instSettingsData.Illminant1 = this.IDResourceConverter.IlluminantResourceTable[illuminant];
                this.instSettingsData.Modifies.IsModifiedObserver1 = modified;
                this.instSettingsData.Modifies.IsModifiedIllminant1 = modified;
            }

            // The second pair (index 1) is accepted unless either query returns CANNOT_COMMAND,
            // compared as an int, rather than through IsSupported as the first pair is. When the
            // observer query fails this way, the illuminant query is not issued.
            if (GetCapabilityOfObserver(1, out List<string> observer2Table) != (int)Dradevio.ErrorCode.CANNOT_COMMAND
            && GetCapabilityOfIllminant(1, out List<string> illuminant2Table) != (int)Dradevio.ErrorCode.CANNOT_COMMAND)
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_OBSILL2);
                this.capabilityofSettingItemList.Observer2Table = observer2Table;
                this.capabilityofSettingItemList.Illuminant2Table = illuminant2Table;
                this.GetObsIlluminant(1, out Observer observer, out Illuminant illuminant, out bool modified);
                this.instSettingsData.Observer2 = this.IDResourceConverter.ObserverResourceTable[observer];
                this.instSettingsData.Illminant2 = this.IDResourceConverter.IlluminantResourceTable[illuminant];
                this.instSettingsData.Modifies.IsModifiedObserver2 = modified;
                this.instSettingsData.Modifies.IsModifiedIllminant2 = modified;
            }

            if (IsSupported(GetCapabilityOfColorSpace(out List<string> colorSpaceTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_COLOR);
                this.capabilityofSettingItemList.ColorSpaceTable = colorSpaceTable;
                this.GetColorSpace(out ColorSpace colorSpace, out bool modified);
                this.instSettingsData.ColorSpace = IDResourceConverter.ColorSpaceResourceTable[colorSpace];
                this.instSettingsData.Modifies.IsModifiedColorSpace = modified;
            }

            // Equation handling follows the same pattern; the user-defined equations are read
            // separately in GetUserEquationSettings.
            if (IsSupported(this.GetCapabilityOfEquation(out List<string> equationTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_EQUATION);
                this.capabilityofSettingItemList.EquationTable = equationTable;
                this.GetEquation(out Equation equation, out bool modified);
                this.instSettingsData.Equation = this.IDResourceConverter.EquationResourceTable[equation];
                this.instSettingsData.Modifies.IsModifiedEquation = modified;
            }

            // Once custom items are supported, all fourteen slots (indexes 0 through 13) are read
            // one call each. Slot n+1 of instSettingsData takes index n, for example CustomItem1
            // reads index 0 and CustomItem14 reads index 13, and each keeps its own modified flag.
            if (IsSupported(GetCapabilityOfCustomItem(out List<string> customItemTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_CUSTOM);
                this.capabilityofSettingItemList.CustomItemTable = customItemTable;
                this.instSettingsData.CustomItem1 = this.GetCustomItemByIndex(0, out bool modified1);
                this.instSettingsData.Modifies.IsModifiedCustomItem1 = modified1;
                this.instSettingsData.CustomItem2 = this.GetCustomItemByIndex(1, out bool modified2);
                this.instSettingsData.Modifies.IsModifiedCustomItem2 = modified2;
                this.instSettingsData.CustomItem3 = this.GetCustomItemByIndex(2, out bool modified3);
                this.instSettingsData.Modifies.IsModifiedCustomItem3 = modified3;
                this.instSettingsData.CustomItem4 = this.GetCustomItemByIndex(3, out bool modified4);
                this.instSettingsData.Modifies.IsModifiedCustomItem4 = modified4;
                this.instSettingsData.CustomItem5 = this.GetCustomItemByIndex(4, out bool modified5);
                this.instSettingsData.Modifies.IsModifiedCustomItem5 = modified5;
                this.instSettingsData.CustomItem6 = this.GetCustomItemByIndex(5, out bool modified6);
                this.instSettingsData.Modifies.IsModifiedCustomItem6 = modified6;
                this.instSettingsData.CustomItem7 = this.GetCustomItemByIndex(6, out bool modified7);
                this.instSettingsData.Modifies.IsModifiedCustomItem7 = modified7;
                this.instSettingsData.CustomItem8 = this.GetCustomItemByIndex(7, out bool modified8);
                this.instSettingsData.Modifies.IsModifiedCustomItem8 = modified8;
                this.instSettingsData.CustomItem9 = this.GetCustomItemByIndex(8, out bool modified9);
                this.instSettingsData.Modifies.IsModifiedCustomItem9 = modified9;
                this.instSettingsData.CustomItem10 = this.GetCustomItemByIndex(9, out bool modified10);
                this.instSettingsData.Modifies.IsModifiedCustomItem10 = modified10;
                this.instSettingsData.CustomItem11 = this.GetCustomItemByIndex(10, out bool modified11);
                this.instSettingsData.Modifies.IsModifiedCustomItem11 = modified11;
                this.instSettingsData.CustomItem12 = this.GetCustomItemByIndex(11, out bool modified12);
                this.instSettingsData.Modifies.IsModifiedCustomItem12 = modified12;
                this.instSettingsData.CustomItem13 = this.GetCustomItemByIndex(12, out bool modified13);
                this.instSettingsData.Modifies.IsModifiedCustomItem13 = modified13;
                this.instSettingsData.CustomItem14 = this.GetCustomItemByIndex(13, out bool modified14);
                this.instSettingsData.Modifies.IsModifiedCustomItem14 = modified14;
            }

            if (IsSupported(GetCapabilityOfDisplayData(out List<string> displayDataTable)))
            {
                // The display-data setting is recorded under FUNCID_DIRECTION.
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DIRECTION);
                this.capabilityofSettingItemList.DisplayDataTable = displayDataTable;
                this.GetDisplayData(out DisplayData displayData, out bool modified);
                this.instSettingsData.DisplayData = IDResourceConverter.DisplayDataResourceTable[displayData];
                this.instSettingsData.Modifies.IsModifiedDisplayData = modified;
            }

            // Averaging counts have no option list; the getter's own return code decides support,
            // and the count is stored unconverted.
            if (IsSupported(GetAutoAverageTimes(out int autoAverageNum, out bool modifiedAutoAverage)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_AUTOAVE);
                this.instSettingsData.AutoAverageNum = autoAverageNum;
                this.instSettingsData.Modifies.IsModifiedAutoAverageNum = modifiedAutoAverage;
            }

            if (IsSupported(GetManualAverageTimes(out int manualAverageNum, out bool modifiedManualAverage)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_MANUAVE);
                this.instSettingsData.ManualAverageNum = manualAverageNum;
                this.instSettingsData.Modifies.IsModifiedManualAverageNum = modifiedManualAverage;
            }
            
            // The save mode comes back as a SaveMode enum and is converted through
            // SaveModeResourceTable into IsManualSave.
            if (IsSupported(GetManualAverageSaveMode(out SaveMode saveMode, out bool modifiedSaveMode)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_MANUAVE_SAVE);
                this.instSettingsData.IsManualSave = IDResourceConverter.SaveModeResourceTable[saveMode];
                this.instSettingsData.Modifies.IsModifiedIsManualSave = modifiedSaveMode;
            }

            if (IsSupported(GetCapabilityOfDisplayType(out List<string> displayTypeTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_DISPTYPE);
                this.capabilityofSettingItemList.DisplayTypeTable = displayTypeTable;
                this.GetDisplayType(out DisplayType displayType, out bool modified);
                // The display type is not assigned here; ConvertDisplayTypeIDForGet receives both
                // the ID and the modified flag and does the storing.
                this.ConvertDisplayTypeIDForGet(displayType, modified);
            }

            // The measurement angle has no option list; ConvertMeasurementAngleForGet stores the
            // value and flag, as with the display type.
            if (IsSupported(GetMeasurementAngle(out MeasAngle measAngleID, out bool measAngleIDflag)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_ANGLE);
                this.ConvertMeasurementAngleForGet(measAngleID, measAngleIDflag);
            }

            if (IsSupported(GetTiltDetection(out OnOff tiltDetection, out bool modifiedTiltDetection)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_TILTDETECTION);
                this.instSettingsData.IsTiltDetection = this.IDResourceConverter.OnOffResourceTable[tiltDetection];
                this.instSettingsData.Modifies.IsModifiedIsTiltDetection = modifiedTiltDetection;
            }

            // The auto-target threshold is read in the same call as the on/off state, and the
            // single modified flag is applied to both fields.
            if (IsSupported(GetAutoTarget(out OnOff isAutoTargetOn, out float autoTargetThreshold, out bool modifiedAutoTarget)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_AUTOTARGET);
                this.instSettingsData.IsAutoTargetOn = this.IDResourceConverter.OnOffResourceTable[isAutoTargetOn];
                this.instSettingsData.AutoTargetThreshold = autoTargetThreshold;
                this.instSettingsData.Modifies.IsModifiedIsAutoTargetOn = modifiedAutoTarget;
                this.instSettingsData.Modifies.IsModifiedAutoTargetThreshold = modifiedAutoTarget;
            }

            if (IsSupported(GetOutputMinus(out OnOff isOutputMinusOn, out bool modifiedOutputMinus)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_OUTPUT_MINUS);
                this.instSettingsData.IsOutputMinusOn = this.IDResourceConverter.OnOffResourceTable[isOutputMinusOn];
                this.instSettingsData.Modifies.IsModifiedIsOutputMinusOn = modifiedOutputMinus;
            }
        }

        /// <summary>
        /// Reads group names and the target filter. The group name list and its parallel list of
        /// modified flags are stored as returned, one flag per name.
        /// </summary>
        private void GetGroupSettings()
        {

            if (IsSupported(GetAllGroupName(out List<string> allGroupName, out List<bool> modifiedAllGroupName)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_GROUP);
                this.instSettingsData.AllGroupNameTable = allGroupName;
                this.instSettingsData.Modifies.IsModifiedAllGroupNameTable = modifiedAllGroupName;
            }

            if (IsSupported(GetCapabilityOfTargetFilter(out List<string> targetFilterTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_TARGET_FILTER);
                this.capabilityofSettingItemList.TargetFilterTable = targetFilterTable;
                // The filter index and the list of selected group numbers come from one call, so
                // one modified flag marks both TargetFilter and SelectGroupFilterTable.
                this.GetTargetFilter(out FilterIndex filterIndex, out List<int> selectGroup, out bool modified);
                this.instSettingsData.TargetFilter = IDResourceConverter.TargetFilterResourceTable[filterIndex];
                this.instSettingsData.SelectGroupFilterTable = selectGroup;
                this.instSettingsData.Modifies.IsModifiedTargetFilter = modified;
                this.instSettingsData.Modifies.IsModifiedSelectGroupFilterTable = modified;
            }
        }

        /// <summary>
        /// Reads system settings grouped by the regions below. FUNCID_DATE_SET is added
        /// unconditionally without asking the instrument, so the date-set function is always
        /// reported as available. The other functions depend on their getters' return codes.
        /// </summary>
        private void GetSystemSettings()
        {
            #region ユーザー

            // The user type uses the usual option-list pattern, with the value converted through
            // UserTypeResourceTable.
            if (IsSupported(this.GetCapabilityOfUserType(out List<string> userTypeTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_USERTYPE);
                this.capabilityofSettingItemList.UserTypeTable = userTypeTable;
                this.GetUserType(out UserType userType, out bool modified);
                this.instSettingsData.UserType = IDResourceConverter.UserTypeResourceTable[userType];
                this.instSettingsData.Modifies.IsModifiedUserType = modified;
            }
            #endregion

            #region 言語

            if (IsSupported(this.GetCapabilityOfLanguage(out List<string> languageTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_LANGUAGE);
                this.capabilityofSettingItemList.LanguageTable = languageTable;
                this.GetLanguage(out Language language, out bool modified);
                this.instSettingsData.Language = IDResourceConverter.LanguageResourceTable[language];
                this.instSettingsData.Modifies.IsModifiedLanguage = modified;
            }
            #endregion

            #region 日付フォーマット

            // Only the date format and its option list are read here; the table is stored under
            // the DateForematTable name and converted through DateForematResourceTable.
            if (IsSupported(this.GetCapabilityOfDateFormat(out List<string> dateForematTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATE_FORMAT);
                this.capabilityofSettingItemList.DateForematTable = dateForematTable;
                this.GetDateFormat(out DateFormat dateFormat, out bool modified);
                this.instSettingsData.DateFormat = this.IDResourceConverter.DateForematResourceTable[dateFormat];
                this.instSettingsData.Modifies.IsModifiedDateFormat = modified;
                // ※日付は取得しない。
                //  ステータスを取るパターンをハードを理解していれば作成可能と判断したため。
            }
            #endregion

            // 画面・電源
            #region 日付設定

            this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATE_SET);
            // ※日付は取得しない。
            //  ステータスを取るパターンをハードを理解していれば作成可能と判断したため。
            #endregion

            #region 画面輝度

            if (IsSupported(this.GetBrightness(out Int32 brightness, out bool modified1)))
            {
                // Brightness is recorded as supported only when GetBrightness returns a supported
                // code; no option list is involved.
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_SCREEN_BRIGHT);
                // The stored brightness is one more than the instrument's value, so a raw 0 is
                // kept as 1 and a raw 4 as 5. Any code writing it back has to undo this offset.
                this.instSettingsData.Brightness = brightness + 1;
                this.instSettingsData.Modifies.IsModifiedBrightness = modified1;
            }
            #endregion

            #region 自動OFF

            if (IsSupported(GetAutoPowerOff(out int autoPowerOffMin, out bool modified2)))
            {
                // The auto power-off time is recorded under FUNCID_STANDBY and stored as returned,
                // in minutes.
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_STANDBY);
                this.instSettingsData.AutoPowerOffMin = autoPowerOffMin;
                this.instSettingsData.Modifies.IsModifiedAutoPowerOffMin = modified2;
            }
            #endregion

            #region 警告有無（校正）
            // The calibration interval is recorded under FUNCID_WRN_WHITE and stored as returned,
            // in hours.
            if (IsSupported(GetCalibrationInterval(out int calIntervalHour, out bool modified4)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_WRN_WHITE);
                this.instSettingsData.CalIntervalHour = calIntervalHour;
                this.instSettingsData.Modifies.IsModifiedCalIntervalHour = modified4;
            }

            if (IsSupported(this.GetAnnualCalibration(out OnOff isAnualCalOn, out bool modified5)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_WRN_ANNUAL);
                this.instSettingsData.IsAnualCalOn = IDResourceConverter.OnOffResourceTable[isAnualCalOn];
                this.instSettingsData.Modifies.IsModifiedIsAnualCalOn = modified5;
            }

            // The user-calibration switch is read, converted, and stored.
            if (IsSupported(GetUserCalibrationEnable(out OnOff isUserCalOn, out bool modified7)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_USER_ENABLE);
                this.instSettingsData.IsUserCalOn = IDResourceConverter.OnOffResourceTable[isUserCalOn];
                this.instSettingsData.Modifies.IsModifiedIsUserCalOn = modified7;
                // isUserCalibrated copies the converted value just written to IsUserCalOn, so this
                // line must stay after the assignment above. It is left unchanged when user
                // calibration is unsupported.
                this.isUserCalibrated = this.instSettingsData.IsUserCalOn;
            }

            if (IsSupported(GetZeroCalibrationSkip(out OnOff isZeroCalSkipOn, out bool modified8)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_ZERO_CAL_SKIP);
                this.instSettingsData.IsZeroCalSkipOn = IDResourceConverter.OnOffResourceTable[isZeroCalSkipOn];
                this.instSettingsData.Modifies.IsModifiedIsZeroCalSkipOn = modified8;
            }
            #endregion

            #region オーディオ
            // Auto print and beep each have their own on/off value and modified flag, and each is
            // independent of the other.
            if (IsSupported(GetAutoPrint(out OnOff isAutoPrint, out bool modified12)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COM_AUTOPRINT);
                this.instSettingsData.IsAutoPrint = IDResourceConverter.OnOffResourceTable[isAutoPrint];
                this.instSettingsData.Modifies.IsModifiedIsAutoPrint = modified12;
            }
            if (IsSupported(GetSound(out OnOff isBeepOn, out bool modified13)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_SOUND);
                this.instSettingsData.IsBeepOn = IDResourceConverter.OnOffResourceTable[isBeepOn];
                this.instSettingsData.Modifies.IsModifiedIsBeepOn = modified13;
            }
            #endregion
            #region 画面
            // The screen direction is stored as DisplayDir through ScreenDirectionResourceTable,
            // separately from the display data read under FUNCID_DIRECTION.
            if (IsSupported(this.GetCapabilityOfScreenDirection(out List<string> displayDirectionTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_SCREEN_DIRECTION);
                this.capabilityofSettingItemList.DisplayDirectionTable = displayDirectionTable;
                this.GetScreenDirection(out ScreenDirection screenDirection, out bool modified);
                this.instSettingsData.DisplayDir = IDResourceConverter.ScreenDirectionResourceTable[screenDirection];
                this.instSettingsData.Modifies.IsModifiedDisplayDir = modified;
            }

            // The admin password string is stored unconverted, together with its modified flag.
            if (IsSupported(this.GetAdminPassword(out string password, out bool modified9)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_ADMIN_PASSWORD);
                this.instSettingsData.Password = password;
                this.instSettingsData.Modifies.IsModifiedPassword = modified9;
            }
            #endregion


            #region Key設定
            // Target protect is stored like the other on/off switches.
            if (IsSupported(GetTargetProtect(out OnOff isTargetProtectOn, out bool modified10)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_TARGET_PROTECT);
                this.instSettingsData.IsTargetProtectOn = IDResourceConverter.OnOffResourceTable[isTargetProtectOn];
                this.instSettingsData.Modifies.IsModifiedIsTargetProtectOn = modified10;
            }
            #endregion

            #region その他

            // Wake-on mode is the last system setting read; it is stored like the other on/off
            // switches.
            if (IsSupported(GetWakeOnMode(out OnOff isWakeOnModeOn, out bool modified11)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_WAKE_ON_MODE);
                this.instSettingsData.IsWakeOnModeOn = IDResourceConverter.OnOffResourceTable[isWakeOnModeOn];
                this.instSettingsData.Modifies.IsModifiedIsWakeOnModeOn = modified11;
            }
            #endregion
        }

        /// <summary>
        /// Reads default data settings: the tolerance table and its per-pair values, then the
        /// selected tolerance, then parametric settings, then the warning level. The parametric
        /// read is called unconditionally; the other steps depend on their capability checks.
        /// </summary>
        private void GetDefaultSettings()
        {
            var dataForm = new DataForm();

            #region 公差テーブル
            // 公差テーブル取得
            if (IsSupported(this.GetCapabilityOfTolerance(out List<string> toleranceTable)))
            {
                // After the tolerance option list is stored, the default tolerance values are read
                // through the overload without parameters, which chooses SCI/SCE or plain data.
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATA_TOLERANCE);
                this.capabilityofSettingItemList.ToleranceTable = toleranceTable;
                this.GetDefaultToleranceSettings();
            }
            #endregion

            #region 選択公差
            // The selected tolerance is not read from a capability query. IsSetDefautlToleranceId
            // decides whether its FunctionID is added and whether the value is fetched.
            if (this.IsSetDefautlToleranceId() == true)
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATA_TOLERANCE_SEL);
                this.GetDefautlSelectedTolerance();
            }
            #endregion


            #region パラメトリック設定
            // パラメータ取得
            this.GetDefaultParametricSettings();
            #endregion

            #region 警告レベル

            // The warning level is stored as a plain int when its getter's code is supported.
            if (IsSupported(GetWarningLevel(out int warningLevel, out bool modified)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATA_WARNING_LEVEL);
                this.instSettingsData.WarningLevel = warningLevel;
                this.instSettingsData.Modifies.IsModifiedWarningLevel = modified;
            }
            #endregion

        }

        /// <summary>
        /// Reads the user-defined equations and builds one ModifiedUserIndexData per equation.
        /// Entry i comes from modifiedTable[i], so the flag list is indexed in step with the
        /// equation list.
        /// </summary>
        private void GetUserEquationSettings()
        {
            if (IsSupported(GetUserEquation(out List<UserEquationInfo> userEquations, out List<bool> modifiedTable)))
            {
                this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_USEREQU);

                // The equation list is stored as returned.
                this.instSettingsData.UserEquationTable = userEquations;

                // A new list is created on each call, so reading again replaces the previous
                // modified data rather than appending to it.
                this.instSettingsData.Modifies.IsModifiedUserEquationTable = new List<ModifiedUserIndexData>();
                for (var i = 0; i < userEquations.Count; i++)
                {
                    var userEquation = userEquations[i];
                    ModifiedUserIndexData equationModifiedData;
                    // A modified equation marks its name, formula, class name and class count all
                    // as modified. Its class table is an empty list, with no per-class flags.
                    if (modifiedTable[i])
                    {
                        equationModifiedData = new ModifiedUserIndexData(
                            isModifiedUserEquationName: true,
                            isModifiedUserIndexFormula: true,
                            isModifieUserClassName: true,
                            isModifieUserClassNum: true,
                            isModifieUserClassTable: new List<bool>());
                    }
                    else
                    {
                        // An unmodified equation starts from the default flags. It gets one false
                        // entry per user class only when TryGetUserClassNum can read the class
                        // count, so for a count of 3 it gets a list of three false flags. If the
                        // count cannot be read, the class table is left as the default constructor
                        // sets it.
                        equationModifiedData = new ModifiedUserIndexData();
                        if (UserEquationValidator.TryGetUserClassNum(userEquation.UserClass, out int userClassNum))
                        {
                            equationModifiedData.IsModifieUserClassTable = new List<bool>(new bool[userClassNum]);
                        }
                    }
                    // Entries are added in the same order as the equations, so position i in this
                    // list pairs with UserEquationTable[i].
                    this.instSettingsData.Modifies.IsModifiedUserEquationTable.Add(equationModifiedData);
                }

                // ユーザー計算式名を取得するかを判定
                if (IsSetUserEquationName())
                {
                    // ユーザー計算式名取得を対応済みファンクションIDに追加
                    this.capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_COND_USEREQU_NAME);
                }
            }
        }
        /// <summary>
        /// Chooses which default-tolerance tables to fill. It returns before any reading when
        /// InstName is "CM-M6"; the M6 tables are filled by the GetDefaultToleranceM6 path, which
        /// takes its own InstSettingsData.
        /// </summary>
        private void GetDefaultToleranceSettings()
        {
            DataForm dataForm = new DataForm();
            if (connectedInstInfo.InstName == "CM-M6")
            {
                return;
            }
            // The choice depends on FUNCID_COND_SCIE already being in the hash set. If
            // GetMeasureConditionSettings has not run yet, the plain-data branch is taken even on
            // an instrument with specular component support.
            if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                this.GetDefaultToleranceSCIE(dataForm);
            }
            else
            {
                this.GetDefaultTolerance(dataForm);
            }
        }

        /// <summary>
        /// Reads default tolerances twice with one DataForm, first as SCI and then as SCE. The
        /// irradiation direction is set to OFF once and carries over to the SCE read because only
        /// DataType is changed.
        /// </summary>
        private void GetDefaultToleranceSCIE(DataForm dataForm)
        {
            dataForm.DataType = DataType.SCI;
            dataForm.IrradiationDirection = IrradiationDirection.OFF;
            this.GetDefaultToleranceSettings(
                dataForm,
                this.InstSettingsData.SCIDefaultTorerance1,
                this.InstSettingsData.Modifies.IsModifiedSCIDefaultTorerance1,
                this.InstSettingsData.SCIDefaultTorerance2,
                this.InstSettingsData.Modifies.IsModifiedSCIDefaultTorerance2);

            dataForm.DataType = DataType.SCE;
            this.GetDefaultToleranceSettings(
                dataForm,
                this.InstSettingsData.SCEDefaultTorerance1,
                this.InstSettingsData.Modifies.IsModifiedSCEDefaultTorerance1,
                this.InstSettingsData.SCEDefaultTorerance2,
                this.InstSettingsData.Modifies.IsModifiedSCEDefaultTorerance2);
        }

        /// <summary>
        /// Reads default tolerances once with DataType NON and irradiation OFF into the plain
        /// DefaultTorerance1/2 tables.
        /// </summary>
        private void GetDefaultTolerance(DataForm dataForm)
        {
            dataForm.DataType = DataType.NON;
            dataForm.IrradiationDirection = IrradiationDirection.OFF;
            this.GetDefaultToleranceSettings(
                dataForm,
                this.InstSettingsData.DefaultTorerance1,
                this.InstSettingsData.Modifies.IsModifiedDefaultTorerance1,
                this.InstSettingsData.DefaultTorerance2,
                this.InstSettingsData.Modifies.IsModifiedDefaultTorerance2);
        }

        /// <summary>
        /// Fills the tables for both observer/illuminant pairs of one data form. Index 0 is read
        /// first with null as the last argument; index 1 is then read with the first result passed
        /// in. The second read therefore cannot be moved before the first. Each result goes to
        /// ConvertDefaultToleranceDataForGet together with the list and the modified dictionary it
        /// targets.
        /// </summary>
        private void GetDefaultToleranceSettings(
            DataForm dataForm,
            List<ToleranceTable> toleranceTable1,
            IDictionary<string, bool> isModified1,
            List<ToleranceTable> toleranceTable2,
            IDictionary<string, bool> isModified2)
        {
            // 公差値 1st-Observer/1st-Illminant 取得
            this.GetDefaultTolerance(dataForm, 0, out ToleranceData defautToleranceData1, null);
            this.ConvertDefaultToleranceDataForGet(defautToleranceData1, toleranceTable1, isModified1);

            // 公差値 2nd-Observer/2nd-Illminant 取得
            this.GetDefaultTolerance(dataForm, 1, out ToleranceData defautToleranceData2, defautToleranceData1);
            this.ConvertDefaultToleranceDataForGet(defautToleranceData2, toleranceTable2, isModified2);
        }

        /// <summary>
        /// Picks the M6 tolerance sequence by comparing the parsed connected-instrument version
        /// with 1.10.0000. A version comparing below it uses the V1_0 sequence; an equal version
        /// (CompareTo returns 0) or a higher one uses V1_1. The same data object passed in is
        /// returned.
        /// </summary>
        private InstSettingsData GetDefaultToleranceM6(DataForm dataForm, InstSettingsData data, Action countUpAction)
        {
            if (FirmwareVersion.Parse(this.connectedInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0)
            {
                this.GetDefaultToleranceSettingsM6_V1_0(dataForm, data, countUpAction);
            }
            else
            {
                this.GetDefaultToleranceSettingsM6_V1_1(dataForm, data, countUpAction);
            }

            return data;
        }

        /// <summary>
        /// Fills twelve M6 tolerance sets by mutating one DataForm between calls. The first six use
        /// diffuse irradiation (Dif) and the last six use ring irradiation (Lin). Both groups run
        /// the data types DPM, DP15, DP25, DP45, DP75 and DP111 in the same order. Each call writes
        /// both observer/illuminant pairs of its set into data and passes countUpAction on.
        /// </summary>
        private InstSettingsData GetDefaultToleranceSettingsM6_V1_1(DataForm dataForm, InstSettingsData data, Action countUpAction)
        {
            // M6 DPM-15（拡散照明正反射光除去）用
            dataForm.DataType = DataType.DPM;
            dataForm.IrradiationDirection = IrradiationDirection.Dif;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceDPM15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15,
                data.ObsIllmi2DefaultToleranceDPM15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15,
                countUpAction);

            // M6 DP-15（拡散照明正反射光込み）用
            dataForm.DataType = DataType.DP15;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceDP15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15,
                data.ObsIllmi2DefaultToleranceDP15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15,
                countUpAction);

            // M6 DP-25（拡散照明）用
            dataForm.DataType = DataType.DP25;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceDP25, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25,
                data.ObsIllmi2DefaultToleranceDP25, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25,
                countUpAction);

            // M6 DP-45（拡散照明正反射光除去）用
            dataForm.DataType = DataType.DP45;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceDP45, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45,
                data.ObsIllmi2DefaultToleranceDP45, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45,
                countUpAction);

            // M6 DP-75（拡散照明正反射光除去 4方向）用
            dataForm.DataType = DataType.DP75;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceDP75, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75,
                data.ObsIllmi2DefaultToleranceDP75, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75,
                countUpAction);

            // M6 DP-110（拡散照明正反射光除去 4方向）用
            dataForm.DataType = DataType.DP111;
            // DataType.DP111 fills the fields named DP110; the type and field names differ here
            // and in the L110 block below.
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceDP110, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110,
                data.ObsIllmi2DefaultToleranceDP110, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110,
                countUpAction);

            // M6 LM-15 (45°リング照明正反射光除去)用
            dataForm.DataType = DataType.DPM;
            // Irradiation switches to Lin only here, and the five calls that follow inherit it
            // through the shared DataForm. Moving a block across this point would read it with the
            // wrong irradiation direction.
            dataForm.IrradiationDirection = IrradiationDirection.Lin;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceLM15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15,
                data.ObsIllmi2DefaultToleranceLM15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15,
                countUpAction);

            // M6 L-15 (45°リング照明正反射光込み)用
            dataForm.DataType = DataType.DP15;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceL15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL15,
                data.ObsIllmi2DefaultToleranceL15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL15,
                countUpAction);

            // M6 L-25 (45°リング照明)用
            dataForm.DataType = DataType.DP25;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceL25, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL25,
                data.ObsIllmi2DefaultToleranceL25, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL25,
                countUpAction);

            // M6 L-45 (45°リング照明正反射光込み)用
            dataForm.DataType = DataType.DP45;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceL45, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL45,
                data.ObsIllmi2DefaultToleranceL45, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL45,
                countUpAction);

            // M6 L-75 (45°リング照明正反射光込み 4方向)用
            dataForm.DataType = DataType.DP75;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceL75, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL75,
                data.ObsIllmi2DefaultToleranceL75, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL75,
                countUpAction);

            // M6 L-110 (45°リング照明正反射光込み 4方向)用
            dataForm.DataType = DataType.DP111;
            this.GetDefaultToleranceSettingsM6(
                dataForm,
                data.ObsIllmi1DefaultToleranceL110, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL110,
                data.ObsIllmi2DefaultToleranceL110, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL110,
                countUpAction);
            // The same InstSettingsData instance that was passed in is returned, now filled with
            // all twelve tolerance sets.
            return data;
        }
    }
}
