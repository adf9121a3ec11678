/*
 * Gathers one instrument's settings into a flat set of data-contract members for the .23d export.
 * The public constructor stores the ID converter and the application version. SetExportData then
 * copies header fields from the connected instrument and runs one private setter per setting. Most
 * setters check whether the instrument's function list contains their FunctionID: if it does, they
 * copy the value and its admin check flag from InstSettingsData; if not, they write a fixed
 * default, often looked up through the converter's resource tables, and force the flag to 1.
 * Booleans leave as bytes 1 or 0, and after one SetExportData call every data member has been
 * assigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Dradevio;

namespace Control
{
    /// <summary>
    /// .23d形式でエクスポートする際に使用するクラス
    /// </summary>
    [DataContract]                                  // .23d形式でexportする際のdataの固まり
    public class InstSettingsExportData_23d : IInstSettingsExportData
    {
        /// <summary>
        /// Turns enum values into the strings that the default branches export. Only the public
        /// constructor assigns it, so a default branch that indexes a table through a null
        /// converter throws a NullReferenceException.
        /// </summary>
        private IDResourceConverter _idResourceConverter;
        /// <summary>デフォルトコンストラクタ（非公開）</summary>
        InstSettingsExportData_23d() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pIDResourceConverter">項目(ID)コンバータ</param>
        /// <param name="appVersion">アプリケーションバージョン</param>
        public InstSettingsExportData_23d(IDResourceConverter pIDResourceConverter, string appVersion)
        { 
            // Both values are stored once per instance; SetExportData never touches AppVersion, so
            // repeated exports from the same instance keep the version given here.
            _idResourceConverter = pIDResourceConverter;
            AppVersion = appVersion;
        }

        /// <summary>
        /// エクスポートデータのセット
        /// </summary>
        /// <param name="connectedInstInfo">接続中機器の情報</param>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // FileVersion comes from the static constant and not from any argument, so every
            // export built by this class carries the same format version string.
            FileVersion = _fileVersion;
            // connectedInstInfo is dereferenced here without a check; a null argument throws at
            // this point, before any setting is written.
            FirmwareVersion = connectedInstInfo.Version;
            InstrumentName = connectedInstInfo.InstName;
            SerialNum = connectedInstInfo.SerialNum;
            // Copied without any capability check. The comparison with true maps true to 1 and
            // every other value to 0, the same conversion used for every admin flag below.
            IsEnableCheckAdmin = instSettingsData.IsEnableAdminFunctionEnable == true ? (byte)1 : (byte)0;

            // メイン機能
            SetUserType(capabilityofFunctionList, instSettingsData);
            // The setters write disjoint properties and none reads a value written by another, so
            // their order only decides which exception surfaces first when an argument or lookup
            // fails; a new setter must still be added to this list or its members stay unassigned.
            SetPassword(capabilityofFunctionList, instSettingsData);
            SetDisplayDir(capabilityofFunctionList, instSettingsData);
            SetInstMode(capabilityofFunctionList, instSettingsData);
            SetLanguage(capabilityofFunctionList, instSettingsData);

            // 環境設定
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

            // 測定条件
            SetMeasMode(capabilityofFunctionList, instSettingsData);
            SetSpecComp(capabilityofFunctionList, instSettingsData);
            SetUV(capabilityofFunctionList, instSettingsData);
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
            SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
            SetParametric(capabilityofFunctionList, instSettingsData);
            SetWarningLevel(capabilityofFunctionList, instSettingsData);
            SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);

            // グループリスト 
            SetGroupName( capabilityofFunctionList, instSettingsData);
            SetTargetFilter(capabilityofFunctionList, instSettingsData);

            // ユーザ式
            SetUserEquation(capabilityofFunctionList, instSettingsData);



        }

        /// <summary>
        /// Set UserTypeの設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // The pattern most setters follow: when the list holds FUNCID_USERTYPE, the stored
            // user type and its admin flag are exported unchanged; otherwise the production user
            // type string is taken from the converter. List.Contains scans the whole list, so each
            // setter costs one pass over the capabilities.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE))
            {
                UserType = instSettingsData.UserType;
                // A stored flag of true becomes 1; false, and null if the source type allows it,
                // becomes 0.
                IsCheckedAdminUserType = instSettingsData.IsCheckedAdminUserType == true ? (byte)1 : (byte)0;
            }
            else
            {
                // others変換する機能
                UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.USERTYPE_PRODUCTION];
                // Every default branch in this class sets its admin check flag to 1, so a setting
                // the instrument lacks is always exported as checked.
                IsCheckedAdminUserType = (byte)1;
            }
        }

        /// <summary>
        /// 管理者情報の設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The stored password reaches the export only when the instrument reports the admin
            // password capability. Unlike most settings, the password has no admin check flag
            // among the data members.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
            {
                Password = instSettingsData.Password;
            }
            else
            {
                // Without the capability an empty string is written, whatever password
                // InstSettingsData holds.
                Password = string.Empty;
            }
        }

        /// <summary>
        /// 表示方向の設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {


            // Same check-then-copy pattern as the user type, keyed on FUNCID_SCREEN_DIRECTION.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
            {
                DisplayDir = instSettingsData.DisplayDir;
                IsCheckedAdminDisplayDir = instSettingsData.IsCheckedAdminDisplayDir == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default is the converter's string for SCREENDIRECTION_NORMAL.
                DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[Dradevio.ScreenDirection.SCREENDIRECTION_NORMAL];
                IsCheckedAdminDisplayDir = (byte)1;
            }
        }

        /// <summary>
        /// 測定モードの設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Both arguments are ignored: every instrument exports the INSTRUMENT_MODE_SCI string
            // with its admin flag set to 1.
            InstMode = _idResourceConverter.InstrumentModeResourceTable[Dradevio.InstrumentMode.INSTRUMENT_MODE_SCI];
            IsCheckedAdminInstMode = (byte)1;
        }




        /// <summary>
        /// 言語設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Language and its admin flag are copied only when FUNCID_LANGUAGE is present.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE))
            {
                Language = instSettingsData.Language;
                IsCheckedAdminLanguage = instSettingsData.IsCheckedAdminLanguage == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default is the converter's string for LANGUAGE_ENGLISH.
                Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.LANGUAGE_ENGLISH];
                IsCheckedAdminLanguage = (byte)1;
            }
        }


        /// <summary>
        /// 環境設定:日付(.23dにはなし)
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Only IsCheckedAdminDate is written here; no date value is copied from
            // instSettingsData into any data member.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET))
            {
                IsCheckedAdminDate = instSettingsData.IsCheckedAdminDate == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsCheckedAdminDate = (byte)1;
            }
        }


        /// <summary>
        /// 環境設定:日付
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated on FUNCID_DATE_FORMAT; the format string is copied as stored.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT))
            {
                DateFormat = instSettingsData.DateFormat;
                IsCheckedAdminDateFormat = instSettingsData.IsCheckedAdminDateFormat == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default comes from DateForematResourceTable, keyed on DATE_YYYYMMDD.
                DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.DATE_YYYYMMDD];
                IsCheckedAdminDateFormat = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定:バックライト輝度設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // For example, an instrument that reports FUNCID_SCREEN_BRIGHT with a stored
            // brightness of 7 exports 7; one without it exports 5, whatever InstSettingsData
            // holds.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
            {
                Brightness = instSettingsData.Brightness;
                IsCheckedAdminBrightness = instSettingsData.IsCheckedAdminBrightness == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The fixed default of 5 is written with no range check against the instrument.
                Brightness = 5;
                IsCheckedAdminBrightness = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定:自動電源OFF
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // AutoPowerOffMin is gated on FUNCID_STANDBY, not on an ID that shares its name.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY))
            {
                AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                IsCheckedAdminAutoPowerOff = instSettingsData.IsCheckedAdminAutoPowerOff == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default written to AutoPowerOffMin is 5.
                AutoPowerOffMin = 5;
                IsCheckedAdminAutoPowerOff = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定:校正警告時間
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // CalIntervalHour is gated on FUNCID_WRN_WHITE; the stored value is copied with no
            // range check.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE))
            {
                CalIntervalHour = instSettingsData.CalIntervalHour;
                IsCheckedAdminCalInterval = instSettingsData.IsCheckedAdminCalInterval == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default written to CalIntervalHour is 8.
                CalIntervalHour = 8;
                IsCheckedAdminCalInterval = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定:年次power onカレンダ校正促進
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Both the on/off value and its admin flag go through the same true-to-1 conversion
            // when FUNCID_WRN_ANNUAL is present.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL))
            {
                IsAnualCalOn = instSettingsData.IsAnualCalOn == true ? (byte)1 : (byte)0;
                IsCheckedAdminAnualCal = instSettingsData.IsCheckedAdminAnualCal == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsAnualCalOn = (byte)0;                       // 未サポート機器はすべてOFF
                IsCheckedAdminAnualCal = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定:「0キャリブレーションをスキップする」設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated on FUNCID_ZERO_CAL_SKIP; without it the skip is exported as 0.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
            {
                IsZeroCalSkipOn = instSettingsData.IsZeroCalSkipOn == true ? (byte)1 : (byte)0;
                IsCheckedAdminZeroCalSkip = instSettingsData.IsCheckedAdminZeroCalSkip == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsZeroCalSkipOn = (byte)0;                       // 未サポート機器はすべてOFF
                IsCheckedAdminZeroCalSkip = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定:ユーザーキャリブレーション
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        /// <remarks>未サポート機器はすべてOFF</remarks>
        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // 90F2	Real 	User Calibration^
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE))
            {
                // The source and target names match here, so the on/off state passes straight
                // through as 1 or 0.
                IsUserCalOn = instSettingsData.IsUserCalOn == true ? (byte)1 : (byte)0;
                IsCheckedAdminUserCal = instSettingsData.IsCheckedAdminUserCal == true ? (byte)1 : (byte)0;

            }
            else
            {
                IsUserCalOn = (byte)0;                       // 未サポート機器はすべてOFF
                IsCheckedAdminUserCal = (byte)1;

            }
        }

        /// <summary>
        /// 環境設定:自動プリント
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 70F2	Real 	Auto Print
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
            {
                // Gated on FUNCID_COM_AUTOPRINT; without it the export carries 0 for auto print.
                IsAutoPrint = instSettingsData.IsAutoPrint == true ? (byte)1 : (byte)0;
                IsCheckedAdminAutoPrint = instSettingsData.IsCheckedAdminAutoPrint == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsAutoPrint = (byte)0;                       // 未サポート機器はすべてOFF
                IsCheckedAdminAutoPrint = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定：ビープ音
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 9004	Real 	SOUND^
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND))
            {
                // Gated on FUNCID_SOUND; the stored state becomes 1 or 0.
                IsBeepOn = instSettingsData.IsBeepOn == true ? (byte)1 : (byte)0;
                IsCheckedAdminBeep = instSettingsData.IsCheckedAdminBeep == true ? (byte)1 : (byte)0;
            }
            else
            {
                // Apart from the display-item flags, this is the only on/off default in the class
                // that exports 1 instead of 0.
                IsBeepOn = (byte)1;                   // ビープ音は仕様書の要求ではON
                IsCheckedAdminBeep = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定：ターゲット値保護
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // 4FE6	Int 	Target Protect^
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT))
            {
                // The source property is IsTargetProtectOn while the exported one is
                // IsTargetProtected; a rename on either side must keep this pairing.
                IsTargetProtected = instSettingsData.IsTargetProtectOn == true ? (byte)1 : (byte)0;
                IsCheckedAdminTargetProtect = instSettingsData.IsCheckedAdminTargetProtect == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsTargetProtected = (byte)0;                       // 未サポート機器はすべてOFF
                IsCheckedAdminTargetProtect = (byte)1;
            }
        }

        /// <summary>
        /// 環境設定：測定時起動
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 9002	Real/Compare 	WakeOn Mode
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
            {
                // The source is IsWakeOnModeOn and the target is IsWakeOnMode; the value is
                // converted to 1 or 0 like the other switches.
                IsWakeOnMode = instSettingsData.IsWakeOnModeOn == true ? (byte)1 : (byte)0;
                IsCheckedAdminWakeOnMode = instSettingsData.IsCheckedAdminWakeOnMode == true ? (byte)1 : (byte)0;
            }
            else
            {
               IsWakeOnMode  = (byte)0;                       // 未サポート機器はすべてOFF
               IsCheckedAdminWakeOnMode = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：測定モードの設定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 8F08	Real 	Meas Mode^
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE))
            {
                // MeasMode and its admin flag are copied only when FUNCID_MODE is present.
                MeasMode = instSettingsData.MeasMode;
                IsCheckedAdminMeasMode = instSettingsData.IsCheckedAdminMeasMode == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default is the converter's string for MEAS_COND_MODE_METT.
                MeasMode = _idResourceConverter.MeasCondModeResourceTable[Dradevio.MeasCondMode.MEAS_COND_MODE_METT];
                IsCheckedAdminMeasMode = (byte)1;
            }
        }


        /// <summary>
        /// 測定条件：成分
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetSpecComp(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 8FDA	Real 	Spec/Com
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                // SpecComp is gated on FUNCID_COND_SCIE.
                SpecComp = instSettingsData.SpecComp;
                IsCheckedAdminSpecComp = instSettingsData.IsCheckedAdminSpecComp == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default is the MEAS_COND_SCI string from MeasCondScieResourceTable.
                SpecComp = _idResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.MEAS_COND_SCI];
                IsCheckedAdminSpecComp = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：UV
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        /// <remarks>
        /// 8FD8	Real 	UV　、UV Light Source^
        /// 現アプリケーションでは使われていない項目なので、空文字列をセットし、Checkedもtrueとする。
        /// </remarks>
        private void SetUV(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Neither argument is read, so every instrument exports the same UV value and admin
            // flag.
            UV = string.Empty; // 8FD8	Real 	UV　、UV Light Source^
            IsCheckedAdminUV = (byte)1;
        }

        /// <summary>
        /// 測定条件：SMC
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // 8FC5	Int 	SMC
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SMC))
            {
                // The mode switch, count and threshold travel together under the one
                // FUNCID_MANUAVE_SMC check, so they never come from mixed sources; 0x01 and 0x00
                // are the same bytes as 1 and 0 elsewhere.
                IsSMCMode = instSettingsData.IsSMCMode == true ? (byte)0x01 : (byte)0x00;
                SMCNum = instSettingsData.SMCNum;
                SMCThreshold = instSettingsData.SMCThreshold;
                IsCheckedAdminSMC = instSettingsData.IsCheckedAdminSMC == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsSMCMode = 0x00;           // 未サポート機器はすべてOFF
                // The default exports the mode as 0 with a count of 3 and a threshold of 0.4.
                SMCNum = 3;
                SMCThreshold = 0.4;
                IsCheckedAdminSMC = (byte)1; 
            }
        }

        /// <summary>
        /// 測定条件：観測条件1と照明光源1
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Illuminant and observer 1 share one capability and one admin flag, so they are
            // exported as a pair.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1))
            {
                Illminant1 = instSettingsData.Illminant1;
                Observer1 = instSettingsData.Observer1;
                IsCheckedAdminObsIllmi1 = instSettingsData.IsCheckedAdminObsIllmi1 == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsCheckedAdminObsIllmi1 = (byte)1;

                // The default pair is ILLUMINANT_D65 with OBSERVER_COLOR_2.
                Illminant1 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.ILLUMINANT_D65];
                Observer1 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.OBSERVER_COLOR_2];
            }
        }

        /// <summary>
        /// 測定条件：観測条件2と照明光源2
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Condition 2 is gated separately on FUNCID_COND_OBSILL2, so an instrument may export
            // condition 1 from its settings and condition 2 from defaults.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2))
            {
                Illminant2 = instSettingsData.Illminant2;
                Observer2 = instSettingsData.Observer2;
                IsCheckedAdminObsIllmi2 = instSettingsData.IsCheckedAdminObsIllmi2 == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsCheckedAdminObsIllmi2 = (byte)1;
                // The default pair differs from condition 1 only in its illuminant, ILLUMINANT_A
                // instead of ILLUMINANT_D65.
                Illminant2 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.ILLUMINANT_A];
                Observer2 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.OBSERVER_COLOR_2];
            }
        }

        /// <summary>
        /// 測定条件：表色系
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // ColorSpace is gated on FUNCID_COND_COLOR.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR))
            {
                ColorSpace = instSettingsData.ColorSpace;
                IsCheckedAdminColorSpace = instSettingsData.IsCheckedAdminColorSpace == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default is the converter's string for COLORSPACE_XYZ.
                ColorSpace = _idResourceConverter.ColorSpaceResourceTable[Dradevio.ColorSpace.COLORSPACE_XYZ];
                IsCheckedAdminColorSpace = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：色差の計算式
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {   
            // The colour difference equation is gated on FUNCID_COND_EQUATION.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION))
            {
                Equation = instSettingsData.Equation;
                IsCheckedAdminEquation = instSettingsData.IsCheckedAdminEquation == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default is the converter's string for EQUATION_2000.
                Equation = _idResourceConverter.EquationResourceTable[Dradevio.Equation.EQUATION_2000];
                IsCheckedAdminEquation = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：カスタム項目
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // All fourteen custom slots share one capability check and one admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_CUSTOM))
            {
                // Slots are copied one to one in order, so slot N of the settings lands in
                // CustomItemN of the export.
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
                IsCheckedAdminCustomItem = instSettingsData.IsCheckedAdminCustomItem == true ? (byte)1 : (byte)0;
            }
            else
            {
                // One lookup of CUSTOM_NONE is reused for all fourteen slots, so they all receive
                // the same string.
                var none = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];
                CustomItem1 = none;
                CustomItem2 = none;
                CustomItem3 = none;
                CustomItem4 = none;
                CustomItem5 = none;
                CustomItem6 = none;
                CustomItem7 = none;
                CustomItem8 = none;
                CustomItem9 = none;
                CustomItem10 = none;
                CustomItem11 = none;
                CustomItem12 = none;
                CustomItem13 = none;
                CustomItem14 = none;
                IsCheckedAdminCustomItem = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：自動平均測定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The automatic average count is gated on FUNCID_AUTOAVE.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE))
            {
                AutoAverageNum = instSettingsData.AutoAverageNum;
                IsCheckedAdminAutoAveNum = instSettingsData.IsCheckedAdminAutoAveNum == true ? (byte)1 : (byte)0;
            }
            else
            {
                // A default of 1 is exported for the automatic average count.
                AutoAverageNum = 1;
                IsCheckedAdminAutoAveNum = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：手動平均測定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The manual average count is gated on FUNCID_MANUAVE, separately from the SMC and
            // save options.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE))
            {
                ManualAverageNum = instSettingsData.ManualAverageNum;
                IsCheckedAdminManAveNum = instSettingsData.IsCheckedAdminManAveNum == true ? (byte)1 : (byte)0;
            }
            else
            {
                // A default of 1 is exported for the manual average count.
                ManualAverageNum = 1;
                IsCheckedAdminManAveNum = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：平均測定の結果を保存して測定する
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated on FUNCID_MANUAVE_SAVE, separately from FUNCID_MANUAVE, so the save flag can
            // fall back while the count is copied.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE))
            {
                IsManualSave = instSettingsData.IsManualSave == true ? (byte)1 : (byte)0;
                IsCheckedAdminIsManualSave = instSettingsData.IsCheckedAdminIsManualSave == true ? (byte)1 : (byte)0;
            }
            else
            {
                // Without the capability the save option is exported as 0.
                IsManualSave = (byte)0;
                IsCheckedAdminIsManualSave = (byte)1;
            }
        }


        /// <summary>
        /// 測定条件：表示項目
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // The eight display-item switches share one capability check and one admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_DISPTYPE))
            {
                // Each switch is converted on its own, so any mix of 1 and 0 can be exported.
                IsDisplayDif = instSettingsData.IsDisplayDif == true ? (byte)1 : (byte)0;
                IsDisplayAbsDif = instSettingsData.IsDisplayAbsDif == true ? (byte)1 : (byte)0;
                IsDisplayAbs = instSettingsData.IsDisplayAbs == true ? (byte)1 : (byte)0;
                IsDisplayAbsGraph = instSettingsData.IsDisplayAbsGraph == true ? (byte)1 : (byte)0;
                IsDisplayCustom = instSettingsData.IsDisplayCustom == true ? (byte)1 : (byte)0;
                IsDisplayDifGraph = instSettingsData.IsDisplayDifGraph == true ? (byte)1 : (byte)0;
                IsDisplayPassFail = instSettingsData.IsDisplayPassFail == true ? (byte)1 : (byte)0;
                IsDisplaySpecGraph = instSettingsData.IsDisplaySpecGraph == true ? (byte)1 : (byte)0;
                IsCheckedAdminDisplayItems = instSettingsData.IsCheckedAdminDisplayItems == true ? (byte)1 : (byte)0;
            }
            else
            {
                // Without FUNCID_COND_DISPTYPE every display item is exported as 1, the opposite
                // of the 0 default most other switches use.
                IsDisplayDif = (byte)1;
                IsDisplayAbsDif = (byte)1;
                IsDisplayAbs = (byte)1;
                IsDisplayAbsGraph = (byte)1;
                IsDisplayCustom = (byte)1;
                IsDisplayDifGraph = (byte)1;
                IsDisplayPassFail = (byte)1;
                IsDisplaySpecGraph = (byte)1;
                IsCheckedAdminDisplayItems = (byte)1;
            }
        }

        /// <summary>
        /// 測定条件：自動ターゲット測定
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The switch and threshold move together under FUNCID_AUTOTARGET.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET))
            {
                // The on/off state becomes 0x01 or 0x00 and the float threshold is copied as
                // stored.
                IsAutoTargetOn = instSettingsData.IsAutoTargetOn == true ? (byte)0x01 : (byte)0x00;
                AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                IsCheckedAdminAutoTarget = instSettingsData.IsCheckedAdminAutoTarget == true ? (byte)1 : (byte)0;
            }
            else
            {
                IsAutoTargetOn = 0x00;
                // The default threshold is 0.5f with the feature exported as 0.
                AutoTargetThreshold = 0.5f;
                IsCheckedAdminAutoTarget = (byte)1;
            }
        }

        /// <summary>
        /// グループ：グループ名
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Group names are gated on FUNCID_GROUP.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP))
            {
                // The list reference is assigned, not copied, so the export and InstSettingsData
                // share the same list object until serialization.
                AllGroupNameTable = instSettingsData.AllGroupNameTable;
                IsCheckedAdminGroupName = instSettingsData.IsCheckedAdminGroupName == true ? (byte)1 : (byte)0;
            }
            else
            {
                // A new empty list is created on each call; the export then carries zero group
                // names.
                AllGroupNameTable = new List<string>();
                IsCheckedAdminGroupName = (byte)1;
            }
        }

        /// <summary>
        /// グループ: 表示フィルタ
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The selected groups and the filter string move together under FUNCID_TARGET_FILTER.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER))
            {
                // The export takes the reference held in SelectGroupFilterTable, so both objects
                // share the same list.
                SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                TargetFilter = instSettingsData.TargetFilter;
                IsCheckedAdminTargetFilter = instSettingsData.IsCheckedAdminTargetFilter == true ? (byte)1 : (byte)0;
            }
            else
            {
                SelectedGroupForFilter = new List<int>();
                // Without the capability, the selected groups are an empty list and the filter is
                // the converter's string for FIND_OFF.
                TargetFilter = _idResourceConverter.TargetFilterResourceTable[Dradevio.FilterIndex.FIND_OFF];
                IsCheckedAdminTargetFilter = (byte)1;
            }
        }

        /// <summary>
        /// Read only by SetExportData for FileVersion; being static, it is the same for every
        /// instance.
        /// </summary>
        private static readonly string _fileVersion = "4";

        /// <summary>
        /// ユーザー式情報
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // No admin flag is exported for user equations; only the table is written.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))
            {
                // The stored table reference is shared with InstSettingsData, whatever its length.
                UserEquationTable = instSettingsData.UserEquationTable;
            }
            else
            {
                // UserEquationInfoは3個
                UserEquationTable = new List<UserEquationInfo>();
                // The default always holds exactly three entries.
                for (int i = 0; i < 3; i++)
                { 
                    // The loop runs i = 0, 1, 2 and passes i + 1, so the entries are built with 1,
                    // 2 and 3.
                    UserEquationTable.Add(new UserEquationInfo(i + 1));
                }
            }
        }

        /// <summary>
        /// デフォルト許容差
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // All four tolerance tables share one check on FUNCID_DATA_TOLERANCE and one admin
            // flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
            {
                // The four list references are taken from InstSettingsData as they stand; nothing
                // is copied or validated.
                SCIDefaultTorerance1 = instSettingsData.SCIDefaultTorerance1;
                SCIDefaultTorerance2 = instSettingsData.SCIDefaultTorerance2;
                SCEDefaultTorerance1 = instSettingsData.SCEDefaultTorerance1;
                SCEDefaultTorerance2 = instSettingsData.SCEDefaultTorerance2;
                IsCheckedAdminTolerance = instSettingsData.IsCheckedAdminTolerance == true ? (byte)1 : (byte)0;
            }
            else
            {
                // Each call builds a new list, so the four defaults are separate objects with
                // equal contents and a change to one does not reach the others.
                SCIDefaultTorerance1 = GetDefaultToleranceForExport();
                SCIDefaultTorerance2 = GetDefaultToleranceForExport();
                SCEDefaultTorerance1 = GetDefaultToleranceForExport();
                SCEDefaultTorerance2 = GetDefaultToleranceForExport();

                IsCheckedAdminTolerance = (byte)1;

            }
        }

        /// <summary>
        /// パラメトリック数
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // All sixteen parametric values, eight per SCI and SCE set, share the
            // FUNCID_DATA_PARAMETRIC check and one admin flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
            {
                // The SCI values are copied field by field, then the SCE values follow in the same
                // order.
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
                IsCheckedAdminParametric = instSettingsData.IsCheckedAdminParametric == true ? (byte)1 : (byte)0;
            }
            else
            {
                // Without the capability, every parametric value, SCI and SCE alike, is exported
                // as 1.
                SCIParametricCMCc = 1;
                SCIParametricCMCl = 1;
                SCIParametricE94c = 1;
                SCIParametricE94l = 1;
                SCIParametricE94h = 1;
                SCIParametricE00c = 1;
                SCIParametricE00h = 1;
                SCIParametricE00l = 1;
                SCEParametricCMCc = 1;
                SCEParametricCMCl = 1;
                SCEParametricE94c = 1;
                SCEParametricE94l = 1;
                SCEParametricE94h = 1;
                SCEParametricE00c = 1;
                SCEParametricE00h = 1;
                SCEParametricE00l = 1;
                IsCheckedAdminParametric = (byte)1;
            }
        }

        /// <summary>
        /// デフォルト許容差台帳
        /// </summary>
        /// <remarks>readOnly項目、プロパティとしては定義していない。</remarks>
        private static readonly List<string> _defaultToreranceIdList =
            new List<string>
                {"ID_TOLERANCE_DLST",
                 "ID_TOLERANCE_DSAST",
                 "ID_TOLERANCE_DSBST",
                 "ID_TOLERANCE_DCST",
                 "ID_TOLERANCE_DHST",
                 "ID_TOLERANCE_DESTSASB",
                 "ID_TOLERANCE_MI"};

        /// <summary>
        /// 警告状態の許容度
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The warning level is gated on FUNCID_DATA_WARNING_LEVEL.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
            {
                WarningLevel = instSettingsData.WarningLevel;
                IsCheckedAdminWarning = instSettingsData.IsCheckedAdminWarning == true ? (byte)1 : (byte)0;
            }
            else
            {
                // The default written to WarningLevel is 80.
                WarningLevel = 80;
                IsCheckedAdminWarning = (byte)1;
            }
        }

        /// <summary>
        /// デフォルト許容差台帳
        /// </summary>
        /// <param name="capabilityofFunctionList">接続中機器が保有する機能のリスト</param>
        /// <param name="instSettingsData">機器設定AppData</param>
        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Gated on FUNCID_DATA_TOLERANCE_SEL, separately from the tolerance tables, so the ID
            // list and the tables may come from different sources.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                // The stored list reference is exported as it stands, and no admin flag goes with
                // it.
                DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            else
            {
                // The export receives the static seven-entry list itself, shared by every
                // instance, so code that writes to DefaultToreranceId after this call changes that
                // shared list.
                DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        /// <summary>
        /// デフォルト許容差機能がない機器への差し替えデータ生成
        /// </summary>
        /// <returns></returns>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            // Builds eighteen entries, one per tolerance ID from L to DOPACITY, each named through
            // the converter. The numeric pairs are 1.0 and -1.0, except 0.01 and -0.01 for SX and
            // SY and 1.0 and 0.0 for DE, CMC, DE94, DE00 and MI. Both flags are true for L, A, B,
            // C and H, true then false for DE and MI, and false for the rest.
            return new List<ToleranceTable> {
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L], 1.0, -1.0, true, true),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A], 1.0, -1.0, true, true),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B], 1.0, -1.0, true, true),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C], 1.0, -1.0, true, true),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H], 1.0, -1.0, true, true),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X], 1.0, -1.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y], 1.0, -1.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z], 1.0, -1.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX], 0.01, -0.01, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY], 0.01, -0.01, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE], 1.0, 0.0, true, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC], 1.0, 0.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94], 1.0, 0.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00], 1.0, 0.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI], 1.0, 0.0, true, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E], 1.0, -1.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D], 1.0, -1.0, false, false),
                                        new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY], 1.0, -1.0, false, false)
                }; 
        }
        /// <summary>
        /// Set by SetExportData from the admin-enable flag in InstSettingsData, with no capability
        /// check.
        /// </summary>
        [DataMember]
        public byte IsEnableCheckAdmin { get; set; }
        /// <summary>
        /// Always the static format version string.
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }
        /// <summary>
        /// The only member set in the constructor; SetExportData leaves it alone.
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }
        [DataMember]
        public string FirmwareVersion { get; set; }    //!< 機種のfirmwareバージョン
        /// <summary>
        /// Copied directly from connectedInstInfo along with the firmware version and instrument
        /// name.
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }            //!< スペクトロのシリアル番号
        [DataMember]
        public string InstrumentName { get; set; }      //!< 機種名
        /// <summary>
        /// Holds either the stored user type or the converter's production string.
        /// </summary>
        [DataMember]
        public string UserType { get; set; }            //!< ユーザ種類
        /// <summary>
        /// Either the stored password or an empty string, depending on the admin password
        /// capability.
        /// </summary>
        [DataMember]
        public string Password { get; set; }            //!< パスワード
        /// <summary>
        /// Always the converter's INSTRUMENT_MODE_SCI string.
        /// </summary>
        [DataMember]
        public string InstMode { get; set; }            //!< 機器動作モード
        [DataMember]
        public string DisplayDir { get; set; }          //!< 画面方向
        [DataMember]
        public string Language { get; set; }            //!< 文字言語設定値
        [DataMember]
        public string DateFormat { get; set; }          //!< 日付形式
        [DataMember]
        public int Brightness { get; set; }           //!< 輝度設定（値は機器最小輝度設定（HathorUI:「1」、CM-7○0d：「4」）～「10」）
        [DataMember]
        public int AutoPowerOffMin { get; set; }      //!< 自動OFF時間設定
        [DataMember]
        public int CalIntervalHour { get; set; }      //!< 校正警告時間（バックライトの消灯を検知して、カウントを再開する設定時間間隔）
        /// <summary>
        /// This switch, like the others below, is written as 1 or 0 rather than as a boolean.
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }          //!< JIS年次powerOnカレンダ校正促進
        [DataMember]
        public byte IsUserCalOn { get; set; }           //!< ユーザーキャリブレーション機能
        [DataMember]
        public byte IsZeroCalSkipOn { get; set; }       //!<  0ｷｬﾘﾌﾞﾚｰｼｮﾝのスキップ機能
        [DataMember]
        public byte IsAutoPrint { get; set; }           //!< 自動印刷
        /// <summary>
        /// Defaults to 1 when the sound capability is missing, unlike the neighbouring switches.
        /// </summary>
        [DataMember]
        public byte IsBeepOn { get; set; }              //!< ビープ音
        [DataMember]
        public byte IsTargetProtected { get; set; }     //!<  ターゲットの保護
        [DataMember]
        public byte IsWakeOnMode { get; set; }          //!<  Wake-onより起動
        /// <summary>
        /// The admin check flags hold 1 or 0. Any flag whose capability is missing, and the flags
        /// for instrument mode and UV in every case, are exported as 1.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserType { get; set; }       //!< ユーザーの種類
        [DataMember]
        public byte IsCheckedAdminLanguage { get; set; }       //!< 言語
        [DataMember]
        public byte IsCheckedAdminDate { get; set; }            //!< 日付
        [DataMember]
        public byte IsCheckedAdminDateFormat { get; set; }     //!< 日付のフォーマット
        [DataMember]
        public byte IsCheckedAdminBrightness { get; set; }
        [DataMember]
        public byte IsCheckedAdminBeep { get; set; }
        [DataMember]
        public byte IsCheckedAdminAutoPowerOff { get; set; }
        [DataMember]
        public byte IsCheckedAdminAutoPrint { get; set; }
        [DataMember]
        public byte IsCheckedAdminDisplayDir { get; set; }
        [DataMember]
        public byte IsCheckedAdminInstMode { get; set; }
        [DataMember]
        public byte IsCheckedAdminUserCal { get; set; }
        [DataMember]
        public byte IsCheckedAdminAnualCal { get; set; }        //!< 年次
        [DataMember]
        public byte IsCheckedAdminCalInterval { get; set; }     //!< 校正警告時間
        [DataMember]
        public byte IsCheckedAdminZeroCalSkip { get; set; }     //!< 0ｷｬﾘﾌﾞﾚｰｼｮﾝのスキップ
        [DataMember]
        public byte IsCheckedAdminTargetProtect { get; set; }
        [DataMember]
        public byte IsCheckedAdminWakeOnMode { get; set; }

        /// <summary>
        /// Either the stored value or the MEAS_COND_SCI string when FUNCID_COND_SCIE is missing.
        /// </summary>
        [DataMember]
        public string SpecComp { get; set; }                    //!< 成分 正反射光含む／正反射光除く
        /// <summary>
        /// Always an empty string, whatever the instrument supports.
        /// </summary>
        [DataMember]
        public string UV { get; set; }                          //!< 官能基　なし１～３ 
        /// <summary>
        /// Defaults to 0.4 together with a count of 3 and the mode off when SMC is not supported.
        /// </summary>
        [DataMember]
        public double SMCThreshold { get; set; }                //!< 安定判定レベル
        [DataMember]
        public int SMCNum { get; set; }                         //!< 安定判定回数
        [DataMember]
        public byte IsSMCMode { get; set; }                     //!< 安定判定
        /// <summary>
        /// Either the stored mode or the MEAS_COND_MODE_METT string.
        /// </summary>
        [DataMember]
        public string MeasMode { get; set; }                    //!< 測定値の種類 全波形、色空間
        [DataMember]
        public string Illminant1 { get; set; }                  //!< 照明光源
        [DataMember]
        public string Illminant2 { get; set; }                  //!< 補助光源
        [DataMember]
        public string Observer1 { get; set; }                   //!< 観測条件
        [DataMember]
        public string Observer2 { get; set; }
        /// <summary>
        /// Stored as byte 0x01 or 0x00; defaults to 0x00 with a threshold of 0.5.
        /// </summary>
        [DataMember]
        public byte IsAutoTargetOn { get; set; }                //!< 自動ターゲット測定機能の有効か無効か
        [DataMember]
        public float AutoTargetThreshold { get; set; }          //!< 自動ターゲット測定機能の稼働レベル
        [DataMember]
        public string ColorSpace { get; set; }                  //!< 色表現               
        [DataMember]
        public string Equation { get; set; }                    //!< 色差計算式
        /// <summary>
        /// The fourteen slots are always set together, from the settings or all to the CUSTOM_NONE
        /// string.
        /// </summary>
        [DataMember]
        public string CustomItem1 { get; set; }                  //!< カスタム計算インデックス 1
        [DataMember]
        public string CustomItem2 { get; set; }                 //!< カスタム計算インデックス 2
        [DataMember]
        public string CustomItem3 { get; set; }                 //!< カスタム計算インデックス 3
        [DataMember]
        public string CustomItem4 { get; set; }                 //!< カスタム計算インデックス 4
        [DataMember]
        public string CustomItem5 { get; set; }                 //!< カスタム計算インデックス 5
        [DataMember]
        public string CustomItem6 { get; set; }                 //!< カスタム計算インデックス 6
        [DataMember]
        public string CustomItem7 { get; set; }                 //!< カスタム計算インデックス 7
        [DataMember]
        public string CustomItem8 { get; set; }                 //!< カスタム計算インデックス 8
        [DataMember]
        public string CustomItem9 { get; set; }                 //!< カスタム計算インデックス 9
        [DataMember]
        public string CustomItem10 { get; set; }                //!< カスタム計算インデックス 10
        [DataMember]
        public string CustomItem11 { get; set; }                //!< カスタム計算インデックス 11
        [DataMember]
        public string CustomItem12 { get; set; }                //!< カスタム計算インデックス 12
        [DataMember]
        public string CustomItem13 { get; set; }                //!< カスタム計算インデックス 13
        [DataMember]
        public string CustomItem14 { get; set; }                //!< カスタム計算インデックス 14
        /// <summary>
        /// Both average counts default to 1 when their capability is missing.
        /// </summary>
        [DataMember]
        public int AutoAverageNum { get; set; }                 //!< 自動平均測定機能のための測定回数
        [DataMember]
        public int ManualAverageNum { get; set; }               //!< 手動平均測定機能のための測定回数
        [DataMember]
        public byte IsManualSave { get; set; }                  //!< 平均測定の結果を保存して測定する
        /// <summary>
        /// The eight display switches are written only by SetDisplayType and default to 1 together.
        /// </summary>
        [DataMember]
        public byte IsDisplayAbs { get; set; }
        [DataMember]
        public byte IsDisplayDif { get; set; }
        [DataMember]
        public byte IsDisplayAbsDif { get; set; }
        [DataMember]
        public byte IsDisplayPassFail { get; set; }
        [DataMember]
        public byte IsDisplayCustom { get; set; }
        [DataMember]
        public byte IsDisplayAbsGraph { get; set; }
        [DataMember]
        public byte IsDisplayDifGraph { get; set; }
        [DataMember]
        public byte IsDisplaySpecGraph { get; set; }

        /// <summary>
        /// The two observer and illuminant pairs each carry their own admin flag, set from separate
        /// capabilities.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi1 { get; set; }     //!<   観測条件/照明光源1
        [DataMember]
        public byte IsCheckedAdminObsIllmi2 { get; set; }     //!<   観測条件/照明光源2
        [DataMember]
        public byte IsCheckedAdminMeasMode { get; set; }      //!<   測定値の種類
        [DataMember]
        public byte IsCheckedAdminAutoAveNum { get; set; }    //!<   自動平均測定機能のための測定回数
        [DataMember]
        public byte IsCheckedAdminManAveNum { get; set; }      //!<   手動平均測定機能のための測定回数
        [DataMember]
        public byte IsCheckedAdminIsManualSave { get; set; }   //!<   手動平均測定機能
        [DataMember]
        public byte IsCheckedAdminUV { get; set; }             //!<   官能基
        [DataMember]
        public byte IsCheckedAdminSpecComp { get; set; }       //!<   測定条件
        [DataMember]
        public byte IsCheckedAdminSMC { get; set; }            //!<   SMC
        [DataMember]
        public byte IsCheckedAdminCustomItem { get; set; }     //!<   カスタム項目
        [DataMember]
        public byte IsCheckedAdminDisplayItems { get; set; }   //!<   表示設定
        [DataMember]
        public byte IsCheckedAdminColorSpace { get; set; }     //!<   色表現
        [DataMember]
        public byte IsCheckedAdminEquation { get; set; }       //!<   色差計算式
        [DataMember]
        public byte IsCheckedAdminAutoTarget { get; set; }     //!<   自動ターゲット測定

        /// <summary>
        /// The four tolerance tables are either the references held by InstSettingsData or four
        /// independent eighteen-entry default lists.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance1 { get; set; }        //!< 正反射光
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance2 { get; set; }
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance1 { get; set; }
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance2 { get; set; }        //!< 正反射光除去

        /// <summary>
        /// Either the stored level or 80.
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }                   //!< 警告状態の許容度(50％、80％、100％の３種類に使います)

        /// <summary>
        /// All sixteen parametric values default to 1 when FUNCID_DATA_PARAMETRIC is missing.
        /// </summary>
        [DataMember]
        public double SCIParametricCMCl { get; set; }             //!< CMC(l:c) Lパラメトリック数	
        [DataMember]
        public double SCIParametricCMCc { get; set; }             //!< CMC(l:c) Cパラメトリック数
        [DataMember]
        public double SCIParametricE94l { get; set; }             //!< De94 Lパラメトリック数
        [DataMember]
        public double SCIParametricE94c { get; set; }             //!< De94 Cパラメトリック数
        [DataMember]
        public double SCIParametricE94h { get; set; }             //!< De94 Hパラメトリック数
        [DataMember]
        public double SCIParametricE00l { get; set; }             //!< De2000 Lパラメトリック数
        [DataMember]
        public double SCIParametricE00c { get; set; }             //!< De2000 Cパラメトリック数
        [DataMember]
        public double SCIParametricE00h { get; set; }             //!< De2000 Hパラメトリック数
        [DataMember]
        public double SCEParametricCMCl { get; set; }             //!< CMC(l:c) Lパラメトリック数
        [DataMember]
        public double SCEParametricCMCc { get; set; }             //!< CMC(l:c) Cパラメトリック数
        [DataMember]
        public double SCEParametricE94l { get; set; }             //!< De94 Lパラメトリック数
        [DataMember]
        public double SCEParametricE94c { get; set; }             //!< De94 Cパラメトリック数
        [DataMember]
        public double SCEParametricE94h { get; set; }             //!< De94 Hパラメトリック数
        [DataMember]
        public double SCEParametricE00l { get; set; }             //!< De2000 Lパラメトリック数
        [DataMember]
        public double SCEParametricE00c { get; set; }             //!< De2000 Cパラメトリック数
        [DataMember]
        public double SCEParametricE00h { get; set; }             //!< De2000 Hパラメトリック数
        /// <summary>
        /// Covers the four tolerance tables as one group; the tolerance ID list has no flag of its
        /// own.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTolerance { get; set; }         //!< Tolerance
        [DataMember]
        public byte IsCheckedAdminWarning { get; set; }           //!< Warning
        [DataMember]
        public byte IsCheckedAdminParametric { get; set; }        //!< Parametric
        [DataMember]
        public byte IsCheckedAdminGroupName { get; set; }
        /// <summary>
        /// No length is checked on export; the default is an empty list, so a reader of the file
        /// must accept zero names.
        /// </summary>
        [DataMember]
        public List<string> AllGroupNameTable { get; set; }       //!< グループ名（50組分）                    
        /// <summary>
        /// Either the list shared with SelectGroupFilterTable or a new empty list.
        /// </summary>
        [DataMember]
        public List<int> SelectedGroupForFilter { get; set; }     //!< 表示中のグループ
        [DataMember]
        public string TargetFilter { get; set; }                  //!< 表示グループ
        [DataMember]
        public byte IsCheckedAdminTargetFilter { get; set; }
        /// <summary>
        /// Either the stored ID list or the static seven-entry list shared by all instances.
        /// </summary>
        [DataMember]
        public List<string> DefaultToreranceId { get; set; }      //!< default tolerance id
        /// <summary>
        /// Either the stored table or three new entries built with 1, 2 and 3.
        /// </summary>
        [DataMember]
        public List<UserEquationInfo> UserEquationTable { get; set; }        //!< ユーザー式
    }
}
