/*
 * Builds a serializable snapshot of an instrument's settings for export. Each data-member property
 * is filled from the connected instrument's info and from the settings-screen data. The public
 * constructor stores a resource-ID converter and the application version. SetExportData then
 * stamps the version and identity fields and calls one private Set* helper per setting group. Each
 * helper checks the instrument's capability list for one FunctionID. If the ID is present, it
 * copies the value and its admin flag from the screen data; if not, it writes a fixed default,
 * mostly looked up through the converter. Booleans are stored as bytes: 1 for true, 0 for false.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Control
{
    /// <summary>
    /// 機器設定 エクスポートデータ
    /// </summary>
    [DataContract]
    public class InstSettingsExportData_26dG : IInstSettingsExportData
    {
        /// <summary>
        /// ResourceIDコンバーター
        /// </summary>
        private IDResourceConverter _idResourceConverter;

        /// <summary>
        /// 現在のファイルバージョン
        /// </summary>
        private static readonly string _fileVersion = "4";

        /// <summary>
        /// コンストラクタ
        /// 
        /// ※DataContractSrializerはコンストラクタでセットした値はリセットするため、privateにしておく。
        ///  コンストラクタでは、断面のデフォルト値をセットしたい。
        /// </summary>
        private InstSettingsExportData_26dG()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pIDResourceConverter">IDResourceConverterインスタンス</param>
        /// <param name="appVersion">アプリケーションのバージョン</param>
        public InstSettingsExportData_26dG(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            // The converter is used only for the default lookups inside the Set* helpers. It has
            // no DataMember attribute, so it never becomes part of the exported contract.
            // SetExportData needs it to be non-null, because SetInstMode reads one of its tables
            // on every call, whatever capabilities the instrument reports.
            _idResourceConverter = pIDResourceConverter;
            // AppVersion is the only data member set at construction. Every other member keeps its
            // language default until SetExportData runs: null for strings and lists, zero for
            // numbers and flags. Serializing before that call would write a record that is mostly
            // empty.
            AppVersion = appVersion;
        }

        /// <summary>
        /// エクスポートデータ設定
        /// </summary>
        /// <param name="connectedInstInfo"></param>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FileVersion is copied from the static field on every call, so every export this
            // class produces carries the same format marker. The static field itself is not
            // serialized, because DataContractSerializer ignores static members.
            FileVersion = _fileVersion;
            // Firmware version, instrument name and serial number are copied from
            // connectedInstInfo without any capability check. A null connectedInstInfo therefore
            // fails at this line, before any setting property has been written.
            FirmwareVersion = connectedInstInfo.Version;
            InstrumentName = connectedInstInfo.InstName;
            SerialNum = connectedInstInfo.SerialNum;
            // The global admin-check switch is also unconditional. Convert.ToByte(bool) turns true
            // into 1 and false into 0, the same encoding every Is* byte property below uses.
            IsEnableCheckAdmin = System.Convert.ToByte(instSettingsData.IsEnableAdminFunctionEnable);

            // Each helper writes its own set of properties and reads nothing that another helper
            // writes, so swapping two calls does not change the result. What matters is that every
            // helper runs. A skipped call leaves its properties at zero or null in the exported
            // record.
            SetUserType(capabilityofFunctionList, instSettingsData);
            // The password helper differs from most of its neighbours: it exports only the value
            // and has no IsCheckedAdmin companion byte.
            SetPassword(capabilityofFunctionList, instSettingsData);
            // The display-direction helper follows the common pattern: one FunctionID gates both
            // the direction string and its admin flag.
            SetDisplayDir(capabilityofFunctionList, instSettingsData);
            // SetInstMode takes the same parameters as the others but reads neither of them. The
            // screen's instrument mode therefore never reaches the export.
            SetInstMode(capabilityofFunctionList, instSettingsData);
            // The language helper is gated by FUNCID_LANGUAGE; its fallback comes from the
            // converter's language table.
            SetLanguage(capabilityofFunctionList, instSettingsData);
            // SetDate writes only an admin flag. No date or time value is part of the exported
            // record.
            SetDate(capabilityofFunctionList, instSettingsData);
            // The date-format helper is gated separately from SetDate, so the two admin flags can
            // come from different sources for the same instrument.
            SetDateFormat(capabilityofFunctionList, instSettingsData);
            // Brightness, like the auto-power-off time, the calibration interval, the averaging
            // counts and the warning level, falls back to a literal number rather than to a
            // converter lookup.
            SetBrightness(capabilityofFunctionList, instSettingsData);
            SetAutoPowerOff(capabilityofFunctionList, instSettingsData);
            SetCalIntervalHour(capabilityofFunctionList, instSettingsData);
            SetIsAnualCalOn(capabilityofFunctionList, instSettingsData);
            // The zero-calibration-skip and user-calibration helpers are gated by two different
            // FunctionIDs, so an instrument can export its own value for one and the default for
            // the other.
            SetZeroCalSkip(capabilityofFunctionList, instSettingsData);
            // The user-calibration helper is gated by FUNCID_USER_ENABLE, whose name differs from
            // the property it controls.
            SetUserCal(capabilityofFunctionList, instSettingsData);
            SetAutoPrint(capabilityofFunctionList, instSettingsData);
            SetBeep(capabilityofFunctionList, instSettingsData);
            SetTargetProtect(capabilityofFunctionList, instSettingsData);
            // The wake-on-mode helper closes the group of device-level settings; the helpers from
            // here on cover measurement conditions, display items and data-processing settings.
            SetWakeOnMode(capabilityofFunctionList, instSettingsData);

            // Each measurement-condition helper is gated by its own FunctionID. A single export
            // can therefore mix screen values and built-in defaults across these groups.
            SetMeasMode(capabilityofFunctionList, instSettingsData);
            SetSpecComp(capabilityofFunctionList, instSettingsData);
            SetUV(capabilityofFunctionList, instSettingsData);
            SetSMC(capabilityofFunctionList, instSettingsData);
            // The two observer/illuminant helpers mirror each other and differ only in their
            // FunctionID and their fallback illuminant.
            SetObsIllmi1(capabilityofFunctionList, instSettingsData);
            SetObsIllmi2(capabilityofFunctionList, instSettingsData);
            SetColorSpace(capabilityofFunctionList, instSettingsData);
            SetEquation(capabilityofFunctionList, instSettingsData);
            // The custom-item helper handles fourteen string slots together under one capability
            // and one admin flag.
            SetCustomItem(capabilityofFunctionList, instSettingsData);
            SetAutoAverage(capabilityofFunctionList, instSettingsData);
            SetManualAverage(capabilityofFunctionList, instSettingsData);
            SetManualSave(capabilityofFunctionList, instSettingsData);
            // The display-type helper handles eight display flags together under one capability
            // and one admin flag.
            SetDisplayType(capabilityofFunctionList, instSettingsData);

            // Auto-target is the only helper that exports a float threshold; the SMC threshold in
            // SetSMC is a double.
            SetAutoTarget(capabilityofFunctionList, instSettingsData);

            SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
            SetParametric(capabilityofFunctionList, instSettingsData);
            SetWarningLevel(capabilityofFunctionList, instSettingsData);
            // Without its capability, this helper assigns a static list shared by every instance
            // rather than building a new one.
            SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);
            SetGroupName(capabilityofFunctionList, instSettingsData);
            SetTargetFilter(capabilityofFunctionList, instSettingsData);
            // SetUserEquation is the only helper that tests for the absence of its capability and
            // returns early. It still reads nothing written by the earlier helpers.
            SetUserEquation(capabilityofFunctionList, instSettingsData);
        }

        /// <summary>
        /// ユーザー種別設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Worked trace of the common pattern. If FUNCID_USERTYPE is in the list and the
            // screen's admin flag is true, UserType takes the screen string and the flag becomes
            // 1. If the ID is absent, UserType becomes the converter's string for USERTYPE_ADMIN
            // and the flag is forced to 1, whatever the screen holds.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE))
            {
                // The string is taken from the screen data as it is. Nothing here checks it
                // against the converter's table.
                UserType = instSettingsData.UserType;
                // The admin flag is written in the same branch as its value, so the two always
                // come from the same source.
                IsCheckedAdminUserType = System.Convert.ToByte(instSettingsData.IsCheckedAdminUserType);
            }
            else
            {
                // The converter turns the enum member into the string that is exported, so the
                // file stores these strings rather than enum numbers. Every converter lookup in
                // the fallbacks below works the same way.
                UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.USERTYPE_ADMIN];
                // Every fallback branch in this class that writes an admin flag sets it to 1.
                IsCheckedAdminUserType = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// パスワード設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_ADMIN_PASSWORD alone decides whether the screen's password is exported.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
            {
                // The value is whatever string the screen data's Password property returns; no
                // transformation is applied here.
                Password = instSettingsData.Password;
            }
            else
            {
                // Without the capability, the member is set to string.Empty rather than left null,
                // so it is always assigned after SetExportData.
                Password = string.Empty;
            }
        }
        
        /// <summary>
        /// 表示方向設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_SCREEN_DIRECTION gates both the direction string and
            // IsCheckedAdminDisplayDir.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
            {
                DisplayDir = instSettingsData.DisplayDir;
                IsCheckedAdminDisplayDir = System.Convert.ToByte(instSettingsData.IsCheckedAdminDisplayDir);
            }
            else
            {
                // The fallback takes the converter's string for the landscape member of
                // ScreenDirection.
                DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[Dradevio.ScreenDirection.SCREENDIRECTION_LANDSCAPE];
                IsCheckedAdminDisplayDir = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 測定モード設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Because this lookup is unconditional, every call to SetExportData dereferences
            // _idResourceConverter. An instance created through the private constructor has no
            // converter assigned, so SetExportData fails here on such an instance.
            InstMode = _idResourceConverter.InstrumentModeResourceTable[Dradevio.InstrumentMode.INSTMODE_DRADEVIO];
            // The instrument-mode admin flag is always 1; the screen has no way to change it in
            // this export.
            IsCheckedAdminInstMode = System.Convert.ToByte(true);
        }

        /// <summary>
        /// 言語設定設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Worked trace: with FUNCID_LANGUAGE present and the screen's admin flag false,
            // Language takes the screen string and IsCheckedAdminLanguage becomes 0. Without the
            // ID, the flag is 1 and the language is the converter's ENGLISH entry.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE))
            {
                Language = instSettingsData.Language;
                IsCheckedAdminLanguage = System.Convert.ToByte(instSettingsData.IsCheckedAdminLanguage);
            }
            else
            {
                // The fallback goes through LanguageResourceTable, so the exported text follows
                // whatever string that table holds for ENGLISH.
                Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.ENGLISH];
                IsCheckedAdminLanguage = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        //  日時設定設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_DATE_SET controls only the date admin flag; no date value is read from
            // instSettingsData.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET))
            {
                IsCheckedAdminDate = System.Convert.ToByte(instSettingsData.IsCheckedAdminDate);
            }
            else
            {
                // With the capability missing, the date admin flag is 1, consistent with the other
                // fallbacks.
                IsCheckedAdminDate = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 日時表示フォーマット設定登録
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_DATE_FORMAT gates both DateFormat and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT))
            {
                DateFormat = instSettingsData.DateFormat;
                IsCheckedAdminDateFormat = System.Convert.ToByte(instSettingsData.IsCheckedAdminDateFormat);
            }
            else
            {
                // The fallback uses the table named DateForematResourceTable with the
                // DATEFORMAT_HOUR_24 key.
                DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.DATEFORMAT_HOUR_24];
                IsCheckedAdminDateFormat = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 明るさ設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_SCREEN_BRIGHT gates Brightness. The screen's integer is copied without any
            // range check.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
            {
                Brightness = instSettingsData.Brightness;
                IsCheckedAdminBrightness = System.Convert.ToByte(instSettingsData.IsCheckedAdminBrightness);
            }
            else
            {
                // The fallback brightness is the literal 5, not a converter lookup, so it does not
                // change if the converter's tables change.
                Brightness = 5;
                IsCheckedAdminBrightness = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ビープ音設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        /// <remarks>デフォルト：ON</remarks>
        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Beep and the eight display-item flags are the only value flags that fall back to 1.
            // Auto print, annual calibration, zero-cal skip, user calibration, target protect,
            // wake-on mode, manual save, SMC and auto target all fall back to 0.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND))
            {
                IsBeepOn = System.Convert.ToByte(instSettingsData.IsBeepOn);
                IsCheckedAdminBeep = System.Convert.ToByte(instSettingsData.IsCheckedAdminBeep);
            }
            else
            {
                // Convert.ToByte(true) gives 1, so the exported beep value is 1 when the sound
                // capability is missing.
                IsBeepOn = System.Convert.ToByte(true);
                IsCheckedAdminBeep = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動消灯動作時間設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The auto-power-off minutes are gated by FUNCID_STANDBY; the property name and the
            // FunctionID name differ.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY))
            {
                AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                IsCheckedAdminAutoPowerOff = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoPowerOff);
            }
            else
            {
                // The fallback is the literal 5 minutes, which is independent of the brightness
                // fallback even though both are 5.
                AutoPowerOffMin = 5;
                IsCheckedAdminAutoPowerOff = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動印刷設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_COM_AUTOPRINT gates both the auto-print flag and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
            {
                IsAutoPrint = System.Convert.ToByte(instSettingsData.IsAutoPrint);
                IsCheckedAdminAutoPrint = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoPrint);
            }
            else
            {
                // Auto print falls back to 0 (off), while its admin flag is still 1.
                IsAutoPrint = System.Convert.ToByte(false);
                IsCheckedAdminAutoPrint = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 定期校正サイクル設定登録
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The calibration interval is gated by FUNCID_WRN_WHITE, whose name does not mention
            // an interval. Changing the gate means changing this pairing.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE))
            {
                CalIntervalHour = instSettingsData.CalIntervalHour;
                IsCheckedAdminCalInterval = System.Convert.ToByte(instSettingsData.IsCheckedAdminCalInterval);
            }
            else
            {
                // The fallback interval is the literal 8, stored in the int property
                // CalIntervalHour.
                CalIntervalHour = 8;
                IsCheckedAdminCalInterval = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 年間校正通知表示設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_WRN_ANNUAL gates the annual-calibration flag. The property keeps the spelling
            // IsAnualCalOn, which the screen data also uses.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL))
            {
                IsAnualCalOn = System.Convert.ToByte(instSettingsData.IsAnualCalOn);
                IsCheckedAdminAnualCal = System.Convert.ToByte(instSettingsData.IsCheckedAdminAnualCal);
            }
            else
            {
                // Without the capability, annual calibration is exported as 0 and its admin flag
                // as 1.
                IsAnualCalOn = System.Convert.ToByte(false);
                IsCheckedAdminAnualCal = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ゼロ校正スキップ設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_ZERO_CAL_SKIP gates the zero-calibration-skip flag and its admin flag as a
            // pair.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
            {
                IsZeroCalSkipOn = System.Convert.ToByte(instSettingsData.IsZeroCalSkipOn);
                IsCheckedAdminZeroCalSkip = System.Convert.ToByte(instSettingsData.IsCheckedAdminZeroCalSkip);
            }
            else
            {
                // Zero-calibration skip falls back to 0.
                IsZeroCalSkipOn = System.Convert.ToByte(false);
                IsCheckedAdminZeroCalSkip = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ユーザー校正設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The user-calibration value and its admin flag are copied together from the screen
            // data.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE))
            {
                IsUserCalOn = System.Convert.ToByte(instSettingsData.IsUserCalOn);
                IsCheckedAdminUserCal = System.Convert.ToByte(instSettingsData.IsCheckedAdminUserCal);
            }
            else
            {
                // User calibration falls back to 0 (off), with its admin flag at 1.
                IsUserCalOn = System.Convert.ToByte(false);
                IsCheckedAdminUserCal = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ターゲットプロテクト
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The source property is IsTargetProtectOn but the exported one is IsTargetProtected.
            // A rename on either side must keep this mapping.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT))
            {
                // Convert.ToByte maps the screen's boolean to 1 or 0 before it is stored.
                IsTargetProtected = System.Convert.ToByte(instSettingsData.IsTargetProtectOn);
                IsCheckedAdminTargetProtect = System.Convert.ToByte(instSettingsData.IsCheckedAdminTargetProtect);
            }
            else
            {
                IsTargetProtected = System.Convert.ToByte(false);
                IsCheckedAdminTargetProtect = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 計測後起動時の動作
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The screen's IsWakeOnModeOn is stored in IsWakeOnMode; the two names differ by their
            // suffix.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
            {
                // Only the boolean-to-byte conversion happens here; the value is not otherwise
                // changed.
                IsWakeOnMode = System.Convert.ToByte(instSettingsData.IsWakeOnModeOn);
                IsCheckedAdminWakeOnMode = System.Convert.ToByte(instSettingsData.IsCheckedAdminWakeOnMode);
            }
            else
            {
                IsWakeOnMode = System.Convert.ToByte(false);
                IsCheckedAdminWakeOnMode = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 測色条件２登録
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_MODE gates MeasMode, the second measurement-condition string.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE))
            {
                MeasMode = instSettingsData.MeasMode;
                IsCheckedAdminMeasMode = System.Convert.ToByte(instSettingsData.IsCheckedAdminMeasMode);
            }
            else
            {
                // The fallback is the converter's string for the MEASCOND_M1 member.
                MeasMode = _idResourceConverter.MeasCondModeResourceTable[Dradevio.MeasCondMode.MEASCOND_M1];
                IsCheckedAdminMeasMode = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// SCI/SCE設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetSpecComp(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_COND_SCIE gates SpecComp and IsCheckedAdminSpecComp.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                SpecComp = instSettingsData.SpecComp;
                IsCheckedAdminSpecComp = System.Convert.ToByte(instSettingsData.IsCheckedAdminSpecComp);
            }
            else
            {
                // The fallback is the converter's string for MEASCONDSCIE_BOTH.
                SpecComp = _idResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.MEASCONDSCIE_BOTH];
                IsCheckedAdminSpecComp = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// UV設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetUV(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_UV gates the UV condition string and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_UV))
            {
                UV = instSettingsData.UV;
                IsCheckedAdminUV = System.Convert.ToByte(instSettingsData.IsCheckedAdminUV);
            }
            else
            {
                // The fallback is the converter's string for MEASCONDUV_UVCUT.
                UV = _idResourceConverter.MeasCondUvResourceTable[Dradevio.MeasCondUv.MEASCONDUV_UVCUT];
                IsCheckedAdminUV = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動平均設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The auto-average count is copied as an int, with no range check.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE))
            {
                AutoAverageNum = instSettingsData.AutoAverageNum;
                IsCheckedAdminAutoAveNum = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoAveNum);
            }
            else
            {
                // The auto-average count falls back to 1.
                AutoAverageNum = 1;
                IsCheckedAdminAutoAveNum = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 手動平均設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The manual-average count has its own capability, FUNCID_MANUAVE.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE))
            {
                ManualAverageNum = instSettingsData.ManualAverageNum;
                IsCheckedAdminManAveNum = System.Convert.ToByte(instSettingsData.IsCheckedAdminManAveNum);
            }
            else
            {
                // The manual-average count also falls back to 1.
                ManualAverageNum = 1;
                IsCheckedAdminManAveNum = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// Manual Mode を使った平均測定後の保存設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Manual save is gated by FUNCID_MANUAVE_SAVE, independently of FUNCID_MANUAVE. An
            // instrument that has manual averaging but lacks this ID exports its own averaging
            // count together with IsManualSave set to 0.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE)) 
            {
                IsManualSave = System.Convert.ToByte(instSettingsData.IsManualSave);
                IsCheckedAdminIsManualSave = System.Convert.ToByte(instSettingsData.IsCheckedAdminIsManualSave);
            }
            else
            {
                // Manual save falls back to 0, with its admin flag at 1.
                IsManualSave = System.Convert.ToByte(false);
                IsCheckedAdminIsManualSave = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 表示項目設定
        /// </summary>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // One capability covers eight display flags and one shared admin flag; all nine are
            // copied together or all nine are set to 1. Example: with the ID present and only
            // IsDisplayAbs true on the screen, IsDisplayAbs is 1 and the other seven are 0.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_DISPTYPE))
            {
                IsDisplayDif = System.Convert.ToByte(instSettingsData.IsDisplayDif);
                IsDisplayAbsDif = System.Convert.ToByte(instSettingsData.IsDisplayAbsDif);
                IsDisplayAbs = System.Convert.ToByte(instSettingsData.IsDisplayAbs);
                IsDisplayAbsGraph = System.Convert.ToByte(instSettingsData.IsDisplayAbsGraph);
                IsDisplayCustom = System.Convert.ToByte(instSettingsData.IsDisplayCustom);
                IsDisplayDifGraph = System.Convert.ToByte(instSettingsData.IsDisplayDifGraph);
                IsDisplayPassFail = System.Convert.ToByte(instSettingsData.IsDisplayPassFail);
                IsDisplaySpecGraph = System.Convert.ToByte(instSettingsData.IsDisplaySpecGraph);
                IsCheckedAdminDisplayItems = System.Convert.ToByte(instSettingsData.IsCheckedAdminDisplayItems);
            }
            else
            {
                // Without FUNCID_COND_DISPTYPE, every display item is exported as enabled.
                IsDisplayDif = System.Convert.ToByte(true);
                IsDisplayAbsDif = System.Convert.ToByte(true);
                IsDisplayAbs = System.Convert.ToByte(true);
                IsDisplayAbsGraph = System.Convert.ToByte(true);
                IsDisplayCustom = System.Convert.ToByte(true);
                IsDisplayDifGraph = System.Convert.ToByte(true);
                IsDisplayPassFail = System.Convert.ToByte(true);
                IsDisplaySpecGraph = System.Convert.ToByte(true);
                IsCheckedAdminDisplayItems = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 観察光源１設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The illuminant and the observer for slot 1 are copied as a pair under one capability
            // and share one admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1))
            {
                Illminant1 = instSettingsData.Illminant1;
                Observer1 = instSettingsData.Observer1;
                IsCheckedAdminObsIllmi1 = System.Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi1);
            }
            else
            {
                // In this fallback the admin flag is written before the two lookups. The order has
                // no effect, because the statements are independent.
                IsCheckedAdminObsIllmi1 = System.Convert.ToByte(true);
                Illminant1 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.ILLUMINANT_D65];
                Observer1 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.OBSERVER_2DEGREE];
            }
        }

        /// <summary>
        /// 観察光源２設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Slot 2 mirrors slot 1 with its own FunctionID and admin flag, so the two slots can
            // come from different sources.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2))
            {
                Illminant2 = instSettingsData.Illminant2;
                Observer2 = instSettingsData.Observer2;
                IsCheckedAdminObsIllmi2 = System.Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi2);
            }
            else
            {
                IsCheckedAdminObsIllmi2 = System.Convert.ToByte(true);
                // Slot 2 falls back to ILLUMINANT_A, while slot 1 falls back to ILLUMINANT_D65.
                // Both slots fall back to the same observer entry.
                Illminant2 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.ILLUMINANT_A];
                Observer2 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.OBSERVER_2DEGREE];
            }
        }

        /// <summary>
        /// 色空間設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_COND_COLOR gates the color-space string and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR))
            {
                ColorSpace = instSettingsData.ColorSpace;
                IsCheckedAdminColorSpace = System.Convert.ToByte(instSettingsData.IsCheckedAdminColorSpace);
            }
            else
            {
                // The fallback is the converter's string for COLORSPACE_CIE1976LAB.
                ColorSpace = _idResourceConverter.ColorSpaceResourceTable[Dradevio.ColorSpace.COLORSPACE_CIE1976LAB];
                IsCheckedAdminColorSpace = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 演算方程式設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_COND_EQUATION gates the equation string and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION))
            {
                Equation = instSettingsData.Equation;
                IsCheckedAdminEquation = System.Convert.ToByte(instSettingsData.IsCheckedAdminEquation);
            }
            else
            {
                // The fallback is the converter's string for EQUATION_DELTAE76.
                Equation = _idResourceConverter.EquationResourceTable[Dradevio.Equation.EQUATION_DELTAE76];
                IsCheckedAdminEquation = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// カスタム項目設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // With the capability, all fourteen custom slots are copied one by one from the
            // matching screen properties. An empty slot on the screen is exported as whatever that
            // property returns.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_CUSTOM))
            {
                CustomItem1 = instSettingsData.CustomItem1;
                CustomItem2 = instSettingsData.CustomItem2;
                CustomItem3 = instSettingsData.CustomItem3;
                CustomItem4 = instSettingsData.CustomItem4;
                CustomItem5 = instSettingsData.CustomItem5;
                CustomItem6 = instSettingsData.CustomItem6;
                CustomItem7 = instSettingsData.CustomItem7;
                CustomItem8 = instSettingsData.CustomItem8;
                CustomItem9 = instSettingsData.CustomItem9;
                CustomItem10 = instSettingsData.CustomItem10;
                CustomItem11 = instSettingsData.CustomItem11;
                CustomItem12 = instSettingsData.CustomItem12;
                CustomItem13 = instSettingsData.CustomItem13;
                CustomItem14 = instSettingsData.CustomItem14;
                IsCheckedAdminCustomItem = System.Convert.ToByte(instSettingsData.IsCheckedAdminCustomItem);
            }
            else
            {
                // The CUSTOM_NONE lookup runs once and its result is reused, so all fourteen slots
                // receive the same string reference.
                string defCustomItem = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];
                // Each of the fourteen custom-item properties must be assigned here. A slot added
                // without a line in both branches would stay null in the fallback case.
                CustomItem1 = defCustomItem;
                CustomItem2 = defCustomItem;
                CustomItem3 = defCustomItem;
                CustomItem4 = defCustomItem;
                CustomItem5 = defCustomItem;
                CustomItem6 = defCustomItem;
                CustomItem7 = defCustomItem;
                CustomItem8 = defCustomItem;
                CustomItem9 = defCustomItem;
                CustomItem10 = defCustomItem;
                CustomItem11 = defCustomItem;
                CustomItem12 = defCustomItem;
                CustomItem13 = defCustomItem;
                CustomItem14 = defCustomItem;
                IsCheckedAdminCustomItem = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// SMC設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // SMC mode, count and threshold are gated together by FUNCID_MANUAVE_SMC and share one
            // admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SMC))
            {
                IsSMCMode = System.Convert.ToByte(instSettingsData.IsSMCMode);
                SMCNum = instSettingsData.SMCNum;
                SMCThreshold = instSettingsData.SMCThreshold;
                IsCheckedAdminSMC = System.Convert.ToByte(instSettingsData.IsCheckedAdminSMC);
            }
            else
            {
                IsSMCMode = System.Convert.ToByte(false);
                // The fallback count is 3 and the threshold is 0.4, stored as int and double
                // respectively.
                SMCNum = 3;
                SMCThreshold = 0.4;
                IsCheckedAdminSMC = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 自動測定設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_AUTOTARGET gates the auto-target flag, its float threshold and its admin
            // flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET))
            {
                IsAutoTargetOn = System.Convert.ToByte(instSettingsData.IsAutoTargetOn);
                AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                IsCheckedAdminAutoTarget = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoTarget);
            }
            else
            {
                IsAutoTargetOn = System.Convert.ToByte(false);
                // The fallback threshold 0.5f is a float literal, which matches the float property
                // type.
                AutoTargetThreshold = 0.5f;
                IsCheckedAdminAutoTarget = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// グループ名設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_GROUP gates the full group-name list and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP))
            {
                // The property receives the list reference that instSettingsData returns. No copy
                // is made here.
                AllGroupNameTable = instSettingsData.AllGroupNameTable;
                IsCheckedAdminGroupName = System.Convert.ToByte(instSettingsData.IsCheckedAdminGroupName);
            }
            else
            {
                // Without the capability, a new empty list is assigned rather than null, so the
                // group list is never left null after SetExportData.
                AllGroupNameTable = new List<string>();
                IsCheckedAdminGroupName = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// ターゲットフィルタ設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // One capability gates the selected-group indices, the filter string and their admin
            // flag together.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER))
            {
                // The screen's SelectGroupFilterTable is stored as SelectedGroupForFilter; the
                // names differ, and the list reference is assigned directly.
                SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                TargetFilter = instSettingsData.TargetFilter;
                IsCheckedAdminTargetFilter = System.Convert.ToByte(instSettingsData.IsCheckedAdminTargetFilter);
            }
            else
            {
                // The fallback is an empty index list and the converter's string for
                // FILTERINDEX_ALL.
                SelectedGroupForFilter = new List<int>();
                TargetFilter = _idResourceConverter.TargetFilterResourceTable[Dradevio.FilterIndex.FILTERINDEX_ALL];
                IsCheckedAdminTargetFilter = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 許容差設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_DATA_TOLERANCE gates all four tolerance lists, SCI and SCE with two sets
            // each, plus one shared admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
            {
                SCIDefaultTorerance1 = instSettingsData.SCIDefaultTorerance1;
                SCIDefaultTorerance2 = instSettingsData.SCIDefaultTorerance2;
                SCEDefaultTorerance1 = instSettingsData.SCEDefaultTorerance1;
                SCEDefaultTorerance2 = instSettingsData.SCEDefaultTorerance2;
                IsCheckedAdminTolerance = System.Convert.ToByte(instSettingsData.IsCheckedAdminTolerance);
            }
            else
            {
                // Each call builds a new 43-row list, so the four properties share no list or row
                // instances. A later change to one does not affect the others. The cost is 172
                // converter lookups in all.
                SCIDefaultTorerance1 = GetDefaultToleranceForExport();
                SCIDefaultTorerance2 = GetDefaultToleranceForExport();
                SCEDefaultTorerance1 = GetDefaultToleranceForExport();
                SCEDefaultTorerance2 = GetDefaultToleranceForExport();
                IsCheckedAdminTolerance = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// パラメトリック係数設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Sixteen parametric coefficients, eight for SCI and eight for SCE, are copied under
            // one capability. The assignment order differs from the property declaration order,
            // which has no effect.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
            {
                SCIParametricCMCc = instSettingsData.SCIParametricCMCc;
                SCIParametricCMCl = instSettingsData.SCIParametricCMCl;
                SCIParametricE94c = instSettingsData.SCIParametricE94c;
                SCIParametricE94l = instSettingsData.SCIParametricE94l;
                SCIParametricE94h = instSettingsData.SCIParametricE94h;
                SCIParametricE00c = instSettingsData.SCIParametricE00c;
                SCIParametricE00h = instSettingsData.SCIParametricE00h;
                SCIParametricE00l = instSettingsData.SCIParametricE00l;
                SCEParametricCMCc = instSettingsData.SCEParametricCMCc;
                SCEParametricCMCl = instSettingsData.SCEParametricCMCl;
                SCEParametricE94c = instSettingsData.SCEParametricE94c;
                SCEParametricE94l = instSettingsData.SCEParametricE94l;
                SCEParametricE94h = instSettingsData.SCEParametricE94h;
                SCEParametricE00c = instSettingsData.SCEParametricE00c;
                SCEParametricE00h = instSettingsData.SCEParametricE00h;
                SCEParametricE00l = instSettingsData.SCEParametricE00l;
                IsCheckedAdminParametric = System.Convert.ToByte(instSettingsData.IsCheckedAdminParametric);
            }
            else
            {
                // Every coefficient falls back to 1.0.
                SCIParametricCMCc = 1.0;
                SCIParametricCMCl = 1.0;
                SCIParametricE94c = 1.0;
                SCIParametricE94l = 1.0;
                SCIParametricE94h = 1.0;
                SCIParametricE00c = 1.0;
                SCIParametricE00h = 1.0;
                SCIParametricE00l = 1.0;
                SCEParametricCMCc = 1.0;
                SCEParametricCMCl = 1.0;
                SCEParametricE94c = 1.0;
                SCEParametricE94l = 1.0;
                SCEParametricE94h = 1.0;
                SCEParametricE00c = 1.0;
                SCEParametricE00h = 1.0;
                SCEParametricE00l = 1.0;
                IsCheckedAdminParametric = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// 警告レベル設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_DATA_WARNING_LEVEL gates the warning level and its admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
            {
                WarningLevel = instSettingsData.WarningLevel;
                IsCheckedAdminWarning = System.Convert.ToByte(instSettingsData.IsCheckedAdminWarning);
            }
            else
            {
                // The fallback is the literal int 80.
                WarningLevel = 80;
                IsCheckedAdminWarning = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// デフォルト許容差識別ID設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // FUNCID_DATA_TOLERANCE_SEL gates this list, and the list has no admin flag of its
            // own.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            else
            {
                // This assigns the static _defaultToreranceIdList instance itself, so every export
                // object built without the capability refers to the same list. It must not be
                // modified through DefaultToreranceId, because any change would show in all of
                // them.
                DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        /// <summary>
        /// 許容差初期値取得
        /// </summary>
        /// <returns>許容差初期値</returns>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            // Returns a new list of 43 ToleranceTable rows in the fixed order written. Each row
            // starts with the converter's string for one ToleranceID, followed by two numbers and
            // two booleans that ToleranceTable defines. SX and SY are the only rows using 0.01 and
            // -0.01 instead of 1.0 with -1.0 or 0.0.
            return new List<ToleranceTable>()
            {
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L],               1.0, -1.0, true,  true), // 0 L
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A],               1.0, -1.0, true,  true), // 1 A
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B],               1.0, -1.0, true,  true), // 2 B
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C],               1.0, -1.0, true,  true), // 3 C
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H],               1.0, -1.0, true,  true), // 4 H
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HL],              1.0, -1.0, false, false), // 5 HL
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HA],              1.0, -1.0, false, false), // 6 HA
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HB],              1.0, -1.0, false, false), // 7 HB
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X],               1.0, -1.0, false, false), // 8 X
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y],               1.0, -1.0, false, false), // 9 Y
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z],               1.0, -1.0, false, false), // 10 Z
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX],              0.01, -0.01, false, false), // 11 SX
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY],              0.01, -0.01, false, false), // 12 SY
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE],               1.0,  0.0, true,  false), // 13 DE*ab
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC],              1.0,  0.0, false, false), // 14 DE(CMC)
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94],             1.0,  0.0, false, false), // 15 DE94
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00],             1.0,  0.0, false, false), // 16 DE00
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH],              1.0,  0.0, true,  false), // 17 Hunter,
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI],               1.0,  0.0, true,  false), // 18 MI
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_GU],               1.0, -1.0,  true,  true), // 19 ユーザー定義
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E],             1.0, -1.0, false, false), // 20 ASTM E313/Yellowness
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_C],             1.0, -1.0, false, false), // 21 CIE WHITENESS
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_C],           1.0, -1.0, false, false), // 22 CIE TINT
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_E],             1.0, -1.0, false, false), // 23 ASTM E313 Yellowness
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D],             1.0, -1.0, false, false), // 24 ASTM D1925 Yellowness
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO],           1.0, -1.0, false, false), // 25 Brightness(ISO)
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O],            1.0,  0.0, false, false), // 26 DE99o
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ],    1.0,  0.0, true,  false), // 27 Strength(X,Y,Z)
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X],      1.0,  0.0, true,  false), // 28 Strength(X)
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y],      1.0,  0.0, true,  false), // 28 Strength(Y)
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z],      1.0,  0.0, true,  false), // 28 Strength(Z)
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY],         1.0, -1.0, false, false), // 29 Opacity
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE],       1.0, -1.0, false, false), // 30 Gray Scale
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_G],             1.0, -1.0, false, false), // 31 GANZ Whiteness
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_G],           1.0, -1.0, false, false), // 32 GANZ Tint
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE],   1.0, -1.0, false, false), // 33 Kubelka-Munk K/S Strength DEstar
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS], 1.0, -1.0, false, false), // 34 Kubelka-Munk K/S Strength Peak abs
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT],1.0, -1.0, false, false), // 34 Kubelka-Munk K/S Strength Apparent
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04],1.0, -1.0, false, false), // 36 Staining ISO 105-A04
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2], 1.0, 0.0, true, false), // 37 FMC2
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DL], 1.0, -1.0, false, false), // 38 FMC2 Deltal L:c=2:1
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCRG], 1.0, -1.0, false, false), // 39 FMC2 DeltaC Rg
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCYB], 1.0, -1.0, false, false), // 40 FMC2 DeltaC Yb
            };
        }

        /// <summary>
        /// 初期公差IDリスト(エクスポートファイルフォーマットバージョン4以降で使用)
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>()
        {
            "ID_TOLERANCE_DLST",                // 0
            "ID_TOLERANCE_DSAST",               // 1
            "ID_TOLERANCE_DSBST",               // 2
            "ID_TOLERANCE_DCST",                // 3
            "ID_TOLERANCE_DHST",                // 4
            "ID_TOLERANCE_DESTSASB",            // 13 DE*ab
            "ID_TOLERANCE_MI",                  // 18 MI
            "ID_TOLERANCE_DGU",                 // 19 ユーザー定義
        };

        /// <summary>
        /// 指定ELAB色差公式/ユーザー定義の最小・最大値設定
        /// </summary>
        /// <param name="capabilityofFunctionList">機能IDリスト</param>
        /// <param name="instSettingsData">機器設定画面データ</param>
        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The test is negated. Without FUNCID_COND_USEREQU, the method builds a default table
            // and returns before reaching the screen data.
            if (!capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))
            {
                this.UserEquationTable = new List<UserEquationInfo>();
                // The loop runs for i = 0, 1 and 2, so the default table always has exactly three
                // entries.
                for (int i = 0; i < 3; i++)
                {
                    // Entries are numbered from 1: i = 0 creates UserEquationInfo(1), and the last
                    // pass creates UserEquationInfo(3).
                    this.UserEquationTable.Add(new UserEquationInfo(i + 1));
                }
                return;
            }
            // With the capability, the screen's list reference is exported as it is. Its entry
            // count is whatever the screen data holds, not necessarily three.
            this.UserEquationTable = instSettingsData.UserEquationTable;
        }

        #region プロパティ

        /// <summary>
        /// 管理者ボタンチェックの有無
        /// </summary>
        [DataMember]
        public byte IsEnableCheckAdmin { get; set; }

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }

        /// <summary>
        /// アプリケーションのバージョン
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }

        /// <summary>
        /// 機器のバージョン
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// 機器のシリアル番号
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }

        /// <summary>
        /// 機器の機種名
        /// </summary>
        [DataMember]
        public string InstrumentName { get; set; }

        /// <summary>
        /// ユーザー種別
        /// </summary>
        [DataMember]
        public string UserType { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// 測定モード
        /// </summary>
        [DataMember]
        public string InstMode { get; set; }

        /// <summary>
        /// 表示方向
        /// </summary>
        [DataMember]
        public string DisplayDir { get; set; }

        /// <summary>
        /// 言語選択
        /// </summary>
        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// CM-700d
        /// </summary>
        /// <remarks>
        /// 日付表記
        /// </remarks>
        [DataMember]
        public string DateFormat { get; set; }

        /// <summary>
        /// 明るさ
        /// </summary>
        [DataMember]
        public int Brightness { get; set; }

        /// <summary>
        /// 自動消灯動作時間
        /// </summary>
        [DataMember]
        public int AutoPowerOffMin { get; set; }

        /// <summary>
        /// 定期校正サイクル
        /// </summary>
        [DataMember]
        public int CalIntervalHour { get; set; }

        /// <summary>
        /// 年間校正有効
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }

        /// <summary>
        /// ユーザー校正有効状態
        /// </summary>
        [DataMember]
        public byte IsUserCalOn { get; set; }

        /// <summary>
        /// ゼロ校正を年間校正時スキップ有効
        /// </summary>
        [DataMember]
        public byte IsZeroCalSkipOn { get; set; }

        /// <summary>
        /// 自動印刷有効
        /// </summary>
        [DataMember]
        public byte IsAutoPrint { get; set; }

        /// <summary>
        /// ビープ音有効
        /// </summary>
        [DataMember]
        public byte IsBeepOn { get; set; }

        /// <summary>
        /// ターゲットプロテクト有効
        /// </summary>
        [DataMember]
        public byte IsTargetProtected { get; set; }

        /// <summary>
        /// 計測後起動時の動作有効
        /// </summary>
        [DataMember]
        public byte IsWakeOnMode { get; set; }

        /// <summary>
        /// ユーザー権限フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserType { get; set; }

        /// <summary>
        /// Admin 言語フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminLanguage { get; set; }

        /// <summary>
        /// Admin 日付フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDate { get; set; }

        /// <summary>
        /// Admin 日付表記フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDateFormat { get; set; }

        /// <summary>
        /// Admin 画面の明るさフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminBrightness { get; set; }

        /// <summary>
        /// Admin ビープ音フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminBeep { get; set; }

        /// <summary>
        /// Admin 自動消灯動作時間フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPowerOff { get; set; }

        /// <summary>
        /// Admin 自動印刷フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPrint { get; set; }

        /// <summary>
        /// Admin 表示方向フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayDir { get; set; }

        /// <summary>
        /// Admin 測定モードフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminInstMode { get; set; }

        /// <summary>
        /// Admin ユーザー校正フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserCal { get; set; }

        /// <summary>
        /// Admin 年間校正フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAnualCal { get; set; }

        /// <summary>
        /// Admin 定期校正サイクルフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCalInterval { get; set; }

        /// <summary>
        /// ゼロ校正を年間校正時スキップフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminZeroCalSkip { get; set; }

        /// <summary>
        /// Admin ターゲットプロテクトフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetProtect { get; set; }

        /// <summary>
        /// 計測後起動時の動作フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWakeOnMode { get; set; }

        /// <summary>
        /// 測色条件1
        /// </summary>
        [DataMember]
        public string SpecComp { get; set; }

        /// <summary>
        /// 測色条件1
        /// </summary>
        [DataMember]
        public string UV { get; set; }

        /// <summary>
        /// SMCしきい値
        /// </summary>
        [DataMember]
        public double SMCThreshold { get; set; }

        /// <summary>
        /// SMC回数
        /// </summary>
        [DataMember]
        public int SMCNum { get; set; }

        /// <summary>
        /// SMC有効状態
        /// </summary>
        [DataMember]
        public byte IsSMCMode { get; set; }

        /// <summary>
        /// 測色条件2
        /// </summary>
        [DataMember]
        public string MeasMode { get; set; }

        /// <summary>
        /// 観察光源1
        /// </summary>
        [DataMember]
        public string Illminant1 { get; set; }

        /// <summary>
        /// 観察光源2
        /// </summary>
        [DataMember]
        public string Illminant2 { get; set; }

        /// <summary>
        /// 観察視野1
        /// </summary>
        [DataMember]
        public string Observer1 { get; set; }

        /// <summary>
        /// 観察視野2
        /// </summary>
        [DataMember]
        public string Observer2 { get; set; }

        #region 自動測定設定

        /// <summary>
        /// 自動測定フラグ
        /// </summary>
        [DataMember]
        public byte IsAutoTargetOn { get; set; }

        /// <summary>
        /// 自動測定しきい値
        /// </summary>
        [DataMember]
        public float AutoTargetThreshold { get; set; }
        #endregion

        /// <summary>
        /// 色空間
        /// </summary>
        [DataMember]
        public string ColorSpace { get; set; }

        /// <summary>
        /// 演算方程式
        /// </summary>
        [DataMember]
        public string Equation { get; set; }

        /// <summary>
        /// カスタム項目1
        /// </summary>
        [DataMember]
        public string CustomItem1 { get; set; }

        /// <summary>
        /// カスタム項目2
        /// </summary>
        [DataMember]
        public string CustomItem2 { get; set; }

        /// <summary>
        /// カスタム項目3
        /// </summary>
        [DataMember]
        public string CustomItem3 { get; set; }

        /// <summary>
        /// カスタム項目4
        /// </summary>
        [DataMember]
        public string CustomItem4 { get; set; }

        /// <summary>
        /// カスタム項目5
        /// </summary>
        [DataMember]
        public string CustomItem5 { get; set; }

        /// <summary>
        /// カスタム項目6
        /// </summary>
        [DataMember]
        public string CustomItem6 { get; set; }

        /// <summary>
        /// カスタム項目7
        /// </summary>
        [DataMember]
        public string CustomItem7 { get; set; }

        /// <summary>
        /// カスタム項目8
        /// </summary>
        [DataMember]
        public string CustomItem8 { get; set; }

        /// <summary>
        /// カスタム項目9
        /// </summary>
        [DataMember]
        public string CustomItem9 { get; set; }

        /// <summary>
        /// カスタム項目10
        /// </summary>
        [DataMember]
        public string CustomItem10 { get; set; }

        /// <summary>
        /// カスタム項目11
        /// </summary>
        [DataMember]
        public string CustomItem11 { get; set; }

        /// <summary>
        /// カスタム項目12
        /// </summary>
        [DataMember]
        public string CustomItem12 { get; set; }

        /// <summary>
        /// カスタム項目13
        /// </summary>
        [DataMember]
        public string CustomItem13 { get; set; }

        /// <summary>
        /// カスタム項目14
        /// </summary>
        [DataMember]
        public string CustomItem14 { get; set; }

        /// <summary>
        /// 自動平均組数
        /// </summary>
        [DataMember]
        public int AutoAverageNum { get; set; }

        /// <summary>
        /// 手動平均組数
        /// </summary>
        [DataMember]
        public int ManualAverageNum { get; set; }

        /// <summary>
        /// Manual Mode を使った平均測定後の保存有効
        /// </summary>
        [DataMember]
        public byte IsManualSave { get; set; }

        /// <summary>
        /// 表示項目絶対値フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayAbs { get; set; }

        /// <summary>
        /// 表示項目差フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayDif { get; set; }

        /// <summary>
        /// 表示項目絶対値および差フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayAbsDif { get; set; }

        /// <summary>
        /// 表示項目判定結果フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayPassFail { get; set; }

        /// <summary>
        /// 表示項目カスタムフラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayCustom { get; set; }

        /// <summary>
        /// 表示項目絶対分光フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayAbsGraph { get; set; }

        /// <summary>
        /// 表示項目差分光フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplayDifGraph { get; set; }

        /// <summary>
        /// 表示項目規格値分光フラグ
        /// </summary>
        [DataMember]
        public byte IsDisplaySpecGraph { get; set; }

        /// <summary>
        /// 観察電源１フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi1 { get; set; }

        /// <summary>
        /// 観察電源２フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi2 { get; set; }

        /// <summary>
        /// 測定モードフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminMeasMode { get; set; }

        /// <summary>
        /// 自動平均組数フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoAveNum { get; set; }

        /// <summary>
        /// 手動平均組数フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminManAveNum { get; set; }

        /// <summary>
        /// Manual Mode を使った平均測定後の保存フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminIsManualSave { get; set; }

        /// <summary>
        /// UVフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUV { get; set; }

        /// <summary>
        /// SCIE/SCEフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSpecComp { get; set; }

        /// <summary>
        /// SMCフラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSMC { get; set; }

        /// <summary>
        /// カスタム項目フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCustomItem { get; set; }

        /// <summary>
        /// 表示項目フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayItems { get; set; }

        /// <summary>
        /// 色空間フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminColorSpace { get; set; }

        /// <summary>
        /// 演算方程式フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminEquation { get; set; }

        /// <summary>
        /// 自動測定フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoTarget { get; set; }

        /// <summary>
        /// SCIDefaultTorerance1
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance1 { get; set; }

        /// <summary>
        /// SCIDefaultTorerance2
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance2 { get; set; }

        /// <summary>
        /// SCEDefaultTorerance1
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance1 { get; set; }

        /// <summary>
        /// SCEDefaultTorerance2
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance2 { get; set; }
        
        /// <summary>
        /// WarningLevel
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }

        /// <summary>
        /// SCIParametricCMCl
        /// </summary>
        [DataMember]
        public double SCIParametricCMCl { get; set; }

        /// <summary>
        /// SCIParametricCMCc
        /// </summary>
        [DataMember]
        public double SCIParametricCMCc { get; set; }

        /// <summary>
        /// SCIParametricE94l
        /// </summary>
        [DataMember]
        public double SCIParametricE94l { get; set; }

        /// <summary>
        /// SCIParametricE94c
        /// </summary>
        [DataMember]
        public double SCIParametricE94c { get; set; }

        /// <summary>
        /// SCIParametricE94h
        /// </summary>
        [DataMember]
        public double SCIParametricE94h { get; set; }

        /// <summary>
        /// SCIParametricE00l
        /// </summary>
        [DataMember]
        public double SCIParametricE00l { get; set; }

        /// <summary>
        /// SCIParametricE00c
        /// </summary>
        [DataMember]
        public double SCIParametricE00c { get; set; }

        /// <summary>
        /// SCIParametricE00h
        /// </summary>
        [DataMember]
        public double SCIParametricE00h { get; set; }

        /// <summary>
        /// SCEParametricCMCl
        /// </summary>
        [DataMember]
        public double SCEParametricCMCl { get; set; }

        /// <summary>
        /// SCEParametricCMCc
        /// </summary>
        [DataMember]
        public double SCEParametricCMCc { get; set; }

        /// <summary>
        /// SCEParametricE94l
        /// </summary>
        [DataMember]
        public double SCEParametricE94l { get; set; }

        /// <summary>
        /// SCEParametricE94c
        /// </summary>
        [DataMember]
        public double SCEParametricE94c { get; set; }

        /// <summary>
        /// SCEParametricE94h
        /// </summary>
        [DataMember]
        public double SCEParametricE94h { get; set; }

        /// <summary>
        /// SCEParametricE00l
        /// </summary>
        [DataMember]
        public double SCEParametricE00l { get; set; }

        /// <summary>
        /// SCEParametricE00c
        /// </summary>
        [DataMember]
        public double SCEParametricE00c { get; set; }

        /// <summary>
        /// SCEParametricE00h
        /// </summary>
        [DataMember]
        public double SCEParametricE00h { get; set; }

        /// <summary>
        /// IsCheckedAdminTolerance
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTolerance { get; set; }

        /// <summary>
        /// IsCheckedAdminWarning
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWarning { get; set; }

        /// <summary>
        /// IsCheckedAdminParametric
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminParametric { get; set; }

        /// <summary>
        /// 対称グループ名チェック状態
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminGroupName { get; set; }

        /// <summary>
        /// グループリスト
        /// </summary>
        [DataMember]
        public List<string> AllGroupNameTable { get; set; }

        /// <summary>
        /// 表示グループのインデックス値
        /// </summary>
        [DataMember]
        public List<int> SelectedGroupForFilter { get; set; }

        /// <summary>
        /// ターゲットフィルタ
        /// </summary>
        [DataMember]
        public string TargetFilter { get; set; }

        /// <summary>
        /// ターゲットフィルタ状態フラグ
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetFilter { get; set; }

        /// <summary>
        /// デフォルト許容差考慮済識別IDリスト
        /// </summary>
        [DataMember]
        public List<string> DefaultToreranceId { get; set; }

        /// <summary>
        /// 指定ELAB色差公式/ユーザー定義の最小・最大値
        /// </summary>
        [DataMember]
        public List<UserEquationInfo> UserEquationTable { get; set; }

        #endregion
    }
}
