/*
 * Builds a flat, serializable snapshot of a connected instrument's identity and its user settings
 * so they can be written out and read back. The public constructor stores a resource converter and
 * the application version, and SetExportData then fills every other data member: identity values
 * come from ConnectedInstInfo, settings from InstSettingsData, and on/off settings are turned into
 * bytes. AutoPowerOffMin, Direction and IsTiltDetection take the instrument's value only when the
 * capability list names the matching function, and a fixed fallback otherwise. Call SetExportData
 * on an instance built with the public constructor, since the Direction fallback reads the
 * converter.
 */
using Dradevio;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Resources;

namespace Control
{
    /// <summary>
    /// Only the properties marked DataMember are serialized; the two private fields are not, so a
    /// deserialized instance carries neither the format constant in a field nor a converter.
    /// </summary>
    [DataContractAttribute]
    public class InstSettingsExportData_M6 : IInstSettingsExportData
    {
        /// <summary>
        /// Static and shared by all instances; SetExportData copies it into FileVersion, which is
        /// what actually reaches the exported data.
        /// </summary>
        static readonly private string _fileVersion = "2";
        /// <summary>
        /// Used only by SetDirection when the instrument lacks FUNCID_DIRECTION; an instance made
        /// by the private constructor leaves it null.
        /// </summary>
        private IDResourceConverter _idResourceConverter;

        /// <summary>
        /// Constractor(private)
        /// Initialized by serialization
        /// </summary>
        private InstSettingsExportData_M6()
        {
        }

        /// <summary>
        /// Constractor
        /// </summary>
        /// <param name="pIDResourceConverter"></param>
        /// <param name="appVersion"></param>
        public InstSettingsExportData_M6(IDResourceConverter pIDResourceConverter, string appVersion)
        {
            // No null check is made here; a null converter only fails later, when SetDirection
            // reaches its fallback branch and indexes into it.
            _idResourceConverter = pIDResourceConverter;
            // AppVersion is the one data member set at construction; SetExportData never touches
            // it, so it keeps this value while the others stay at their defaults until that method
            // runs.
            AppVersion = appVersion;
        }

        /// <summary>
        /// 書出しデータのフォーマットバージョン
        /// （書き出しのフォーマットを変えた時に上げる）
        /// </summary>
        [DataMember]
        public string FileVersion { get; set; }

        /// <summary>
        /// Version of the exporting application, supplied by the caller rather than read from the
        /// instrument.
        /// </summary>
        [DataMember]
        public string AppVersion { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Copied from the connection info, not from the settings data.
        /// </summary>
        [DataMember]
        public int SerialNum { get; set; }

        [DataMember]
        public string InstrumentName { get; set; }

        [DataMember]
        public string UserType { get; set; }

        [DataMember]
        public string DisplayDir { get; set; }

        [DataMember]
        public string Language { get; set; }

        [DataMember]
        public string DateFormat { get; set; }

        [DataMember]
        public int Brightness { get; set; }

        /// <summary>
        /// Either the instrument's stored value or the fixed value chosen by SetAutoPowerOff.
        /// </summary>
        [DataMember]
        public int AutoPowerOffMin { get; set; }

        [DataMember]
        public int CalIntervalHour { get; set; }

        /// <summary>
        /// This and the other Is* flags hold the result of Convert.ToByte on the source setting;
        /// for a bool source that gives 1 for true and 0 for false.
        /// </summary>
        [DataMember]
        public byte IsAnualCalOn { get; set; }

        [DataMember]
        public byte IsAutoPrint { get; set; }

        [DataMember]
        public byte IsBeepOn { get; set; }

        [DataMember]
        public byte IsTargetProtected { get; set; }

        [DataMember]
        public byte IsWakeOnMode { get; set; }

        [DataMember]
        public string Illminant1 { get; set; }

        [DataMember]
        public string Illminant2 { get; set; }

        [DataMember]
        public string Observer1 { get; set; }

        [DataMember]
        public string Observer2 { get; set; }

        [DataMember]
        public string ColorSpace { get; set; }

        [DataMember]
        public string Equation { get; set; }

        /// <summary>
        /// Filled by SetDirection, from a source property named DisplayData rather than one named
        /// Direction.
        /// </summary>
        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public int AutoAverageNum { get; set; }

        [DataMember]
        public int ManualAverageNum { get; set; }

        [DataMember]
        public byte IsManualSave { get; set; }

        [DataMember]
        public byte IsDisplayAbs { get; set; }

        [DataMember]
        public byte IsDisplayDif { get; set; }

        [DataMember]
        public byte IsDisplayPassFail { get; set; }

        [DataMember]
        public byte IsDisplayAbsGraph { get; set; }

        [DataMember]
        public byte IsDisplayDifGraph { get; set; }

        [DataMember]
        public byte IsDisplayLineGraph { get; set; }

        [DataMember]
        public byte IsDisplayMI { get; set; }

        [DataMember]
        public byte IsDisplayAudi2000Ec { get; set; }

        [DataMember]
        public byte IsDisplayAudi2000Ep { get; set; }

        [DataMember]
        public byte IsMeasurementAngleM15 { get; set; }

        [DataMember]
        public byte IsMeasurementAngle15 { get; set; }

        [DataMember]
        public byte IsMeasurementAngle25 { get; set; }

        [DataMember]
        public byte IsMeasurementAngle45 { get; set; }

        [DataMember]
        public byte IsMeasurementAngle75 { get; set; }

        [DataMember]
        public byte IsMeasurementAngle110 { get; set; }

        /// <summary>
        /// Filled by SetTiltDetection; unlike the other flags it can be forced on when the
        /// instrument lacks the capability.
        /// </summary>
        [DataMember]
        public byte IsTiltDetection { get; set; }

        /// <summary>
        /// The twelve lists per observer/illuminant set are assigned by reference, so this object
        /// and the InstSettingsData it came from share the same list instances, and a null source
        /// list is exported as null.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceDPM15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP25 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP45 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP75 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP110 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceLM15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceL15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceL25 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceL45 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceL75 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi1DefaultToleranceL110 { get; set; }

        /// <summary>
        /// Same twelve keys as the first set (DPM15 through L110), taken from the second
        /// observer/illuminant settings.
        /// </summary>
        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceDPM15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP25 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP45 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP75 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP110 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceLM15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceL15 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceL25 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceL45 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceL75 { get; set; }

        [DataMember]
        public List<ToleranceTable> ObsIllmi2DefaultToleranceL110 { get; set; }

        /// <summary>
        /// Plain integer copy; no range check is applied.
        /// </summary>
        [DataMember]
        public int WarningLevel { get; set; }

        /// <summary>
        /// The six parametric lists cover the DP angles only and, like the tolerance lists, are
        /// shared by reference with the source settings.
        /// </summary>
        [DataMember]
        public List<ParametricTable> ParametricDPM15 { get; set; }

        [DataMember]
        public List<ParametricTable> ParametricDP15 { get; set; }

        [DataMember]
        public List<ParametricTable> ParametricDP25 { get; set; }

        [DataMember]
        public List<ParametricTable> ParametricDP45 { get; set; }

        [DataMember]
        public List<ParametricTable> ParametricDP75 { get; set; }

        [DataMember]
        public List<ParametricTable> ParametricDP110 { get; set; }

        /// <summary>
        /// 機器設定の書出し（インスト制御）
        /// </summary>
        /// <param name="connectedInstInfo"></param>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        public void SetExportData(ConnectedInstInfo connectedInstInfo, List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Stamps the current format version into the exported data on every call.
            FileVersion = _fileVersion;
            // Only firmware version, instrument name and serial number come from
            // connectedInstInfo; every other member comes from instSettingsData.
            FirmwareVersion = connectedInstInfo.Version;     /* インスト接続情報クラス（connectedInstInfo）が取得している値 */
            InstrumentName = connectedInstInfo.InstName;
            SerialNum = connectedInstInfo.SerialNum;              /* インスト接続情報クラス（connectedInstInfo）が取得している値 */
            UserType = instSettingsData.UserType;
            Language = instSettingsData.Language;
            DateFormat = instSettingsData.DateFormat;
            Brightness = instSettingsData.Brightness;
            DisplayDir = instSettingsData.DisplayDir;
            // The three helper calls each set one property and read nothing this method writes, so
            // their place in the sequence does not change the result; a null capability list makes
            // this first call throw, leaving the properties above already filled.
            SetAutoPowerOff(capabilityofFunctionList, instSettingsData);
            CalIntervalHour = instSettingsData.CalIntervalHour;
            // Convert.ToByte turns each on/off setting into the byte stored in the export.
            IsAnualCalOn = Convert.ToByte(instSettingsData.IsAnualCalOn);
            IsAutoPrint = Convert.ToByte(instSettingsData.IsAutoPrint);
            IsBeepOn = Convert.ToByte(instSettingsData.IsBeepOn);
            IsTargetProtected = Convert.ToByte(instSettingsData.IsTargetProtectOn);
            IsWakeOnMode = Convert.ToByte(instSettingsData.IsWakeOnModeOn);
            Illminant1 = instSettingsData.Illminant1;
            Illminant2 = instSettingsData.Illminant2;
            Observer1 = instSettingsData.Observer1;
            Observer2 = instSettingsData.Observer2;
            ColorSpace = instSettingsData.ColorSpace;
            Equation = instSettingsData.Equation;
            // Direction depends on capability, so it goes through the helper instead of a direct
            // copy.
            SetDirection(capabilityofFunctionList, instSettingsData);
            AutoAverageNum = instSettingsData.AutoAverageNum;
            ManualAverageNum = instSettingsData.ManualAverageNum;
            IsManualSave = Convert.ToByte(instSettingsData.IsManualSave);
            IsDisplayAbs = Convert.ToByte(instSettingsData.IsDisplayAbs);
            IsDisplayDif = Convert.ToByte(instSettingsData.IsDisplayDif);
            // Assignment order here differs from declaration order, which has no effect on the
            // serialized result.
            IsDisplayMI = Convert.ToByte(instSettingsData.IsDisplayMI);
            IsDisplayPassFail = Convert.ToByte(instSettingsData.IsDisplayPassFail);
            IsDisplayAbsGraph = Convert.ToByte(instSettingsData.IsDisplayAbsGraph);
            IsDisplayDifGraph = Convert.ToByte(instSettingsData.IsDisplayDifGraph);
            IsDisplayLineGraph = Convert.ToByte(instSettingsData.IsDisplayLineGraph);
            IsDisplayAudi2000Ec = Convert.ToByte(instSettingsData.IsDisplayAudi2000Ec);
            IsDisplayAudi2000Ep = Convert.ToByte(instSettingsData.IsDisplayAudi2000Ep);
            IsMeasurementAngleM15 = Convert.ToByte(instSettingsData.IsMeasurementAngleM15);
            IsMeasurementAngle15 = Convert.ToByte(instSettingsData.IsMeasurementAngle15);
            IsMeasurementAngle25 = Convert.ToByte(instSettingsData.IsMeasurementAngle25);
            IsMeasurementAngle45 = Convert.ToByte(instSettingsData.IsMeasurementAngle45);
            IsMeasurementAngle75 = Convert.ToByte(instSettingsData.IsMeasurementAngle75);
            IsMeasurementAngle110 = Convert.ToByte(instSettingsData.IsMeasurementAngle110);
            // The last capability-dependent value; the measurement-angle flags above are copied
            // without any capability check.
            SetTiltDetection(capabilityofFunctionList, instSettingsData);
            // Reference assignment: later edits to these lists through instSettingsData also show
            // up in this export object.
            ObsIllmi1DefaultToleranceDPM15 = instSettingsData.ObsIllmi1DefaultToleranceDPM15;
            ObsIllmi1DefaultToleranceDP15 = instSettingsData.ObsIllmi1DefaultToleranceDP15;
            ObsIllmi1DefaultToleranceDP25 = instSettingsData.ObsIllmi1DefaultToleranceDP25;
            ObsIllmi1DefaultToleranceDP45 = instSettingsData.ObsIllmi1DefaultToleranceDP45;
            ObsIllmi1DefaultToleranceDP75 = instSettingsData.ObsIllmi1DefaultToleranceDP75;
            ObsIllmi1DefaultToleranceDP110 = instSettingsData.ObsIllmi1DefaultToleranceDP110;
            ObsIllmi1DefaultToleranceLM15 = instSettingsData.ObsIllmi1DefaultToleranceLM15;
            ObsIllmi1DefaultToleranceL15 = instSettingsData.ObsIllmi1DefaultToleranceL15;
            ObsIllmi1DefaultToleranceL25 = instSettingsData.ObsIllmi1DefaultToleranceL25;
            ObsIllmi1DefaultToleranceL45 = instSettingsData.ObsIllmi1DefaultToleranceL45;
            ObsIllmi1DefaultToleranceL75 = instSettingsData.ObsIllmi1DefaultToleranceL75;
            ObsIllmi1DefaultToleranceL110 = instSettingsData.ObsIllmi1DefaultToleranceL110;
            ObsIllmi2DefaultToleranceDPM15 = instSettingsData.ObsIllmi2DefaultToleranceDPM15;
            ObsIllmi2DefaultToleranceDP15 = instSettingsData.ObsIllmi2DefaultToleranceDP15;
            ObsIllmi2DefaultToleranceDP25 = instSettingsData.ObsIllmi2DefaultToleranceDP25;
            ObsIllmi2DefaultToleranceDP45 = instSettingsData.ObsIllmi2DefaultToleranceDP45;
            ObsIllmi2DefaultToleranceDP75 = instSettingsData.ObsIllmi2DefaultToleranceDP75;
            ObsIllmi2DefaultToleranceDP110 = instSettingsData.ObsIllmi2DefaultToleranceDP110;
            ObsIllmi2DefaultToleranceLM15 = instSettingsData.ObsIllmi2DefaultToleranceLM15;
            ObsIllmi2DefaultToleranceL15 = instSettingsData.ObsIllmi2DefaultToleranceL15;
            ObsIllmi2DefaultToleranceL25 = instSettingsData.ObsIllmi2DefaultToleranceL25;
            ObsIllmi2DefaultToleranceL45 = instSettingsData.ObsIllmi2DefaultToleranceL45;
            ObsIllmi2DefaultToleranceL75 = instSettingsData.ObsIllmi2DefaultToleranceL75;
            ObsIllmi2DefaultToleranceL110 = instSettingsData.ObsIllmi2DefaultToleranceL110;
            // Copied as-is between the tolerance and parametric lists.
            WarningLevel = instSettingsData.WarningLevel;
            // Shared by reference, same as the tolerance lists.
            ParametricDPM15 = instSettingsData.ParametricDPM15;
            ParametricDP15 = instSettingsData.ParametricDP15;
            ParametricDP25 = instSettingsData.ParametricDP25;
            ParametricDP45 = instSettingsData.ParametricDP45;
            ParametricDP75 = instSettingsData.ParametricDP75;
            ParametricDP110 = instSettingsData.ParametricDP110;
        }

        /// <summary>
        /// Auto Power Off取得
        /// </summary>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        private void SetAutoPowerOff(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Contains scans the list for the value; for example, a list holding FUNCID_STANDBY
            // exports the stored AutoPowerOffMin such as 10, while a list without it exports 5
            // whatever is stored.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_STANDBY) == true)
            {
                // The instrument supports the function, so its configured value is kept.
                AutoPowerOffMin = instSettingsData.AutoPowerOffMin;
            }
            else
            {
                // Fixed fallback written whenever the capability is absent; the stored setting is
                // ignored in this case.
                AutoPowerOffMin = 5;
            }
        }

        /// <summary>
        /// Direction取得
        /// </summary>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        private void SetDirection(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // When FUNCID_DIRECTION is listed, the instrument's own setting is exported; otherwise
            // a resource-table default is used.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DIRECTION) == true)
            {
                // The source property is DisplayData even though the target is Direction.
                Direction = instSettingsData.DisplayData;
            }
            else
            {
                // Looks up the entry keyed by DisplayData.DisplayData in the converter's table,
                // which needs a non-null converter from the public constructor.
                Direction = _idResourceConverter.DisplayDataResourceTable[DisplayData.DisplayData];
            }
        }

        /// <summary>
        /// Tilt Detection取得
        /// </summary>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        private void SetTiltDetection(List<FunctionID> capabilityofFunctionList, InstSettingsData instSettingsData)
        {
            // Tilt detection is only read from the settings when FUNCID_TILTDETECTION is in the
            // capability list.
            if (capabilityofFunctionList.Contains(FunctionID.FUNCID_TILTDETECTION) == true)
            {
                // Same byte conversion as the other on/off flags.
                IsTiltDetection = Convert.ToByte(instSettingsData.IsTiltDetection);
            }
            else
            {
                // Without the capability the flag is forced to OnOff.On, stored as that enum
                // member's underlying value converted by Convert.ToByte.
                IsTiltDetection = Convert.ToByte(OnOff.On);
            }
        }
    }
}
