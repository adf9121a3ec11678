/*
 * Builds an exportable snapshot of an instrument's settings: the public constructor stores a
 * resource converter and the application version, and SetExportData then fills every other field
 * from a ConnectedInstInfo, a capability list and an InstSettingsData. SetExportData copies the
 * identity fields directly, then calls one private setter per setting group in a fixed sequence.
 * Every setter except SetInstMode checks whether the capability list contains its FunctionID; if
 * so it copies the value, and the matching admin-check flag where there is one, from
 * InstSettingsData. Otherwise it writes a fixed default, either a literal or a string looked up in
 * a converter table, and sets that flag to 1. Bools are stored as bytes through Convert.ToByte,
 * and only the [DataMember] properties make up the serialized data contract.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Control
{
    /// <summary>
    /// DataContractSerializer writes only members marked [DataMember], so the converter field and
    /// both static fields stay out of the exported data. Members without an explicit Order are
    /// written in alphabetical order, so the declaration order below does not decide their order in
    /// the output. Each member's serialized name is its property name as spelled here, so renaming
    /// a property changes the file format.
    /// </summary>
    [DataContract]
    public class InstSettingsExportData_16d : IInstSettingsExportData
    {
        /// <summary>
        /// SetExportData copies this into FileVersion on every call, whatever its arguments are, so
        /// every export produced by this class carries the same file version string.
        /// </summary>
        private static readonly string _fileVersion = "1";
        /// <summary>
        /// This is the fallback for DefaultToreranceId when the capability list lacks
        /// FUNCID_DATA_TOLERANCE_SEL. The seven strings are handed over by reference, not copied,
        /// so every export built without that capability points at this one static list. Adding to
        /// or removing from DefaultToreranceId on such an instance would change the list that all
        /// later exports receive.
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>()
        {
            "ID_TOLERANCE_DLST",
            "ID_TOLERANCE_DSAST",
            "ID_TOLERANCE_DSBST",
            "ID_TOLERANCE_DCST",
            "ID_TOLERANCE_DHST",
            "ID_TOLERANCE_DESTSASB",
            "ID_TOLERANCE_MI"
        };

        /// <summary>
        /// This supplies the string tables that the fallback branches index into. Only the public
        /// constructor sets it, so SetExportData needs an instance built that way before any setter
        /// reaches a fallback. It carries no [DataMember] attribute and is not part of the exported
        /// data.
        /// </summary>
        private IDResourceConverter _idResourceConverter; 
        /// <summary>
        /// コンストラクタ
        /// Export時に使用される非デフォルトコンストラクタ
        /// </summary>
        public InstSettingsExportData_16d(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            this._idResourceConverter = pIDResourceConverter;
            // AppVersion is the only data member filled at construction. SetExportData never
            // touches it, so the value passed here is the one that gets serialized.
            AppVersion = appVersion;
        }

        /// <summary>
        /// This constructor has an empty body. It leaves _idResourceConverter null and every
        /// property at its type default: zero for numbers and null for strings and lists.
        /// </summary>
        private InstSettingsExportData_16d() { }

        #region 処理
        /// <summary>
        /// 機器情報設定
        /// </summary>
        public void SetExportData(
            ConnectedInstInfo connectedInstInfo,
            List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData)
        {
            // The identity block is filled first and is copied without looking at the capability
            // list. FirmwareVersion, InstrumentName and SerialNum are taken straight from the
            // connected instrument.
            FileVersion = _fileVersion;
            FirmwareVersion = connectedInstInfo.Version;
            InstrumentName = connectedInstInfo.InstName;
            SerialNum = connectedInstInfo.SerialNum;
            // Convert.ToByte(bool) yields 1 for true and 0 for false, so an enabled admin function
            // exports as 1. Unlike the per-setting check flags set below, this flag is copied
            // unconditionally.
            IsEnableCheckAdmin = System.Convert.ToByte(instSettingsData.IsEnableAdminFunctionEnable);

            // Each call from here on reads only the capability list, instSettingsData and the
            // converter, and writes its own separate set of properties, so reordering these calls
            // does not change the result. A setting whose properties are not assigned by any of
            // these calls is serialized with its type default.
            SetUserType(capabilityofFunctionList, instSettingsData);
            SetPassword(capabilityofFunctionList, instSettingsData);
            SetDisplayDir(capabilityofFunctionList, instSettingsData);
            SetInstMode(capabilityofFunctionList, instSettingsData);
            SetLanguage(capabilityofFunctionList, instSettingsData);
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
            SetDefaultTorerance(capabilityofFunctionList, instSettingsData);
            SetParametric(capabilityofFunctionList, instSettingsData);
            SetWarningLevel(capabilityofFunctionList, instSettingsData);
            SetDefaultToreranceId(capabilityofFunctionList, instSettingsData);
            SetGroupName(capabilityofFunctionList, instSettingsData);
            SetTargetFilter(capabilityofFunctionList, instSettingsData);
            SetUserEquation(capabilityofFunctionList, instSettingsData);
        }


        /// <summary>
        /// 値設定
        /// </summary>
        private void SetUserType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // List.Contains is a linear search. Each of the 37 setters that test the list scans it
            // once; with 50 capabilities that is at most 37 × 50 = 1850 comparisons per export.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USERTYPE))
            {
                // When the capability is present, both the user type string and its check flag
                // come from instSettingsData unchanged, with no lookup through the converter.
                UserType = instSettingsData.UserType;
                IsCheckedAdminUserType = System.Convert.ToByte(instSettingsData.IsCheckedAdminUserType);
            }
            else
            {
                // When the capability is absent, the converter's string for the admin user type is
                // exported and its check flag is forced to 1. The file therefore still has a
                // complete entry for an instrument that lacks this function.
                UserType = _idResourceConverter.UserTypeResourceTable[Dradevio.UserType.ID_USERTYPE_ADMIN];
                IsCheckedAdminUserType = System.Convert.ToByte(true);
            }
        }

        private void SetPassword(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The password is exported only when the instrument reports FUNCID_ADMIN_PASSWORD;
            // otherwise an empty string is written rather than null. This setting has no check
            // flag of its own.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
            {
                Password = instSettingsData.Password;
            }
            else
            {
                Password = string.Empty;
            }
        }

        private void SetDisplayDir(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
            {
                DisplayDir = instSettingsData.DisplayDir;
                IsCheckedAdminDisplayDir = System.Convert.ToByte(instSettingsData.IsCheckedAdminDisplayDir);
            }
            else
            {
                // As in every table-based fallback, the stored value is the string the converter
                // maps the ID to, not the enum ID itself. The exported file therefore holds the
                // converter's text for the zero-degree direction ID.
                DisplayDir = _idResourceConverter.ScreenDirectionResourceTable[Dradevio.ScreenDirection.ID_DIR_0_DEGREE_ROTATION];
                IsCheckedAdminDisplayDir = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// This setter ignores both arguments. InstMode is always the converter's string for
        /// ID_INSTMODE_INDV and IsCheckedAdminInstMode is always 1, whatever the capability list or
        /// instSettingsData contain.
        /// </summary>
        private void SetInstMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            InstMode = _idResourceConverter.InstrumentModeResourceTable[Dradevio.InstrumentMode.ID_INSTMODE_INDV];
            IsCheckedAdminInstMode = System.Convert.ToByte(true);
        }

        private void SetLanguage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This follows the same two-branch pattern as SetUserType. A supported language is
            // copied from the settings; otherwise the converter's string for ID_LANGUAGE_ENGLISH
            // is exported with its flag set to 1.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_LANGUAGE))
            {
                Language = instSettingsData.Language;
                IsCheckedAdminLanguage = System.Convert.ToByte(instSettingsData.IsCheckedAdminLanguage);
            }
            else
            {
                Language = _idResourceConverter.LanguageResourceTable[Dradevio.Language.ID_LANGUAGE_ENGLISH];
                IsCheckedAdminLanguage = System.Convert.ToByte(true);
            }
        }

        private void SetDate(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Only the check flag is handled for this setting, and no date value is part of the
            // export. Both branches assign IsCheckedAdminDate alone.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_SET))
            {
                IsCheckedAdminDate = System.Convert.ToByte(instSettingsData.IsCheckedAdminDate);
            }
            else
            {
                IsCheckedAdminDate = System.Convert.ToByte(true);
            }
        }

        private void SetDateFormat(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // DateFormat is a string. With FUNCID_DATE_FORMAT it is whatever instSettingsData
            // holds; without it, it is the converter's DateForematResourceTable entry for the
            // fallback ID.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATE_FORMAT))
            {
                DateFormat = instSettingsData.DateFormat;
                IsCheckedAdminDateFormat = System.Convert.ToByte(instSettingsData.IsCheckedAdminDateFormat);
            }
            else
            {
                DateFormat = _idResourceConverter.DateForematResourceTable[Dradevio.DateFormat.ID_DATEFORMAT_MM_DD_YYY];
                IsCheckedAdminDateFormat = System.Convert.ToByte(true);
            }
        }

        private void SetBrightness(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Brightness falls back to the literal 5 instead of a converter lookup, because it is
            // an int. For example, an instrument without FUNCID_SCREEN_BRIGHT exports 5 and a flag
            // of 1. With the capability, a stored brightness of 3 and a false flag export as 3 and
            // 0.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
            {
                Brightness = instSettingsData.Brightness;
                IsCheckedAdminBrightness = System.Convert.ToByte(instSettingsData.IsCheckedAdminBrightness);
            }
            else
            {
                Brightness = 5;
                IsCheckedAdminBrightness = System.Convert.ToByte(true);
            }
        }

        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This group is gated by FUNCID_STANDBY. Without that capability, AutoPowerOffMin
            // exports as 5 and its flag as 1.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY))
            {
                AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
                IsCheckedAdminAutoPowerOff = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoPowerOff);
            }
            else
            {
                AutoPowerOffMin = 5;
                IsCheckedAdminAutoPowerOff = System.Convert.ToByte(true);
            }
        }

        private void SetCalIntervalHour(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // CalIntervalHour is gated by FUNCID_WRN_WHITE and falls back to 8.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_WHITE))
            {
                CalIntervalHour = instSettingsData.CalIntervalHour;
                IsCheckedAdminCalInterval = System.Convert.ToByte(instSettingsData.IsCheckedAdminCalInterval);
            }
            else
            {
                CalIntervalHour = 8;
                IsCheckedAdminCalInterval = System.Convert.ToByte(true);
            }
        }

        private void SetIsAnualCalOn(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This group is gated by FUNCID_WRN_ANNUAL, and both the switch and its flag are
            // bytes. A true IsAnualCalOn with a false check flag exports as 1 and 0, while the
            // fallback exports 0 and 1.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WRN_ANNUAL))
            {
                IsAnualCalOn = System.Convert.ToByte(instSettingsData.IsAnualCalOn);
                IsCheckedAdminAnualCal = System.Convert.ToByte(instSettingsData.IsCheckedAdminAnualCal);
            }
            else
            {
                IsAnualCalOn = System.Convert.ToByte(false);
                IsCheckedAdminAnualCal = System.Convert.ToByte(true);
            }
        }

        private void SetZeroCalSkip(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Without FUNCID_ZERO_CAL_SKIP the switch is written as 0 and its flag as 1.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
            {
                IsZeroCalSkipOn = System.Convert.ToByte(instSettingsData.IsZeroCalSkipOn);
                IsCheckedAdminZeroCalSkip = System.Convert.ToByte(instSettingsData.IsCheckedAdminZeroCalSkip);
            }
            else
            {
                IsZeroCalSkipOn = System.Convert.ToByte(false);
                IsCheckedAdminZeroCalSkip = System.Convert.ToByte(true);
            }
        }

        private void SetUserCal(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This group is gated by FUNCID_USER_ENABLE; the fallback turns IsUserCalOn off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_USER_ENABLE))
            {
                IsUserCalOn = System.Convert.ToByte(instSettingsData.IsUserCalOn);
                IsCheckedAdminUserCal = System.Convert.ToByte(instSettingsData.IsCheckedAdminUserCal);
            }
            else
            {
                IsUserCalOn = System.Convert.ToByte(false);
                IsCheckedAdminUserCal = System.Convert.ToByte(true);
            }
        }

        private void SetAutoPrint(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This group is gated by FUNCID_COM_AUTOPRINT; the fallback turns IsAutoPrint off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
            {
                IsAutoPrint = System.Convert.ToByte(instSettingsData.IsAutoPrint);
                IsCheckedAdminAutoPrint = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoPrint);
            }
            else
            {
                IsAutoPrint = System.Convert.ToByte(false);
                IsCheckedAdminAutoPrint = System.Convert.ToByte(true);
            }
        }

        private void SetBeep(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_SOUND))
            {
                IsBeepOn = System.Convert.ToByte(instSettingsData.IsBeepOn);
                IsCheckedAdminBeep = System.Convert.ToByte(instSettingsData.IsCheckedAdminBeep);
            }
            else
            {
                // In this fallback the switch itself is on: IsBeepOn becomes 1, not 0.
                IsBeepOn = System.Convert.ToByte(true);
                IsCheckedAdminBeep = System.Convert.ToByte(true);
            }
        }

        private void SetTargetProtect(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_PROTECT))
            {
                // The source property is IsTargetProtectOn, while the exported property is
                // IsTargetProtected. A rename on either side has to keep this pairing.
                IsTargetProtected = System.Convert.ToByte(instSettingsData.IsTargetProtectOn);
                IsCheckedAdminTargetProtect = System.Convert.ToByte(instSettingsData.IsCheckedAdminTargetProtect);
            }
            else
            {
                IsTargetProtected = System.Convert.ToByte(false);
                IsCheckedAdminTargetProtect = System.Convert.ToByte(true);
            }
        }

        private void SetWakeOnMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
            {
                IsWakeOnMode = System.Convert.ToByte(instSettingsData.IsWakeOnModeOn);
                IsCheckedAdminWakeOnMode = System.Convert.ToByte(instSettingsData.IsCheckedAdminWakeOnMode);
            }
            else
            {
                // Like the beep setting, the wake-on switch falls back to on (1) when
                // FUNCID_WAKE_ON_MODE is absent.
                IsWakeOnMode = System.Convert.ToByte(true);
                IsCheckedAdminWakeOnMode = System.Convert.ToByte(true);
            }
        }

        private void SetMeasMode(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MODE))
            {
                MeasMode = instSettingsData.MeasMode;
                IsCheckedAdminMeasMode = System.Convert.ToByte(instSettingsData.IsCheckedAdminMeasMode);
            }
            else
            {
                // Without FUNCID_MODE, MeasMode is the converter's string for ID_MEASCOND_AUTO.
                MeasMode = _idResourceConverter.MeasCondModeResourceTable[Dradevio.MeasCondMode.ID_MEASCOND_AUTO];
                IsCheckedAdminMeasMode = System.Convert.ToByte(true);
            }
        }

        private void SetSpecComp(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // SpecComp is gated by FUNCID_COND_SCIE. Its fallback is the converter's
            // MeasCondScieResourceTable entry for ID_MEASCOND_SCIE_SCE_SCI.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                SpecComp = instSettingsData.SpecComp;
                IsCheckedAdminSpecComp = System.Convert.ToByte(instSettingsData.IsCheckedAdminSpecComp);
            }
            else
            {
                SpecComp = _idResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.ID_MEASCOND_SCIE_SCE_SCI];
                IsCheckedAdminSpecComp = System.Convert.ToByte(true);
            }
        }

        private void SetSMC(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // One capability, FUNCID_MANUAVE_SMC, governs three values and one flag together, so
            // they are never mixed. Either all four come from instSettingsData, or the fallback
            // gives mode 0, SMCNum 3, SMCThreshold 0.4 and flag 1.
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
                SMCNum = 3;
                SMCThreshold = 0.4;
                IsCheckedAdminSMC = System.Convert.ToByte(true);
            }
        }

        private void SetObsIllmi1(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The illuminant and observer travel as a pair under one flag. In the fallback the
            // flag is assigned before the two lookups; the order does not matter because the three
            // assignments are independent.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL1))
            {
                Illminant1 = instSettingsData.Illminant1;
                Observer1 = instSettingsData.Observer1;
                IsCheckedAdminObsIllmi1 = System.Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi1);
            }
            else
            {
                IsCheckedAdminObsIllmi1 = System.Convert.ToByte(true);
                Illminant1 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.ID_ILLUMINANT_D65];
                Observer1 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.ID_OBSERVER_2];
            }
        }

        private void SetObsIllmi2(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // The second pair differs from the first only in its capability and its fallback
            // illuminant ID (F2 instead of D65). The observer fallback is ID_OBSERVER_2 in both
            // pairs.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_OBSILL2))
            {
                Illminant2 = instSettingsData.Illminant2;
                Observer2 = instSettingsData.Observer2;
                IsCheckedAdminObsIllmi2 = System.Convert.ToByte(instSettingsData.IsCheckedAdminObsIllmi2);
            }
            else
            {
                IsCheckedAdminObsIllmi2 = System.Convert.ToByte(true);
                Illminant2 = _idResourceConverter.IlluminantResourceTable[Dradevio.Illuminant.ID_ILLUMINANT_F2];
                Observer2 = _idResourceConverter.ObserverResourceTable[Dradevio.Observer.ID_OBSERVER_2];
            }
        }

        private void SetColorSpace(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_COLOR))
            {
                ColorSpace = instSettingsData.ColorSpace;
                IsCheckedAdminColorSpace = System.Convert.ToByte(instSettingsData.IsCheckedAdminColorSpace);
            }
            else
            {
                // Without FUNCID_COND_COLOR, ColorSpace is the converter's string for
                // ID_COLORSPACE_L_ASTAR_BSTAR.
                ColorSpace = _idResourceConverter.ColorSpaceResourceTable[Dradevio.ColorSpace.ID_COLORSPACE_L_ASTAR_BSTAR];
                IsCheckedAdminColorSpace = System.Convert.ToByte(true);
            }
        }

        private void SetEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_EQUATION))
            {
                Equation = instSettingsData.Equation;
                IsCheckedAdminEquation = System.Convert.ToByte(instSettingsData.IsCheckedAdminEquation);
            }
            else
            {
                // Without FUNCID_COND_EQUATION, Equation is the converter's string for
                // EQU_E_CMC116.
                Equation = _idResourceConverter.EquationResourceTable[Dradevio.Equation.EQU_E_CMC116];
                IsCheckedAdminEquation = System.Convert.ToByte(true);
            }
        }

        private void SetCustomItem(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // All fourteen custom slots are always assigned, either copied one by one from
            // instSettingsData or all set to the fallback.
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
                // The CUSTOM_NONE string is looked up once and written into all fourteen slots, so
                // every slot holds the same string. This lookup uses CustomID rather than one of
                // the enums used by the other fallbacks.
                var noneStr = _idResourceConverter.CustomItemResourceTable[CustomID.CUSTOM_NONE];
                CustomItem1 = noneStr;
                CustomItem2 = noneStr;
                CustomItem3 = noneStr;
                CustomItem4 = noneStr;
                CustomItem5 = noneStr;
                CustomItem6 = noneStr;
                CustomItem7 = noneStr;
                CustomItem8 = noneStr;
                CustomItem9 = noneStr;
                CustomItem10 = noneStr;
                CustomItem11 = noneStr;
                CustomItem12 = noneStr;
                CustomItem13 = noneStr;
                CustomItem14 = noneStr;
                IsCheckedAdminCustomItem = System.Convert.ToByte(true);
            }
        }

        private void SetAutoAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOAVE))
            {
                AutoAverageNum = instSettingsData.AutoAverageNum;
                IsCheckedAdminAutoAveNum = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoAveNum);
            }
            else
            {
                // Without FUNCID_AUTOAVE, the average count is 1.
                AutoAverageNum = 1;
                IsCheckedAdminAutoAveNum = System.Convert.ToByte(true);
            }
        }

        private void SetManualAverage(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE))
            {
                ManualAverageNum = instSettingsData.ManualAverageNum;
                IsCheckedAdminManAveNum = System.Convert.ToByte(instSettingsData.IsCheckedAdminManAveNum);
            }
            else
            {
                // Without FUNCID_MANUAVE, the manual average count is also 1.
                ManualAverageNum = 1;
                IsCheckedAdminManAveNum = System.Convert.ToByte(true);
            }
        }

        private void SetManualSave(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This group is gated by FUNCID_MANUAVE_SAVE; the fallback turns IsManualSave off (0).
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_MANUAVE_SAVE))
            {
                IsManualSave = System.Convert.ToByte(instSettingsData.IsManualSave);
                IsCheckedAdminIsManualSave = System.Convert.ToByte(instSettingsData.IsCheckedAdminIsManualSave);
            }
            else
            {
                IsManualSave = System.Convert.ToByte(false);
                IsCheckedAdminIsManualSave = System.Convert.ToByte(true);
            }
        }

        private void SetDisplayType(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {

            // Eight display switches share the single IsCheckedAdminDisplayItems flag and are
            // copied or defaulted as one group.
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
                // In the fallback all eight display switches are on (1), so an instrument without
                // FUNCID_COND_DISPTYPE exports every display item as enabled.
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

        private void SetGroupName(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_GROUP))
            {
                // The list reference from instSettingsData is stored, not copied, so later changes
                // to that list also show up in this export object.
                AllGroupNameTable = instSettingsData.AllGroupNameTable;
                IsCheckedAdminGroupName = System.Convert.ToByte(instSettingsData.IsCheckedAdminGroupName);
            }
            else
            {
                // Without FUNCID_GROUP an empty list is written rather than null, so the member
                // always serializes as a list.
                AllGroupNameTable = new List<string>();
                IsCheckedAdminGroupName = System.Convert.ToByte(true);
            }
        }

        private void SetTargetFilter(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TARGET_FILTER))
            {
                // The source property is SelectGroupFilterTable, exported here as
                // SelectedGroupForFilter; the list is shared by reference.
                SelectedGroupForFilter = instSettingsData.SelectGroupFilterTable;
                TargetFilter = instSettingsData.TargetFilter;
                IsCheckedAdminTargetFilter = System.Convert.ToByte(instSettingsData.IsCheckedAdminTargetFilter);
            }
            else
            {
                // The fallback is an empty int list together with the converter's string for
                // ID_TARGET_FILTER_ALL, and the flag is set to 1.
                SelectedGroupForFilter = new List<int>();
                TargetFilter = _idResourceConverter.TargetFilterResourceTable[Dradevio.FilterIndex.ID_TARGET_FILTER_ALL];
                IsCheckedAdminTargetFilter = System.Convert.ToByte(true);
            }
        }

        private void SetDefaultTorerance(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // With FUNCID_DATA_TOLERANCE, the four tolerance lists are taken by reference from
            // instSettingsData under one flag.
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
                // GetDefaultToleranceForExport builds a new list of new ToleranceTable objects on
                // each call. Calling it four times gives each property its own list, so editing
                // one default list does not affect the other three.
                SCIDefaultTorerance1 = GetDefaultToleranceForExport();
                // Each default list has 45 entries, one per ToleranceID, named by the converter's
                // string. Most use max 1.0 and min -1.0. SX and SY use 0.01 and -0.01. The entries
                // from MI through DSTRENGTH_Z, plus KS_STRENGTH_DE and FMC2, use min 0.0.
                SCIDefaultTorerance2 = GetDefaultToleranceForExport();
                // The two trailing booleans fall into three patterns. L, A, B, C and H have both
                // set to true. MI, DE, DEH, the four DSTRENGTH entries and FMC2 have only the
                // first set to true. The remaining 32 entries have both set to false.
                SCEDefaultTorerance1 = GetDefaultToleranceForExport();
                SCEDefaultTorerance2 = GetDefaultToleranceForExport();
                IsCheckedAdminTolerance = System.Convert.ToByte(true);
            }

        }

        private void SetParametric(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Twenty-two doubles, eleven for the SCI set and eleven for the SCE set, travel
            // together under FUNCID_DATA_PARAMETRIC with a single check flag.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
            {
                SCIParametricCMCc = instSettingsData.SCIParametricCMCc;
                SCIParametricCMCl = instSettingsData.SCIParametricCMCl;
                SCIParametricE94c = instSettingsData.SCIParametricE94c;
                SCIParametricE94l = instSettingsData.SCIParametricE94l;
                SCIParametricE94h = instSettingsData.SCIParametricE94h;
                SCIParametricE94SPc = instSettingsData.SCIParametricE94SPc;
                SCIParametricE94SPl = instSettingsData.SCIParametricE94SPl;
                SCIParametricE94SPh = instSettingsData.SCIParametricE94SPh;
                SCIParametricE00c = instSettingsData.SCIParametricE00c;
                SCIParametricE00h = instSettingsData.SCIParametricE00h;
                SCIParametricE00l = instSettingsData.SCIParametricE00l;
                SCEParametricCMCc = instSettingsData.SCEParametricCMCc;
                SCEParametricCMCl = instSettingsData.SCEParametricCMCl;
                SCEParametricE94c = instSettingsData.SCEParametricE94c;
                SCEParametricE94l = instSettingsData.SCEParametricE94l;
                SCEParametricE94h = instSettingsData.SCEParametricE94h;
                SCEParametricE94SPc = instSettingsData.SCEParametricE94SPc;
                SCEParametricE94SPl = instSettingsData.SCEParametricE94SPl;
                SCEParametricE94SPh = instSettingsData.SCEParametricE94SPh;
                SCEParametricE00c = instSettingsData.SCEParametricE00c;
                SCEParametricE00h = instSettingsData.SCEParametricE00h;
                SCEParametricE00l = instSettingsData.SCEParametricE00l;
                IsCheckedAdminParametric = System.Convert.ToByte(instSettingsData.IsCheckedAdminParametric);
            }
            else
            {
                // The fallback sets every one of the 22 factors to 1.0, so both sets are
                // identical.
                SCIParametricCMCc = 1.0;
                SCIParametricCMCl = 1.0;
                SCIParametricE94c = 1.0;
                SCIParametricE94l = 1.0;
                SCIParametricE94h = 1.0;
                SCIParametricE94SPc = 1.0;
                SCIParametricE94SPl = 1.0;
                SCIParametricE94SPh = 1.0;
                SCIParametricE00c = 1.0;
                SCIParametricE00h = 1.0;
                SCIParametricE00l = 1.0;
                SCEParametricCMCc = 1.0;
                SCEParametricCMCl = 1.0;
                SCEParametricE94c = 1.0;
                SCEParametricE94l = 1.0;
                SCEParametricE94h = 1.0;
                SCEParametricE94SPc = 1.0;
                SCEParametricE94SPl = 1.0;
                SCEParametricE94SPh = 1.0;
                SCEParametricE00c = 1.0;
                SCEParametricE00h = 1.0;
                SCEParametricE00l = 1.0;
                IsCheckedAdminParametric = System.Convert.ToByte(true);
            }
        }

        private void SetWarningLevel(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
            {
                WarningLevel = instSettingsData.WarningLevel;
                IsCheckedAdminWarning = System.Convert.ToByte(instSettingsData.IsCheckedAdminWarning);
            }
            else
            {
                // Without FUNCID_DATA_WARNING_LEVEL, WarningLevel is the int literal 80.
                WarningLevel = 80;
                IsCheckedAdminWarning = System.Convert.ToByte(true);
            }
        }

        private void SetDefaultToreranceId(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This setting has no check flag. With FUNCID_DATA_TOLERANCE_SEL the list from
            // instSettingsData is shared by reference; without it, the static seven-entry list is
            // shared instead.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
            {
                DefaultToreranceId = instSettingsData.DefaultToreranceId;
            }
            else
            {
                DefaultToreranceId = _defaultToreranceIdList;
            }
        }

        private void SetAutoTarget(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_AUTOTARGET))
            {
                IsAutoTargetOn = System.Convert.ToByte(instSettingsData.IsAutoTargetOn);
                AutoTargetThreshold = instSettingsData.AutoTargetThreshold;
                IsCheckedAdminAutoTarget = System.Convert.ToByte(instSettingsData.IsCheckedAdminAutoTarget);
            }
            else
            {
                IsAutoTargetOn = System.Convert.ToByte(false);
                // AutoTargetThreshold is a float, so the double literal is cast. The value 0.5 is
                // exactly representable as a float, so the cast loses nothing.
                AutoTargetThreshold = (float)0.5;
                IsCheckedAdminAutoTarget = System.Convert.ToByte(true);
            }
        }

        private void SetOutputMinus(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_OUTPUT_MINUS))
            {
                IsOutputMinusOn = System.Convert.ToByte(instSettingsData.IsOutputMinusOn);
                IsCheckedAdminOutputMinus = System.Convert.ToByte(instSettingsData.IsCheckedAdminOutputMinus);
            }
            else
            {
                // Output of negative values falls back to on (1), like the beep and wake-on
                // switches.
                IsOutputMinusOn = System.Convert.ToByte(true);
                IsCheckedAdminOutputMinus = System.Convert.ToByte(true);
            }
        }

        /// <summary>
        /// デフォルト許容差の退避
        /// </summary>
        private List<ToleranceTable> GetDefaultToleranceForExport()
        {
            // 引数は順にname,max,min,isMaxUnSet,isMinUnSet
            return new List<ToleranceTable>()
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
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO], 1.0, -1.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI], 1.0, 0.0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE], 1.0, 0.0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC], 1.0, 0.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94], 1.0, 0.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94SP], 1.0, 0.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00], 1.0, 0.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH], 1.0, 0.0, true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O], 1.0, 0.0, false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ], 1.0, 0.0 ,true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X], 1.0, 0.0 ,true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y], 1.0, 0.0 ,true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z], 1.0, 0.0 ,true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGLOSS8], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE], 1.0, 0.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2], 1.0, 0.0 ,true, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DL], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCRG], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCYB], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DBLACKNESS], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DJETNESS], 1.0, -1.0 ,false, false),
                new ToleranceTable(_idResourceConverter.ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DBLACKNESS_HUE], 1.0, -1.0 ,false, false),
            };
        }

        private void SetUserEquation(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // This setting has no check flag. With FUNCID_COND_USEREQU, the table reference from
            // instSettingsData is exported as it is.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_COND_USEREQU))
            {
                UserEquationTable = instSettingsData.UserEquationTable;
            }
            else
            {
                UserEquationTable = new List<UserEquationInfo>();
                // The fallback always builds exactly three entries. Passing i + 1 for i = 0, 1 and
                // 2 gives them the arguments 1, 2 and 3, so the numbering starts at 1, not 0.
                for (int i = 0; i < 3; i++)
                {
                    UserEquationTable.Add(new UserEquationInfo(i + 1));
                }
            }
        }
        #endregion

        /// <summary>
        /// 設定インポート可否フラグ
        /// </summary>
        [DataMember]
        public byte IsEnableCheckAdmin { get; set; }

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }

        /// <summary>
        /// 端末アプリケーションバージョン
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }

        /// <summary>
        /// 機器ファームウェアバージョン
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// 機器製造番号
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }

        /// <summary>
        /// 機器名
        /// </summary>
        [DataMember]
        public string InstrumentName { get; set; }

        /// <summary>
        /// This holds the user type as a string, either copied from the settings or taken from the
        /// converter's admin entry, not as an enum ID.
        /// </summary>
        [DataMember]
        public string UserType { get; set; }

        /// <summary>
        /// Administrator Password
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// This is always the converter's string for ID_INSTMODE_INDV, because SetInstMode ignores
        /// its inputs.
        /// </summary>
        [DataMember]
        public string InstMode { get; set; }

        [DataMember]
        public string DisplayDir { get; set; }

        [DataMember]
        public string Language { get; set; }

        [DataMember]
        public string DateFormat { get; set; }

        /// <summary>
        /// Brightness is an int, and it is 5 when the instrument lacks FUNCID_SCREEN_BRIGHT.
        /// </summary>
        [DataMember]
        public int Brightness { get; set; }

        /// <summary>
        /// AutoPowerOffMin is an int, and it is 5 when the instrument lacks FUNCID_STANDBY.
        /// </summary>
        [DataMember]
        public int AutoPowerOffMin { get; set; }

        /// <summary>
        /// CalIntervalHour
        /// </summary>
        [DataMember]
        public int CalIntervalHour { get; set; }

        /// <summary>
        /// IsAnualCalOn
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }

        /// <summary>
        /// IsUserCalOn
        /// </summary>
        [DataMember]
        public byte IsUserCalOn { get; set; }

        /// <summary>
        /// IsZeroCalSkipOn
        /// </summary>
        [DataMember]
        public byte IsZeroCalSkipOn { get; set; }

        /// <summary>
        /// IsAutoPrintOn
        /// </summary>
        [DataMember]
        public byte IsAutoPrint { get; set; }

        /// <summary>
        /// Like the other byte switches, this holds 0 or 1 from Convert.ToByte; without
        /// FUNCID_SOUND it is 1.
        /// </summary>
        [DataMember]
        public byte IsBeepOn { get; set; }

        /// <summary>
        /// IsTargetProtectOn
        /// </summary>
        [DataMember]
        public byte IsTargetProtected { get; set; }

        /// <summary>
        /// This holds 0 or 1; without FUNCID_WAKE_ON_MODE it is 1.
        /// </summary>
        [DataMember]
        public byte IsWakeOnMode { get; set; }

        /// <summary>
        /// Each IsCheckedAdmin byte pairs with the setting of the same name. It mirrors the bool in
        /// InstSettingsData when the instrument has the matching capability and is 1 when it does
        /// not.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserType { get; set; }

        [DataMember]
        public byte IsCheckedAdminLanguage { get; set; }

        /// <summary>
        /// This flag is the only date-related value in the export.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDate { get; set; }

        [DataMember]
        public byte IsCheckedAdminDateFormat { get; set; }

        [DataMember]
        public byte IsCheckedAdminBrightness { get; set; }

        [DataMember]
        public byte IsCheckedAdminBeep { get; set; }

        [DataMember]
        public byte IsCheckedAdminAutoPowerOff { get; set; }

        /// <summary>
        /// IsCheckedAdminAutoPrint
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoPrint { get; set; }

        [DataMember]
        public byte IsCheckedAdminDisplayDir { get; set; }

        /// <summary>
        /// This is always 1, because SetInstMode never reads the settings.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminInstMode { get; set; }

        /// <summary>
        /// IsCheckedAdminUserCal
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUserCal { get; set; }

        /// <summary>
        /// IsCheckedAdminAnualCal
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAnualCal { get; set; }

        /// <summary>
        /// IsCheckedAdminCalInterval
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCalInterval { get; set; }

        /// <summary>
        /// IsCheckedAdminZeroCalSkip
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminZeroCalSkip { get; set; }

        /// <summary>
        /// IsCheckedAdminTargetProtect
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetProtect { get; set; }

        /// <summary>
        /// This mirrors IsCheckedAdminWakeOnMode from the settings, or is 1 without
        /// FUNCID_WAKE_ON_MODE.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWakeOnMode { get; set; }

        /// <summary>
        /// SpecComp
        /// </summary>
        [DataMember]
        public string SpecComp { get; set; }

        [DataMember]
        public string UV { get; set; }

        /// <summary>
        /// SMCValue
        /// </summary>
        [DataMember]
        public double SMCThreshold { get; set; }

        /// <summary>
        /// SMCNum
        /// </summary>
        [DataMember]
        public int SMCNum { get; set; }
        /// <summary>
        /// IsSMCMode
        /// </summary>
        [DataMember]
        public byte IsSMCMode { get; set; }

        /// <summary>
        /// This holds the measurement-mode string, or the converter's ID_MEASCOND_AUTO string when
        /// the instrument lacks FUNCID_MODE.
        /// </summary>
        [DataMember]
        public string MeasMode { get; set; }

        /// <summary>
        /// The spelling Illminant is the serialized member name and matches the InstSettingsData
        /// property it is copied from, so renaming it changes the exported format.
        /// </summary>
        [DataMember]
        public string Illminant1 { get; set; }

        /// <summary>
        /// This falls back to the converter's F2 illuminant string, which is the only difference
        /// between the two fallback pairs apart from their capabilities.
        /// </summary>
        [DataMember]
        public string Illminant2 { get; set; }

        [DataMember]
        public string Observer1 { get; set; }

        [DataMember]
        public string Observer2 { get; set; }

        /// <summary>
        /// IsAutoTargetOn
        /// </summary>
        [DataMember]
        public byte IsAutoTargetOn { get; set; }

        /// <summary>
        /// AutoTargetThreshold
        /// </summary>
        [DataMember]
        public float AutoTargetThreshold { get; set; }

        /// <summary>
        /// IsOutputMinusOn
        /// </summary>
        [DataMember]
        public byte IsOutputMinusOn { get; set; }

        /// <summary>
        /// ColorSpace
        /// </summary>
        [DataMember]
        public string ColorSpace { get; set; }

        /// <summary>
        /// Equation
        /// </summary>
        [DataMember]
        public string Equation { get; set; }

        /// <summary>
        /// CustomItem1
        /// </summary>
        [DataMember]
        public string CustomItem1 { get; set; }

        /// <summary>
        /// CustomItem2
        /// </summary>
        [DataMember]
        public string CustomItem2 { get; set; }

        /// <summary>
        /// CustomItem3
        /// </summary>
        [DataMember]
        public string CustomItem3 { get; set; }

        /// <summary>
        /// CustomItem4
        /// </summary>
        [DataMember]
        public string CustomItem4 { get; set; }

        /// <summary>
        /// CustomItem5
        /// </summary>
        [DataMember]
        public string CustomItem5 { get; set; }

        /// <summary>
        /// CustomItem6
        /// </summary>
        [DataMember]
        public string CustomItem6 { get; set; }

        /// <summary>
        /// CustomItem7
        /// </summary>
        [DataMember]
        public string CustomItem7 { get; set; }

        /// <summary>
        /// CustomItem8
        /// </summary>
        [DataMember]
        public string CustomItem8 { get; set; }

        /// <summary>
        /// CustomItem9
        /// </summary>
        [DataMember]
        public string CustomItem9 { get; set; }

        /// <summary>
        /// CustomItem10
        /// </summary>
        [DataMember]
        public string CustomItem10 { get; set; }

        /// <summary>
        /// CustomItem11
        /// </summary>
        [DataMember]
        public string CustomItem11 { get; set; }

        /// <summary>
        /// CustomItem12
        /// </summary>
        [DataMember]
        public string CustomItem12 { get; set; }

        /// <summary>
        /// CustomItem13
        /// </summary>
        [DataMember]
        public string CustomItem13 { get; set; }

        /// <summary>
        /// CustomItem14
        /// </summary>
        [DataMember]
        public string CustomItem14 { get; set; }

        /// <summary>
        /// This is 1 without FUNCID_AUTOAVE; otherwise it is copied as is with no range check.
        /// </summary>
        [DataMember]
        public int AutoAverageNum { get; set; }

        /// <summary>
        /// This is 1 without FUNCID_MANUAVE; otherwise it is copied as is with no range check.
        /// </summary>
        [DataMember]
        public int ManualAverageNum { get; set; }

        /// <summary>
        /// This holds 0 or 1 and is 0 without FUNCID_MANUAVE_SAVE.
        /// </summary>
        [DataMember]
        public byte IsManualSave { get; set; }

        /// <summary>
        /// The eight IsDisplay bytes are always written together and share the
        /// IsCheckedAdminDisplayItems flag.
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
        /// IsCheckedAdminObsIllmi1
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi1 { get; set; }

        /// <summary>
        /// IsCheckedAdminObsIllmi2
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminObsIllmi2 { get; set; }

        /// <summary>
        /// This mirrors the settings flag with FUNCID_MODE, and is 1 otherwise.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminMeasMode { get; set; }

        /// <summary>
        /// IsCheckedAdminAutoAveNum
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoAveNum { get; set; }

        /// <summary>
        /// IsCheckedAdminManAveNum
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminManAveNum { get; set; }

        /// <summary>
        /// IsCheckedAdminIsManualSave
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminIsManualSave { get; set; }

        /// <summary>
        /// IsCheckedAdminUV
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminUV { get; set; }

        /// <summary>
        /// IsCheckedAdminSpecComp
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSpecComp { get; set; }

        /// <summary>
        /// IsCheckedAdminSMC
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminSMC { get; set; }

        /// <summary>
        /// A single flag covers all fourteen CustomItem slots.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminCustomItem { get; set; }

        /// <summary>
        /// A single flag covers all eight IsDisplay switches.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminDisplayItems { get; set; }

        /// <summary>
        /// This is 1 whenever FUNCID_COND_COLOR is absent.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminColorSpace { get; set; }

        /// <summary>
        /// This is 1 whenever FUNCID_COND_EQUATION is absent.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminEquation { get; set; }

        /// <summary>
        /// This covers both IsAutoTargetOn and AutoTargetThreshold.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminAutoTarget { get; set; }

        /// <summary>
        /// This is 1 whenever FUNCID_OUTPUT_MINUS is absent.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminOutputMinus { get; set; }

        /// <summary>
        /// This list is either shared with instSettingsData or freshly built with 45 default
        /// entries. The spelling Torerance is the serialized name used by all four tolerance
        /// members.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance1 { get; set; }

        /// <summary>
        /// In the fallback this is a separate 45-entry list from SCIDefaultTorerance1, even though
        /// the values are equal.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCIDefaultTorerance2 { get; set; }

        /// <summary>
        /// This is filled under the same capability and flag as the two SCI lists.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance1 { get; set; }

        /// <summary>
        /// This is the last of the four default tolerance lists, and each is built by its own call.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> SCEDefaultTorerance2 { get; set; }

        /// <summary>
        /// This is an int, set to 80 without FUNCID_DATA_WARNING_LEVEL.
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }

        /// <summary>
        /// This is one of the eleven SCI factors, and each is 1.0 in the fallback.
        /// </summary>
        [DataMember]
        public double SCIParametricCMCl { get; set; }

        [DataMember]
        public double SCIParametricCMCc { get; set; }

        [DataMember]
        public double SCIParametricE94l { get; set; }

        [DataMember]
        public double SCIParametricE94c { get; set; }

        [DataMember]
        public double SCIParametricE94h { get; set; }

        [DataMember]
        public double SCIParametricE94SPl { get; set; }

        [DataMember]
        public double SCIParametricE94SPc { get; set; }

        [DataMember]
        public double SCIParametricE94SPh { get; set; }

        [DataMember]
        public double SCIParametricE00l { get; set; }

        [DataMember]
        public double SCIParametricE00c { get; set; }

        [DataMember]
        public double SCIParametricE00h { get; set; }

        /// <summary>
        /// This is one of the eleven SCE factors, filled alongside the SCI set under
        /// FUNCID_DATA_PARAMETRIC.
        /// </summary>
        [DataMember]
        public double SCEParametricCMCl { get; set; }

        [DataMember]
        public double SCEParametricCMCc { get; set; }

        [DataMember]
        public double SCEParametricE94l { get; set; }

        [DataMember]
        public double SCEParametricE94c { get; set; }

        [DataMember]
        public double SCEParametricE94h { get; set; }

        [DataMember]
        public double SCEParametricE94SPl { get; set; }

        [DataMember]
        public double SCEParametricE94SPc { get; set; }

        [DataMember]
        public double SCEParametricE94SPh { get; set; }

        [DataMember]
        public double SCEParametricE00l { get; set; }

        [DataMember]
        public double SCEParametricE00c { get; set; }

        [DataMember]
        public double SCEParametricE00h { get; set; }

        /// <summary>
        /// This single flag covers all four default tolerance lists.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTolerance { get; set; }

        /// <summary>
        /// This pairs with WarningLevel and is 1 without FUNCID_DATA_WARNING_LEVEL.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminWarning { get; set; }

        /// <summary>
        /// This single flag covers all 22 parametric factors.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminParametric { get; set; }

        /// <summary>
        /// This pairs with AllGroupNameTable and is 1 without FUNCID_GROUP.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminGroupName { get; set; }

        /// <summary>
        /// All of group name exist in the database 
        /// </summary>
        [DataMember]
        public List<string> AllGroupNameTable { get; set; }

        /// <summary>
        /// This is never null after SetExportData, because the fallback writes an empty list.
        /// </summary>
        [DataMember]
        public List<int> SelectedGroupForFilter { get; set; }

        /// <summary>
        /// This is the filter string from the settings, or the converter's ID_TARGET_FILTER_ALL
        /// string.
        /// </summary>
        [DataMember]
        public string TargetFilter { get; set; }

        /// <summary>
        /// This covers both SelectedGroupForFilter and TargetFilter.
        /// </summary>
        [DataMember]
        public byte IsCheckedAdminTargetFilter { get; set; }

        /// <summary>
        /// This has no check flag. In the fallback it is the shared static seven-entry list, so it
        /// should be replaced rather than edited in place.
        /// </summary>
        [DataMember]
        public List<string> DefaultToreranceId { get; set; }

        /// <summary>
        /// This always holds exactly three entries in the fallback; with FUNCID_COND_USEREQU it
        /// holds whatever the settings table contains.
        /// </summary>
        [DataMember]
        public List<UserEquationInfo> UserEquationTable { get; set; }
    }
}
