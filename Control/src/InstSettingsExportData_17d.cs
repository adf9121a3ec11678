/*
 * Builds a snapshot of a connected instrument's settings for export. The public constructor stores
 * a converter that turns enum values into resource strings, along with the application version.
 * SetExportData then fills the exported properties from three inputs: the instrument info, the
 * list of supported FunctionID values and an InstSettingsData source. For each setting group a
 * private helper checks whether its FunctionID is in that list; if so it copies the value and its
 * admin flag from the source, otherwise it writes a fixed fallback and sets the admin flag to 1.
 * Only [DataMember] properties take part in data-contract serialization, so the converter field
 * and both static fields are never written out.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Dradevio;
using System.Xml.Serialization;

namespace Control
{
    /// <summary>
    /// コントロール機能公開用.
    /// データ転送部のエクスポートで使用を想定.
    /// メソッド機能とXMLからの値取得部.
    /// </summary>
    [DataContract]
    public class InstSettingsExportData_17d : IInstSettingsExportData
    {
        /// <summary>
        /// Supplies the lookup tables (UserTypeResourceTable, LanguageResourceTable,
        /// ToleranceResourceTable and others) that turn enum values into the strings used as
        /// fallbacks. Only the public constructor sets it; the parameterless private constructor
        /// leaves it null. SetExportData therefore needs an instance built by the public
        /// constructor with a non-null converter whenever a fallback branch runs, because every
        /// such branch that uses a table reads it through this field.
        /// </summary>
        private IDResourceConverter _idResourceConverter;

        /// <summary>
        /// 秘匿に.
        /// </summary>
        private InstSettingsExportData_17d() { }

        /// <summary>
        /// Captures only the converter and AppVersion. Every other property keeps its type default
        /// (null for strings and lists, 0 for numbers and byte flags) until SetExportData runs, so
        /// an instance serialized before that call would carry mostly empty values.
        /// </summary>
        public InstSettingsExportData_17d(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            _idResourceConverter = pIDResourceConverter;
            // AppVersion comes from the caller rather than from the instrument, unlike
            // FirmwareVersion, which SetExportData reads from ConnectedInstInfo; SetExportData
            // never overwrites it.
            AppVersion = appVersion;
        }

        /// <summary>
        /// Fills the snapshot in one pass, with the capability list deciding setting by setting
        /// whether the source value is copied or replaced by a fallback. List.Contains only tests
        /// presence, so duplicate IDs change nothing and an empty list sends every gated helper
        /// down its fallback path. Arguments are not null-checked: a null connectedInstInfo, list
        /// or instSettingsData throws a NullReferenceException at its first dereference. Calling
        /// the method again overwrites every property it set before; AppVersion and the two
        /// properties with no helper here keep their earlier values.
        /// </summary>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FileVersion is always taken from the static _fileVersion, independent of every
            // argument, so every snapshot this class produces carries the same file version
            // string.
            FileVersion = _fileVersion;
            // Firmware version, instrument name and serial number are copied straight from
            // connectedInstInfo. They bypass the capability list and are written on every call,
            // together with FileVersion and IsEnableCheckAdmin.
            FirmwareVersion = connectedInstInfo.Version;
            InstrumentName = connectedInstInfo.InstName;
            SerialNum = connectedInstInfo.SerialNum;
            //管理者機能有効の可能性がある値.
            IsEnableCheckAdmin = Convert.ToByte(instSettingsData.IsEnableAdminFunctionEnable);

            // Each helper below reads only the capability list, instSettingsData, the converter
            // and static data, and writes its own properties that no other helper touches, so
            // their order does not change the result. A new exported setting needs both a helper
            // called from here and a [DataMember] property to reach the serialized output.
            SetUserType(capabilityofFunctionList, instSettingsData);
            SetPassword(capabilityofFunctionList, instSettingsData);
            SetDisplayDir(capabilityofFunctionList, instSettingsData);
            // SetInstMode is the one helper that ignores both arguments. Every export gets the
            // converter's CheckMode string and admin flag 1, whatever the instrument reports.
            SetInstMode(capabilityofFunctionList, instSettingsData);
            SetLanguage(capabilityofFunctionList, instSettingsData);
            // SetDate exports only the admin flag IsCheckedAdminDate; no date value is copied into
            // the snapshot on either branch.
            SetDate(capabilityofFunctionList, instSettingsData);
            SetDateFormat(capabilityofFunctionList, instSettingsData);
            SetBrightness(capabilityofFunctionList, instSettingsData);
            SetAutoPowerOff(capabilityofFunctionList, instSettingsData);
            SetCalIntervalHour(capabilityofFunctionList, instSettingsData);
            SetIsAnualCalOn(capabilityofFunctionList, instSettingsData);
            SetZeroCalSkip(capabilityofFunctionList, instSettingsData);
            SetUserCal(capabilityofFunctionList, instSettingsData);
            SetAutoPrint(capabilityofFunctionList, instSettingsData);
            SetBeep(capabilityofFunctionList, instSettingsData);
            SetTargetProtect(capabilityofFunctionList, instSettingsData);
            SetWakeOnMode(capabilityofFunctionList, instSettingsData); 
            SetMeasMode(capabilityofFunctionList, instSettingsData);
            SetSpecComp(capabilityofFunctionList, instSettingsData);
            SetSMC(capabilityofFunctionList, instSettingsData);
            SetObsIllmi1(capabilityofFunctionList, instSettingsData);
            SetObsIllmi2(capabilityofFunctionList, instSettingsData);
            SetColorSpace(capabilityofFunctionList, instSettingsData);
            SetEquation(capabilityofFunctionList, instSettingsData);
            SetCustomItem(capabilityofFunctionList, instSettingsData);
            SetAutoAverage(capabilityofFunctionList, instSettingsData);
            SetManualAverage(capabilityofFunctionList, instSettingsData);
            SetManualSave(capabilityofFunctionList, instSettingsData);
            SetDisplayType(capabilityofFunctionList, instSettingsData);
            SetAutoTarget(capabilityofFunctionList, instSettingsData);
            SetOutputMinus(capabilityofFunctionList, instSettingsData);
            // Tolerance tables and the tolerance ID list are gated by different IDs:
            // FUNCID_DATA_TOLERANCE here and FUNCID_DATA_TOLERANCE_SEL for SetDefaultToreranceId
            // below. One can therefore be copied from the source while the other falls back.
            SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
            SetParametric(capabilityofFunctionList, instSettingsData);
            SetWarningLevel(capabilityofFunctionList, instSettingsData);
            SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);
            // Group names (FUNCID_GROUP) and the target filter (FUNCID_TARGET_FILTER) are decided
            // separately. An export can therefore carry a copied filter selection beside an empty
            // group list, or the reverse.
            SetGroupName(capabilityofFunctionList, instSettingsData);
            SetTargetFilter(capabilityofFunctionList, instSettingsData);
            // SetUserEquation, like SetPassword and SetDefaultToreranceId, writes no admin flag;
            // these three are the gated helpers whose settings have no IsCheckedAdmin counterpart.
            SetUserEquation(capabilityofFunctionList, instSettingsData);
        }

        /// <summary>
        /// Copies UserType and its admin flag when FUNCID_USERTYPE is listed. Otherwise it exports
        /// the converter's string for UserTypeStandard with flag 1. The source's UserType is
        /// assigned as is, with no conversion or check against the converter's table.
        /// </summary>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The same presence test recurs in every gated helper: List.Contains compares enum
            // values, so neither the position of the ID in the list nor repeats of it affect the
            // outcome.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE))
            {
                //ユーザータイプ機能制御有り.
                this.UserType = instSettingsData.UserType;
                // Convert.ToByte turns the source flag into the byte form used for every exported
                // flag. From a bool it gives 1 for true and 0 for false, as the
                // Convert.ToByte(true) calls in the fallback branches rely on.
                this.IsCheckedAdminUserType = Convert.ToByte(instSettingsData.IsCheckedAdminUserType);
            }
            else
            {
                //ユーザータイプ機能制御無し.
                this.UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.UserTypeStandard];
                // Without the capability the admin flag is 1, the byte Convert.ToByte(true)
                // returns. Every helper that exports an admin flag sets it this way on its
                // fallback path, so a flag of 0 can only come from a copied source value.
                this.IsCheckedAdminUserType = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Copies Password only when FUNCID_ADMIN_PASSWORD is listed. Otherwise the export carries
        /// string.Empty rather than null, so this method leaves Password null only if the source
        /// itself holds null. No admin flag accompanies the password.
        /// </summary>
        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // As in every gated helper, the fallback branch never reads instSettingsData, so a
            // missing or null member of the source only matters when the capability is present.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
            {
                //パスワード機能制御有り.
                this.Password = instSettingsData.Password;
            }
            else
            {
                //パスワード機能制御無し.
                //空にしておく.
                this.Password = string.Empty;
            }
        }

        /// <summary>
        /// Display direction follows the usual pattern: the source string when
        /// FUNCID_SCREEN_DIRECTION is listed, else the converter's string for
        /// ScreenDirectionHorizontal, with the admin flag copied or set to 1 to match.
        /// </summary>
        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
            {
                //ディスプレイ向き機能制御有り.
                this.DisplayDir = instSettingsData.DisplayDir;
                this.IsCheckedAdminDisplayDir = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayDir);
            }
            else
            {
                //ディスプレイ向き機能制御無し.
                this.DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[ScreenDirection.ScreenDirectionHorizontal];
                this.IsCheckedAdminDisplayDir = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Unlike its neighbours, this helper never consults capabilityofFunctionList or
        /// instSettingsData, so neither argument changes InstMode or IsCheckedAdminInstMode. Both
        /// parameters are kept only so the call looks like the others in SetExportData.
        /// </summary>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            //インストロメントモードの制御有無はセット(export)しない.
            InstMode = _idResourceConverter.InstrumentModeResourceTable[InstrumentMode.CheckMode];
            IsCheckedAdminInstMode = Convert.ToByte(true);
        }

        /// <summary>
        /// Language falls back to the converter's English entry when FUNCID_LANGUAGE is missing;
        /// otherwise the source string is copied unchanged together with its admin flag.
        /// </summary>
        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE))
            {
                //言語機能制御有り.
                this.Language = instSettingsData.Language;
                this.IsCheckedAdminLanguage = Convert.ToByte(instSettingsData.IsCheckedAdminLanguage);
            }
            else
            {
                //言語機能制御無し.
                this.Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.English];
                this.IsCheckedAdminLanguage = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Only the admin flag for the date reaches the snapshot, since the class has no date value
        /// property. FUNCID_DATE_SET therefore decides nothing but whether IsCheckedAdminDate is
        /// copied or set to 1.
        /// </summary>
        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET))
            {
                //日付機能制御有り. 取得値を設定.
                this.IsCheckedAdminDate = Convert.ToByte(instSettingsData.IsCheckedAdminDate);
            }
            else
            {
                //日付機能制御無し.
                this.IsCheckedAdminDate = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Date format comes from the source when FUNCID_DATE_FORMAT is listed. The fallback is the
        /// converter's string for DateFormatTypeDMY, read from the table spelled
        /// DateForematResourceTable.
        /// </summary>
        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT))
            {
                //日付形式機能制御有り.
                this.DateFormat = instSettingsData.DateFormat;
                this.IsCheckedAdminDateFormat = Convert.ToByte(instSettingsData.IsCheckedAdminDateFormat);
            }
            else
            {
                //日付形式機能制御無し.
                this.DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.DateFormatTypeDMY];
                this.IsCheckedAdminDateFormat = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Brightness is an int copied from the source when FUNCID_SCREEN_BRIGHT is listed,
        /// otherwise the fixed value 5. Neither path checks a range. Example: a source Brightness
        /// of 3 exports as 3 with the capability; with an empty list the export holds 5 and
        /// IsCheckedAdminBrightness 1 whatever the source says.
        /// </summary>
        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
            {
                //ディスプレイ輝度機能制御有り.
                this.Brightness = instSettingsData.Brightness;
                this.IsCheckedAdminBrightness = Convert.ToByte(instSettingsData.IsCheckedAdminBrightness);
            }
            else
            {
                //ディスプレイ輝度機能制御無し.
                this.Brightness = 5;
                this.IsCheckedAdminBrightness = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Gated by FUNCID_STANDBY: AutoPowerOffMin takes the source value unchecked or, without
        /// the capability, the fixed 5, and its admin flag follows the same branch.
        /// </summary>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY))
            {
                //自動オフ機能制御有り.
                this.AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                this.IsCheckedAdminAutoPowerOff = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPowerOff);
            }
            else
            {
                //自動オフ機能制御無し.
                this.AutoPowerOffMin = 5;
                this.IsCheckedAdminAutoPowerOff = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// CalIntervalHour is gated by FUNCID_WRN_WHITE. The source int is copied as is; the
        /// fallback is 8 with the admin flag set to 1.
        /// </summary>
        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE))
            {
                //較正間隔時間機能制御有り.
                this.CalIntervalHour = instSettingsData.CalIntervalHour;
                this.IsCheckedAdminCalInterval = Convert.ToByte(instSettingsData.IsCheckedAdminCalInterval);
            }
            else
            {
                //較正間隔時間機能制御無し.
                this.CalIntervalHour = 8;
                this.IsCheckedAdminCalInterval = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Gated by FUNCID_WRN_ANNUAL, IsAnualCalOn is exported as a byte. The source flag goes
        /// through Convert.ToByte, and the fallback is Convert.ToByte(false), which is 0. Example:
        /// with an empty capability list the export holds IsAnualCalOn 0 and IsCheckedAdminAnualCal
        /// 1.
        /// </summary>
        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL))
            {
                //年較正のオンオフ機能制御有り.
                this.IsAnualCalOn = Convert.ToByte(instSettingsData.IsAnualCalOn);
                this.IsCheckedAdminAnualCal = Convert.ToByte(instSettingsData.IsCheckedAdminAnualCal);
            }
            else
            {
                //年較正のオンオフ機能制御無し.
                this.IsAnualCalOn = Convert.ToByte(false);
                this.IsCheckedAdminAnualCal = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// FUNCID_ZERO_CAL_SKIP decides between the converted source IsZeroCalSkipOn and a fallback
        /// of 0; the admin flag moves with the same branch.
        /// </summary>
        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
            {
                //ゼロ較正間隔設定機能制御有り.
                this.IsZeroCalSkipOn = Convert.ToByte(instSettingsData.IsZeroCalSkipOn);
                this.IsCheckedAdminZeroCalSkip = Convert.ToByte(instSettingsData.IsCheckedAdminZeroCalSkip);
            }
            else
            {
                //ゼロ較正間隔設定機能制御無し.
                this.IsZeroCalSkipOn = Convert.ToByte(false);
                this.IsCheckedAdminZeroCalSkip = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// User calibration is gated by FUNCID_USER_ENABLE. The fallback exports IsUserCalOn as 0
        /// with admin flag 1.
        /// </summary>
        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE))
            {
                //ユーザー較正オンオフ機能制御有り.
                this.IsUserCalOn = Convert.ToByte(instSettingsData.IsUserCalOn);
                this.IsCheckedAdminUserCal = Convert.ToByte(instSettingsData.IsCheckedAdminUserCal);
            }
            else
            {
                //ユーザー較正オンオフ機能制御無し.
                this.IsUserCalOn = Convert.ToByte(false);
                this.IsCheckedAdminUserCal = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// FUNCID_COM_AUTOPRINT gates IsAutoPrint. Without it, auto print is exported as 0 and its
        /// admin flag as 1.
        /// </summary>
        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
            {
                //オートプリント機能制御有り.
                this.IsAutoPrint = Convert.ToByte(instSettingsData.IsAutoPrint);
                this.IsCheckedAdminAutoPrint = Convert.ToByte(instSettingsData.IsCheckedAdminAutoPrint);
            }
            else
            {
                //オートプリント機能制御無し.
                this.IsAutoPrint = Convert.ToByte(false);
                this.IsCheckedAdminAutoPrint = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Beep is one of the few on/off settings whose fallback is 1 rather than 0. The others are
        /// IsWakeOnMode, IsOutputMinusOn and the eight display flags.
        /// </summary>
        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND))
            {
                //ブザー音機能制御有り.
                this.IsBeepOn = Convert.ToByte(instSettingsData.IsBeepOn);
                this.IsCheckedAdminBeep = Convert.ToByte(instSettingsData.IsCheckedAdminBeep);
            }
            else
            {
                //ブザー音機能制御無し.
                this.IsBeepOn = Convert.ToByte(true);
                this.IsCheckedAdminBeep = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// The source's IsTargetProtectOn is written to the export's IsTargetProtected; the names
        /// differ, so a search for one will not find the other. Without FUNCID_TARGET_PROTECT the
        /// value is 0 and the admin flag 1.
        /// </summary>
        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT))
            {
                //ターゲット保護モード機能制御を‘行う'場合.
                this.IsTargetProtected = Convert.ToByte(instSettingsData.IsTargetProtectOn);
                this.IsCheckedAdminTargetProtect = Convert.ToByte(instSettingsData.IsCheckedAdminTargetProtect);
            }
            else
            {
                //ターゲット保護モード機能制御を‘行なわない'場合.
                this.IsTargetProtected = Convert.ToByte(false);
                this.IsCheckedAdminTargetProtect = Convert.ToByte(true);
            }

        }

        /// <summary>
        /// The source's IsWakeOnModeOn is exported as IsWakeOnMode. Without FUNCID_WAKE_ON_MODE
        /// both the value and its admin flag are 1.
        /// </summary>
        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
            {
                //ウェイクオンモードオンオフ機能制御ありの場合.
                this.IsWakeOnMode = Convert.ToByte(instSettingsData.IsWakeOnModeOn);
                this.IsCheckedAdminWakeOnMode = Convert.ToByte(instSettingsData.IsCheckedAdminWakeOnMode);
            }
            else
            {
                //ウェイクオンモードオンオフ機能制御無しの場合.
                this.IsWakeOnMode = Convert.ToByte(true);
                this.IsCheckedAdminWakeOnMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// The measurement mode string comes from the source under FUNCID_MODE; otherwise the
        /// converter's MeasCondModeSpot string is used.
        /// </summary>
        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE))
            {
                //測定モード機能制御有り.
                this.MeasMode = instSettingsData.MeasMode;
                this.IsCheckedAdminMeasMode = Convert.ToByte(instSettingsData.IsCheckedAdminMeasMode);
            }
            else
            {
                //測定モード機能制御無し.
                this.MeasMode = _idResourceConverter.MeasCondModeResourceTable[MeasCondMode.MeasCondModeSpot];
                this.IsCheckedAdminMeasMode = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// FUNCID_COND_SCIE gates SpecComp. The fallback is the converter's string for
        /// MeasCondScieSCIandSCE, with the admin flag set to 1.
        /// </summary>
        private void SetSpecComp(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                //SCI/SCE機能制御有り.
                this.SpecComp = instSettingsData.SpecComp;
                this.IsCheckedAdminSpecComp = Convert.ToByte(instSettingsData.IsCheckedAdminSpecComp);
            }
            else
            {
                //SCI/SCE機能制御無し.
                this.SpecComp = _idResourceConverter.MeasCondScieResourceTable[MeasCondScie.MeasCondScieSCIandSCE];
                this.IsCheckedAdminSpecComp = Convert.ToByte(true);
            }

        }

        /// <summary>
        /// The SMC mode, count and threshold travel with one admin flag under the single ID
        /// FUNCID_MANUAVE_SMC. All three values therefore always come from the same branch and are
        /// never mixed between source and fallback.
        /// </summary>
        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SMC))
            {
                //SMC機能制御有りの場合.取得した値を設定.
                this.IsSMCMode = Convert.ToByte(instSettingsData.IsSMCMode);
                // SMCNum (int) and SMCThreshold (double) are copied without range checks, so any
                // value stored in the source passes through unchanged.
                this.SMCNum = instSettingsData.SMCNum;
                this.SMCThreshold = instSettingsData.SMCThreshold;
                this.IsCheckedAdminSMC = Convert.ToByte(instSettingsData.IsCheckedAdminSMC);
            }
            else
            {
                //SMC機能制御無しの場合.
                this.IsSMCMode = Convert.ToByte(false);
                // Fallback count is 3 and, on the next line, the threshold is the double 0.4;
                // IsSMCMode was set to 0 just above.
                this.SMCNum = 3;
                this.SMCThreshold = 0.4;
                this.IsCheckedAdminSMC = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// The first illuminant/observer pair is gated by FUNCID_COND_OBSILL1 and copied as one
        /// unit. The fallback pair is D65 with Deg10, both written as converter strings.
        /// </summary>
        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1))
            {
                //標準光源編集機能制御有りの場合.
                this.Illminant1 = instSettingsData.Illminant1;
                this.Observer1 = instSettingsData.Observer1;
                this.IsCheckedAdminObsIllmi1 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi1);
            }
            else
            {
                //標準光源編集機能制御無しの場合.
                this.IsCheckedAdminObsIllmi1 = Convert.ToByte(true);
                // Here the admin flag is set before the values; the order has no effect, because
                // none of these assignments reads a property another one writes.
                this.Illminant1 = _idResourceConverter.IlluminantResourceTable[Illuminant.D65];
                this.Observer1 = _idResourceConverter.ObserverResourceTable[Observer.Deg10];
            }

        }

        /// <summary>
        /// The second pair has its own ID, FUNCID_COND_OBSILL2, so pair 1 and pair 2 can come from
        /// different branches. Its fallback differs from pair 1 only in the illuminant: A instead
        /// of D65.
        /// </summary>
        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2))
            {
                //標準光源編集(2組目)機能制御有りの場合.
                this.Illminant2 = instSettingsData.Illminant2;
                this.Observer2 = instSettingsData.Observer2;
                this.IsCheckedAdminObsIllmi2 = Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi2);
            }
            else
            {
                //標準光源編集機能制御無しの場合.
                this.IsCheckedAdminObsIllmi2 = Convert.ToByte(true);
                this.Illminant2 = _idResourceConverter.IlluminantResourceTable[Illuminant.A];
                this.Observer2 = _idResourceConverter.ObserverResourceTable[Observer.Deg10];
            }
        }

        /// <summary>
        /// ColorSpace falls back to the converter's ColorSpaceAll string when FUNCID_COND_COLOR is
        /// absent; otherwise the source string and its admin flag are copied.
        /// </summary>
        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR))
            {
                //色空間機能制御有りの場合.
                this.ColorSpace = instSettingsData.ColorSpace;
                this.IsCheckedAdminColorSpace = Convert.ToByte(instSettingsData.IsCheckedAdminColorSpace);
            }
            else
            {
                //色空間機能制御無しの場合.
                this.ColorSpace = _idResourceConverter.ColorSpaceResourceTable[Dradevio.ColorSpace.ColorSpaceAll];
                this.IsCheckedAdminColorSpace = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Equation falls back to the converter's EquationAll string when FUNCID_COND_EQUATION is
        /// absent; otherwise the source string and its admin flag are copied.
        /// </summary>
        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION))
            {
                //色差機能制御有りの場合.
                this.Equation = instSettingsData.Equation;
                this.IsCheckedAdminEquation = Convert.ToByte(instSettingsData.IsCheckedAdminEquation);
            }
            else
            {
                //色差機能制御無しの場合.
                this.Equation = _idResourceConverter.EquationResourceTable[Dradevio.Equation.EquationAll];
                this.IsCheckedAdminEquation = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// All fourteen CustomItem slots share one capability, FUNCID_COND_CUSTOM, and one admin
        /// flag, so they are copied or reset together and never partly.
        /// </summary>
        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_CUSTOM))
            {
                //カスタム色空間の設定機能制御有りの場合.

                this.CustomItem1 = instSettingsData.CustomItem1;
                this.CustomItem2 = instSettingsData.CustomItem2;
                this.CustomItem3 = instSettingsData.CustomItem3;
                this.CustomItem4 = instSettingsData.CustomItem4;
                this.CustomItem5 = instSettingsData.CustomItem5;
                this.CustomItem6 = instSettingsData.CustomItem6;
                this.CustomItem7 = instSettingsData.CustomItem7;
                this.CustomItem8 = instSettingsData.CustomItem8;
                this.CustomItem9 = instSettingsData.CustomItem9;
                this.CustomItem10 = instSettingsData.CustomItem10;
                this.CustomItem11 = instSettingsData.CustomItem11;
                this.CustomItem12 = instSettingsData.CustomItem12;
                this.CustomItem13 = instSettingsData.CustomItem13;
                this.CustomItem14 = instSettingsData.CustomItem14;
                this.IsCheckedAdminCustomItem = Convert.ToByte(instSettingsData.IsCheckedAdminCustomItem);
            }
            else
            {
                //カスタム色空間の設定機能制御無しの場合.
                var noneStr = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];
                // The CUSTOM_NONE string is looked up once and stored in all fourteen slots, so a
                // lookup failure would surface before any slot changes.
                this.CustomItem1 = noneStr;
                this.CustomItem2 = noneStr;
                this.CustomItem3 = noneStr;
                this.CustomItem4 = noneStr;
                this.CustomItem5 = noneStr;
                this.CustomItem6 = noneStr;
                this.CustomItem7 = noneStr;
                this.CustomItem8 = noneStr;
                this.CustomItem9 = noneStr;
                this.CustomItem10 = noneStr;
                this.CustomItem11 = noneStr;
                this.CustomItem12 = noneStr;
                this.CustomItem13 = noneStr;
                this.CustomItem14 = noneStr;
                this.IsCheckedAdminCustomItem = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Auto averaging count: the source int under FUNCID_AUTOAVE, otherwise 1, with the admin
        /// flag following the same branch.
        /// </summary>
        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE))
            {
                //平均化回数機能制御有りの場合.
                this.AutoAverageNum = instSettingsData.AutoAverageNum;
                this.IsCheckedAdminAutoAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminAutoAveNum);
            }
            else
            {
                //平均化回数機能制御無しの場合.
                this.AutoAverageNum = 1;
                this.IsCheckedAdminAutoAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Manual averaging count: the source int under FUNCID_MANUAVE, otherwise 1.
        /// FUNCID_MANUAVE_SMC and FUNCID_MANUAVE_SAVE are separate IDs that gate SMC and manual
        /// save independently of this one.
        /// </summary>
        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE))
            {
                //平均化回数(手動)機能制御有りの場合.
                this.ManualAverageNum = instSettingsData.ManualAverageNum;
                this.IsCheckedAdminManAveNum = Convert.ToByte(instSettingsData.IsCheckedAdminManAveNum);
            }
            else
            {
                //平均化回数(手動)機能制御無しの場合.
                this.ManualAverageNum = 1;
                this.IsCheckedAdminManAveNum = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// FUNCID_MANUAVE_SAVE gates IsManualSave, whose fallback is 0. Its admin flag property is
        /// named IsCheckedAdminIsManualSave.
        /// </summary>
        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE))
            {
                //マニュアルセーブ機能制御有りの場合.
                this.IsManualSave = Convert.ToByte(instSettingsData.IsManualSave);
                this.IsCheckedAdminIsManualSave = Convert.ToByte(instSettingsData.IsCheckedAdminIsManualSave);
            }
            else
            {
                //マニュアルセーブ機能制御無しの場合.
                this.IsManualSave = Convert.ToByte(false);
                this.IsCheckedAdminIsManualSave = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Eight display flags and IsCheckedAdminDisplayItems move together under
        /// FUNCID_COND_DISPTYPE. Without it every display flag is 1, so all display kinds are
        /// exported as enabled.
        /// </summary>
        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_DISPTYPE))
            {
                //色表示制御機能制御有りの場合.
                this.IsDisplayDif = Convert.ToByte(instSettingsData.IsDisplayDif);
                this.IsDisplayAbsDif = Convert.ToByte(instSettingsData.IsDisplayAbsDif);
                this.IsDisplayAbs = Convert.ToByte(instSettingsData.IsDisplayAbs);
                this.IsDisplayAbsGraph = Convert.ToByte(instSettingsData.IsDisplayAbsGraph);
                this.IsDisplayCustom = Convert.ToByte(instSettingsData.IsDisplayCustom);
                this.IsDisplayDifGraph = Convert.ToByte(instSettingsData.IsDisplayDifGraph);
                this.IsDisplayPassFail = Convert.ToByte(instSettingsData.IsDisplayPassFail);
                this.IsDisplaySpecGraph = Convert.ToByte(instSettingsData.IsDisplaySpecGraph);
                this.IsCheckedAdminDisplayItems = Convert.ToByte(instSettingsData.IsCheckedAdminDisplayItems);
            }
            else
            {
                //色表示制御機能制御無しの場合.
                this.IsDisplayDif = Convert.ToByte(true);
                this.IsDisplayAbsDif = Convert.ToByte(true);
                this.IsDisplayAbs = Convert.ToByte(true);
                this.IsDisplayAbsGraph = Convert.ToByte(true);
                this.IsDisplayCustom = Convert.ToByte(true);
                this.IsDisplayDifGraph = Convert.ToByte(true);
                this.IsDisplayPassFail = Convert.ToByte(true);
                this.IsDisplaySpecGraph = Convert.ToByte(true);
                this.IsCheckedAdminDisplayItems = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// With FUNCID_GROUP the source's AllGroupNameTable reference itself is assigned, not a
        /// copy, so later changes to that list through instSettingsData show up in the export. The
        /// fallback is a new empty list.
        /// </summary>
        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP))
            {
                //グループ名機能制御有りの場合.
                this.AllGroupNameTable = instSettingsData.AllGroupNameTable;
                this.IsCheckedAdminGroupName = Convert.ToByte(instSettingsData.IsCheckedAdminGroupName);
            }
            else
            {
                //グループ名機能制御無しの場合.
                this.AllGroupNameTable = new List<string>();
                this.IsCheckedAdminGroupName = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// The target filter exports the selected group IDs, the filter string and an admin flag,
        /// all decided by FUNCID_TARGET_FILTER.
        /// </summary>
        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER))
            {
                //ターゲットフィルター機能制御有り.
                this.SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                // The source's SelectGroupFilterTable becomes SelectedGroupForFilter under a
                // different name, and the list is shared by reference, as AllGroupNameTable is.
                this.TargetFilter = instSettingsData.TargetFilter;
                this.IsCheckedAdminTargetFilter = Convert.ToByte(instSettingsData.IsCheckedAdminTargetFilter);
            }
            else
            {
                //ターゲットフィルター機能制御無し.
                this.SelectedGroupForFilter = new List<int>();
                // The fallback pairs an empty selection list with the converter's string for
                // FilterIndex.AllGroup.
                this.TargetFilter = _idResourceConverter.TargetFilterResourceTable[FilterIndex.AllGroup];
                this.IsCheckedAdminTargetFilter = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Four tolerance lists, SCI and SCE for env1 and env2, are exported together under
        /// FUNCID_DATA_TOLERANCE, with one admin flag covering all four.
        /// </summary>
        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
            {
                //本体デフォルトトレランス機能制御有りの場合.
                this.SCIDefaultTorerance1 = instSettingsData.SCIDefaultTorerance1;
                this.SCIDefaultTorerance2 = instSettingsData.SCIDefaultTorerance2;
                this.SCEDefaultTorerance1 = instSettingsData.SCEDefaultTorerance1;
                this.SCEDefaultTorerance2 = instSettingsData.SCEDefaultTorerance2;

                this.IsCheckedAdminTolerance = Convert.ToByte(instSettingsData.IsCheckedAdminTolerance);
            }
            else
            {
                //本体デフォルトトレランス機能制御無しの場合.
                this.SCIDefaultTorerance1 = GetDefaultToleranceForExport();
                // Each fallback list comes from its own GetDefaultToleranceForExport call. The
                // four properties therefore hold four distinct List instances of 45 entries each,
                // and editing one leaves the others unchanged.
                this.SCIDefaultTorerance2 = GetDefaultToleranceForExport();
                this.SCEDefaultTorerance1 = GetDefaultToleranceForExport();
                this.SCEDefaultTorerance2 = GetDefaultToleranceForExport();

                this.IsCheckedAdminTolerance = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// The 22 parametric coefficients share FUNCID_DATA_PARAMETRIC and one admin flag. Each of
        /// SCI and SCE has 11: CMC l and c, E94 l, c and h, E94SP l, c and h, and E00 l, c and h.
        /// </summary>
        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
            {
                //色差計算式設定機能制御有りの場合.
                this.SCIParametricCMCc = instSettingsData.SCIParametricCMCc;
                this.SCIParametricCMCl = instSettingsData.SCIParametricCMCl;
                this.SCIParametricE94c = instSettingsData.SCIParametricE94c;
                this.SCIParametricE94l = instSettingsData.SCIParametricE94l;
                this.SCIParametricE94h = instSettingsData.SCIParametricE94h;
                this.SCIParametricE94SPc = instSettingsData.SCIParametricE94SPc;
                this.SCIParametricE94SPl = instSettingsData.SCIParametricE94SPl;
                this.SCIParametricE94SPh = instSettingsData.SCIParametricE94SPh;
                this.SCIParametricE00c = instSettingsData.SCIParametricE00c;
                this.SCIParametricE00h = instSettingsData.SCIParametricE00h;
                this.SCIParametricE00l = instSettingsData.SCIParametricE00l;
                this.SCEParametricCMCc = instSettingsData.SCEParametricCMCc;
                this.SCEParametricCMCl = instSettingsData.SCEParametricCMCl;
                this.SCEParametricE94c = instSettingsData.SCEParametricE94c;
                this.SCEParametricE94l = instSettingsData.SCEParametricE94l;
                this.SCEParametricE94h = instSettingsData.SCEParametricE94h;
                this.SCEParametricE94SPc = instSettingsData.SCEParametricE94SPc;
                this.SCEParametricE94SPl = instSettingsData.SCEParametricE94SPl;
                this.SCEParametricE94SPh = instSettingsData.SCEParametricE94SPh;
                this.SCEParametricE00c = instSettingsData.SCEParametricE00c;
                this.SCEParametricE00h = instSettingsData.SCEParametricE00h;
                this.SCEParametricE00l = instSettingsData.SCEParametricE00l;

                // The single admin flag is copied after all 22 values; no coefficient has a flag
                // of its own.
                this.IsCheckedAdminParametric = Convert.ToByte(instSettingsData.IsCheckedAdminParametric);
            }
            else
            {
                //色差計算式設定機能制御無しの場合.
                this.SCIParametricCMCc = 1;
                // The fallback sets every coefficient to 1. The int literal converts implicitly to
                // the double properties, giving 1.0.
                this.SCIParametricCMCl = 1;
                this.SCIParametricE94c = 1;
                this.SCIParametricE94l = 1;
                this.SCIParametricE94h = 1;
                this.SCIParametricE94SPc = 1;
                this.SCIParametricE94SPl = 1;
                this.SCIParametricE94SPh = 1;
                this.SCIParametricE00c = 1;
                this.SCIParametricE00h = 1;
                this.SCIParametricE00l = 1;
                this.SCEParametricCMCc = 1;
                this.SCEParametricCMCl = 1;
                this.SCEParametricE94c = 1;
                this.SCEParametricE94l = 1;
                this.SCEParametricE94h = 1;
                this.SCEParametricE94SPc = 1;
                this.SCEParametricE94SPl = 1;
                this.SCEParametricE94SPh = 1;
                this.SCEParametricE00c = 1;
                this.SCEParametricE00h = 1;
                this.SCEParametricE00l = 1;

                this.IsCheckedAdminParametric = Convert.ToByte(true);
            }

        }

        /// <summary>
        /// Warning level is an int: the source value under FUNCID_DATA_WARNING_LEVEL, otherwise 80,
        /// with its admin flag following the same branch.
        /// </summary>
        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
            {
                //警告レベル設定機能制御有りの場合.
                this.WarningLevel = instSettingsData.WarningLevel;
                this.IsCheckedAdminWarning = Convert.ToByte(instSettingsData.IsCheckedAdminWarning);
            }
            else
            {
                //警告レベル設定機能制御無しの場合.
                this.WarningLevel = 80;
                this.IsCheckedAdminWarning = Convert.ToByte(true);
            }

        }

        /// <summary>
        /// Exports the tolerance ID list without an admin flag. Under FUNCID_DATA_TOLERANCE_SEL the
        /// source list is assigned by reference. Otherwise the property points at the static
        /// _defaultToreranceIdList itself, so every instance exported without this capability holds
        /// the same list object of eight IDs.
        /// </summary>
        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                //デフォルトトレランスIDのエクスポートを行う場合.
                this.DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            else
            {
                //デフォルトトレランスIDのエクスポートを行わない場合（各機能でオーバーライドされていない場合）.
                this.DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        /// <summary>
        /// Auto target exports an on/off byte, a float threshold and an admin flag under
        /// FUNCID_AUTOTARGET. The fallback is off (0) with a threshold of 0.5f.
        /// </summary>
        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET))
            {
                //自動ターゲット機能制御有りの場合.取得した値を設定.
                this.IsAutoTargetOn = Convert.ToByte(instSettingsData.IsAutoTargetOn);
                this.AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                this.IsCheckedAdminAutoTarget = Convert.ToByte(instSettingsData.IsCheckedAdminAutoTarget);
            }
            else
            {
                //自動ターゲット機能制御無しの場合.
                this.IsAutoTargetOn = Convert.ToByte(false);
                this.AutoTargetThreshold = 0.5f;
                this.IsCheckedAdminAutoTarget = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// FUNCID_OUTPUT_MINUS gates IsOutputMinusOn. Without it, both the value and its admin flag
        /// are exported as 1.
        /// </summary>
        private void SetOutputMinus(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_OUTPUT_MINUS))
            {
                //マイナス値出力機能制御有りの場合.取得した値を設定.
                this.IsOutputMinusOn = Convert.ToByte(instSettingsData.IsOutputMinusOn);
                this.IsCheckedAdminOutputMinus = Convert.ToByte(instSettingsData.IsCheckedAdminOutputMinus);
            }
            else
            {
                //マイナス値出力機能制御無しの場合.
                this.IsOutputMinusOn = Convert.ToByte(true);
                this.IsCheckedAdminOutputMinus = Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 出力データとしてのデフォルト値をセットする.
        /// </summary>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            // Builds a fresh list of 45 entries on each call, named through
            // ToleranceResourceTable. Most pass 1.0 and -1.0; SX and SY pass 0.01 and -0.01.
            // Fourteen entries, including MI, DE, CMC, DE94, DE00 and the DSTRENGTH items, pass 0
            // as the second number. The flags are true,true only for L, A, B, C and H; true,false
            // for MI, DE, DEH, FMC2 and the four DSTRENGTH entries; and false,false for the rest.
            return new List<ToleranceTable>
            {
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L], 1.0, -1.0, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A], 1.0, -1.0, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B], 1.0, -1.0, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C], 1.0, -1.0, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H], 1.0, -1.0, true, true),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HL], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HA], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HB], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX], 0.01, -0.01, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY], 0.01, -0.01, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_C], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_C], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_E], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC], 1.0, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94], 1.0, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94SP], 1.0, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00], 1.0, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O], 1.0, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGLOSS8], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE], 1.0, 0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2], 1.0, 0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DL], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCRG], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCYB], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DBLACKNESS], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DJETNESS], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DBLACKNESS_HUE], 1.0, -1.0, false, false),
            };
        }

        /// <summary>
        /// Custom color-difference equations have no admin flag. With FUNCID_COND_USEREQU the
        /// source table is assigned by reference; otherwise placeholder entries are built.
        /// </summary>
        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))
            {
                //カスタム色差のエクスポートを行いたい場合.
                this.UserEquationTable = instSettingsData.UserEquationTable;
            }
            else
            {
                //カスタム色差のエクスポートを行わない場合.
                this.UserEquationTable = new List<UserEquationInfo>();
                // The loop runs for 0, 1 and 2 and passes count + 1, so the fallback entries are
                // constructed with 1, 2 and 3, in that order.
                for(int userEquationCount = 0; userEquationCount < 3;userEquationCount++)
                {
                    // Adds to the list created just above, so on this path the table always holds
                    // exactly three entries.
                    UserEquationTable.Add(new UserEquationInfo(userEquationCount + 1));
                }
            }
        }

        #region バージョン管理用のフィールド。バージョン2だとバージョン1を継承publicのフィールドのみ。

        /// <summary>
        /// ToleranceTableクラスが変わるかバージョン変わると変更しなければならないバージョン.
        /// </summary>
        private static readonly string _fileVersion = "1";

        #endregion

        #region 管理者機能で情報を取得する必要があるかどうかのフラグプロパティ

        /// <summary>
        /// 管理者メニューを有効にするかどうか
        /// </summary>
        [DataMember]
        public byte IsEnableCheckAdmin { get; set; }

        #endregion

        #region 一般設定用のプロパティ群

        /// <summary>
        /// ファイルバージョン.
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }

        /// <summary>
        /// アプリケーションバージョン.
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }

        /// <summary>
        /// ファームウェアバージョン.
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// 本体シリアル番号.
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }

        /// <summary>
        /// 本体名.
        /// </summary>
        [DataMember]
        public string InstrumentName { get; set; }

        /// <summary>
        /// ユーザータイプ.
        /// </summary>
        [DataMember]
        public string UserType { get; set; }

        /// <summary>
        /// パスワード.
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// 装置測色モード.
        /// </summary>
        [DataMember]
        public string InstMode { get; set; }

        /// <summary>
        /// ディスプレイ方向.
        /// </summary>
        [DataMember]
        public string DisplayDir { get; set; }

        /// <summary>
        /// 言語.
        /// </summary>
        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// 日付の表示書式.
        /// </summary>
        [DataMember]
        public string DateFormat { get; set; }        

        /// <summary>
        /// 輝度.
        /// </summary>
        [DataMember]
        public int Brightness { get; set; }

        /// <summary>
        /// 自動オフ(分)
        /// </summary>
        [DataMember]
        public int AutoPowerOffMin { get; set; }

        /// <summary>
        /// WR較正間隔(時間).
        /// </summary>
        [DataMember]
        public int CalIntervalHour { get; set; }

        /// <summary>
        /// フラグ値で言う.年較正.
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }

        /// <summary>
        /// フラグ値で言う.ユーザー較正のオンオフ.
        /// </summary>
        [DataMember]
        public byte IsUserCalOn { get; set; }

        /// <summary>
        /// フラグ値で言う.ゼロ較正間隔：オンオフ.
        /// </summary>
        [DataMember]
        public byte IsZeroCalSkipOn { get; set; }

        /// <summary>
        /// フラグ値で言う.オートプリント.
        /// </summary>
        [DataMember]
        public byte IsAutoPrint { get; set; }

        /// <summary>
        /// フラグ値で言う.ブザー音.
        /// </summary>
        [DataMember]
        public byte IsBeepOn { get; set; }

        /// <summary>
        /// フラグ値で言う.ターゲット保護モード.
        /// </summary>
        [DataMember]
        public byte IsTargetProtected { get; set; }

        /// <summary>
        /// フラグ値で言う.ウェイクオンモード.
        /// </summary>
        [DataMember]
        public byte IsWakeOnMode { get; set; }

        /// <summary>
        /// フラグ値で言う.ユーザータイプ.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserType { get; set; }

        /// <summary>
        /// フラグ値で言う.言語.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminLanguage { get; set; }

        /// <summary>
        /// フラグ値で言う.日付.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDate { get; set; }

        /// <summary>
        /// フラグ値で言う.日付形式.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDateFormat { get; set; }

        /// <summary>
        /// フラグ値で言う.輝度.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminBrightness { get; set; }

        /// <summary>
        /// フラグ値で言う.ブザー音.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminBeep { get; set; }

        /// <summary>
        /// フラグ値で言う.自動オフ(分).
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPowerOff { get; set; }

        /// <summary>
        /// フラグ値で言う.オートプリント.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPrint { get; set; }

        /// <summary>
        /// フラグ値で言う.ディスプレイ方向.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayDir { get; set; }

        /// <summary>
        /// フラグ値で言う.装置測定モード.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminInstMode { get; set; }

        /// <summary>
        /// フラグ値で言う.ユーザー較正のオンオフ.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserCal { get; set; }

        /// <summary>
        /// フラグ値で言う.年較正.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAnualCal { get; set; }

        /// <summary>
        /// フラグ値で言う.WR較正間隔(時間).
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCalInterval { get; set; }

        /// <summary>
        /// フラグ値で言う.ゼロ較正間隔：オンオフ.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminZeroCalSkip { get; set; }

        /// <summary>
        /// フラグ値で言う.ターゲット保護モード.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetProtect { get; set; }

        /// <summary>
        /// フラグ値で言う.ウェイクオンモード.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWakeOnMode { get; set; }

        /// <summary>
        /// SCI/SCE.
        /// </summary>
        [DataMember]
        public string SpecComp { get; set; }

        /// <summary>
        /// UV.
        /// </summary>
        [DataMember]
        public string UV { get; set; }

        /// <summary>
        /// SMC判定値(パーセントで入力)
        /// </summary>
        [DataMember]
        public double SMCThreshold { get; set; }

        /// <summary>
        /// SMC連続性の計算に使用する平均値の算出個数
        /// </summary>
        [DataMember]
        public int SMCNum { get; set; }

        /// <summary>
        /// フラグ値で言う.SMC.
        /// </summary>
        [DataMember]
        public byte IsSMCMode { get; set; }

        /// <summary>
        /// 測定モード.
        /// </summary>
        [DataMember]
        public string MeasMode { get; set; }

        /// <summary>
        /// 光源.
        /// </summary>
        [DataMember]
        public string Illminant1 { get; set; }

        /// <summary>
        /// 光源.(2組目)
        /// </summary>
        [DataMember]
        public string Illminant2 { get; set; }

        /// <summary>
        /// 観測視野.
        /// </summary>
        [DataMember]
        public string Observer1 { get; set; }

        /// <summary>
        /// 観測視野.(2組目)
        /// </summary>
        [DataMember]
        public string Observer2 { get; set; }

        /// <summary>
        /// フラグ値で言う.自動ターゲット.
        /// </summary>
        [DataMember]
        public byte IsAutoTargetOn { get; set; }

        /// <summary>
        /// 自動ターゲットON時の閾値.
        /// </summary>
        [DataMember]
        public float AutoTargetThreshold { get; set; }

        /// <summary>
        /// フラグ値で言う.マイナス値出力.
        /// </summary>
        [DataMember]
        public byte IsOutputMinusOn { get; set; }

        /// <summary>
        /// 色空間.
        /// </summary>
        [DataMember]
        public string ColorSpace { get; set; }

        /// <summary>
        /// 色差.
        /// </summary>
        [DataMember]
        public string Equation { get; set; }

        /// <summary>
        /// カスタム色空間1.
        /// </summary>
        [DataMember]
        public string CustomItem1 { get; set; }

        /// <summary>
        /// カスタム色空間2.
        /// </summary>
        [DataMember]
        public string CustomItem2 { get; set; }

        /// <summary>
        /// カスタム色空間3.
        /// </summary>
        [DataMember]
        public string CustomItem3 { get; set; }

        /// <summary>
        /// カスタム色空間4.
        /// </summary>
        [DataMember]
        public string CustomItem4 { get; set; }

        /// <summary>
        /// カスタム色空間5.
        /// </summary>
        [DataMember]
        public string CustomItem5 { get; set; }

        /// <summary>
        /// カスタム色空間6.
        /// </summary>
        [DataMember]
        public string CustomItem6 { get; set; }

        /// <summary>
        /// カスタム色空間7.
        /// </summary>
        [DataMember]
        public string CustomItem7 { get; set; }

        /// <summary>
        /// カスタム色空間8.
        /// </summary>
        [DataMember]
        public string CustomItem8 { get; set; }

        /// <summary>
        /// カスタム色空間9.
        /// </summary>
        [DataMember]
        public string CustomItem9 { get; set; }

        /// <summary>
        /// カスタム色空間10.
        /// </summary>
        [DataMember]
        public string CustomItem10 { get; set; }

        /// <summary>
        /// カスタム色空間11.
        /// </summary>
        [DataMember]
        public string CustomItem11 { get; set; }

        /// <summary>
        /// カスタム色空間12.
        /// </summary>
        [DataMember]
        public string CustomItem12 { get; set; }

        /// <summary>
        /// カスタム色空間13.
        /// </summary>
        [DataMember]
        public string CustomItem13 { get; set; }

        /// <summary>
        /// カスタム色空間14.
        /// </summary>
        [DataMember]
        public string CustomItem14 { get; set; }

        /// <summary>
        /// 平均化回数(自動).
        /// </summary>
        [DataMember]
        public int AutoAverageNum { get; set; }

        /// <summary>
        /// 平均化回数(手動).
        /// </summary>
        [DataMember]
        public int ManualAverageNum { get; set; }

        /// <summary>
        /// フラグ値で言う.マニュアルセーブ.
        /// </summary>
        [DataMember]
        public byte IsManualSave { get; set; }

        /// <summary>
        /// フラグ値で言う.絶対値表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayAbs { get; set; }

        /// <summary>
        /// フラグ値で言う.色差表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayDif { get; set; }

        /// <summary>
        /// フラグ値で言う.絶対値と色差の表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayAbsDif { get; set; }

        /// <summary>
        /// フラグ値で言う.合否表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayPassFail { get; set; }

        /// <summary>
        /// フラグ値で言う.カスタム表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayCustom { get; set; }

        /// <summary>
        /// フラグ値で言う.絶対値グラフ表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayAbsGraph { get; set; }

        /// <summary>
        /// フラグ値で言う.色差グラフ表示.
        /// </summary>
        [DataMember]
        public byte IsDisplayDifGraph { get; set; }

        /// <summary>
        /// フラグ値で言う.分光グラフ表示.
        /// </summary>
        [DataMember]
        public byte IsDisplaySpecGraph { get; set; }

        /// <summary>
        /// フラグ値で言う.光源・観測視野.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi1 { get; set; }

        /// <summary>
        /// フラグ値で言う.光源・観測視野(2組目).
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi2 { get; set; }

        /// <summary>
        /// フラグ値で言う.測定モード.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminMeasMode { get; set; }

        /// <summary>
        /// フラグ値で言う.平均化回数(自動).
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoAveNum { get; set; }

        /// <summary>
        /// フラグ値で言う.平均化回数(手動).
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminManAveNum { get; set; }

        /// <summary>
        /// フラグ値で言う.マニュアルセーブ.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminIsManualSave { get; set; }

        /// <summary>
        /// フラグ値で言う.オンオフ.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUV { get; set; }

        /// <summary>
        /// フラグ値で言う.SCIorSCE.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSpecComp { get; set; }

        /// <summary>
        /// フラグ値で言う.SMC.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSMC { get; set; }

        /// <summary>
        /// フラグ値で言う.カスタム色空間の設定.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCustomItem { get; set; }

        /// <summary>
        /// フラグ値で言う.色表示制御.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayItems { get; set; }

        /// <summary>
        /// フラグ値で言う.色空間.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminColorSpace { get; set; }

        /// <summary>
        /// フラグ値で言う.色差.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminEquation { get; set; }

        /// <summary>
        /// フラグ値で言う.自動ターゲット.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoTarget { get; set; }

        /// <summary>
        /// フラグ値で言う.マイナス値出力.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminOutputMinus { get; set; }

        /// <summary>
        /// 標準トレランス-env1
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance1 { get; set; }

        /// <summary>
        /// 標準トレランス-env2
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance2 { get; set; }

        /// <summary>
        /// デフォルト用トレランスのSCE-env1.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance1 { get; set; }

        /// <summary>
        /// デフォルト用トレランスのSCE-env2.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance2 { get; set; }

        /// <summary>
        /// 警告レベルの設定.
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(CMC 色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricCMCl { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(CMC 色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricCMCc { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE94l { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE94c { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 色差の H 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE94h { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 SP色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE94SPl { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 SP色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE94SPc { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 SP色差の H 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE94SPh { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(2000 色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE00l { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(2000 色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE00c { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(2000 色差の H 項計算係数)
        /// </summary>
        [DataMember]
        public double SCIParametricE00h { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(CMC 色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricCMCl { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(CMC 色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricCMCc { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE94l { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE94c { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 色差の H 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE94h { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 SP色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE94SPl { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 SP色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE94SPc { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(ΔE*ab 94 SP色差の H 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE94SPh { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(2000 色差の L 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE00l { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(2000 色差の C 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE00c { get; set; }

        /// <summary>
        /// 色差計算式パラメトリック係数(2000 色差の H 項計算係数)
        /// </summary>
        [DataMember]
        public double SCEParametricE00h { get; set; }

        /// <summary>
        /// フラグ値で言う.標準トレランスの設定.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTolerance { get; set; }

        /// <summary>
        /// フラグ値で言う.警告レベルの設定.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWarning { get; set; }

        /// <summary>
        /// フラグ値で言う.色差計算式パラメトリック係数設定.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminParametric { get; set; }

        /// <summary>
        /// フラグ値で言う.グループ名の設定.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminGroupName { get; set; }

        /// <summary>
        /// グループ一覧
        /// </summary>
        [DataMember]
        public List<string> AllGroupNameTable { get; set; }

        /// <summary>
        /// フィルター選択されたグループID.
        /// </summary>
        [DataMember]
        public List<int> SelectedGroupForFilter { get; set; }

        /// <summary>
        /// 表示するグループ.
        /// </summary>
        [DataMember]
        public string TargetFilter { get; set; }

        /// <summary>
        /// フラグ値で言う.ターゲットフィルターの制御.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetFilter { get; set; }

        /// <summary>
        /// リスト化された標準トレランスID.
        /// </summary>
        [DataMember]
        public List<string> DefaultToreranceId { get; set; }

        /// <summary>
        /// カスタム色差計算式
        /// </summary>
        [DataMember]
        public List<UserEquationInfo> UserEquationTable { get; set; }

        /// <summary>
        /// リスト化された標準トレランスID.
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList
            = new List<string>
                {"ID_TOLERANCE_DLST", "ID_TOLERANCE_DSAST", "ID_TOLERANCE_DSBST", "ID_TOLERANCE_DCST", "ID_TOLERANCE_DHST", "ID_TOLERANCE_DESTSASB", "ID_TOLERANCE_MI", "ID_TOLERANCE_DGU"
                };


        #endregion

    }
}
