/*
 * Converts data read from a version "1" M6 settings file into a new InstSettingsData that can be
 * imported onto a connected instrument. The single method casts the export data and asserts its
 * type. It then fills a fresh result inside one try block. Plain fields are copied across
 * unchanged, and stored flags go through Convert.ToBoolean. Illuminants, equation, display flags
 * and tolerances pass through an ImportDataValidator, which checks them against the instrument's
 * capability list and uses the instrument's current settings as the fallback. The validator's
 * record of unsupported settings is handed back through the out parameter, and any exception while
 * copying is rethrown as one resource-ID error.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    
    /// <summary>
    /// Apart from FileVersion, the class keeps no state. Each call creates its own result object
    /// and validator, so separate calls on one instance do not share unsupported-setting lists.
    /// </summary>
    public class ConvertImportDataToInstSettingData_M6_Ver1 : IConvertImportDataToInstSettingData
    {
		/// <summary>
		/// FileVersion is a get-only auto property, so this constructor is the only place it can be
		/// assigned, and every instance reports the same version.
		/// </summary>
		public ConvertImportDataToInstSettingData_M6_Ver1 ()
		{
			// This string is the key that selects this converter for files declaring version "1".
			this.FileVersion = "1";
		}
		#region IConvertImportDataToInstSettingData Members

        /// <summary>
        /// Read-only after construction and fixed to "1" for every instance of this class.
        /// </summary>
        public string FileVersion { get; }
        
        /// <summary>
        /// Generate InstSettingsData which is consisted by only Import-able data.
        /// </summary>
        /// <param name="instSettingsExportData">Data has been read from file.</param>
        /// <param name="capabilityofSettingItemList">Settings supported by instrument</param>
        /// <param name="capabilityofFunctionList">Functions supported by instrument</param>
        /// <param name="instSettingsData">Settings of an instrument</param>
        /// <param name="hasUVCCoefficient">dictionary of whether UVC is supported for each measurement mode [Key:Measurement mode  Value:Has UVC or not]</param>
        /// <param name="iDResourceConverter">converter to get selectable values for each id</param>
        /// <param name="outerNotSupportedList">[Output]List which explains which settings are not supported. [Key:ID_staticName_of_the_setting Value:If_it_is_not_supported]</param>
        /// <returns>InstSettingsData</returns>
        public InstSettingsData ConvertImportDataToInstSettingData(
	        IInstSettingsExportData instSettingsExportData,
	        CapabilityofSettingItemList capabilityofSettingItemList,
	        List<FunctionID> capabilityofFunctionList, 
	        InstSettingsData instSettingsData,
	        Dictionary<string, bool> hasUVCCoefficient,
	        IDResourceConverter iDResourceConverter,
	        out Dictionary<string, string> outerNotSupportedList)
        {
	        // The cast yields null for any export type other than InstSettingsExportData_M6, so
	        // the assertion below is the only guard before the fields are read.
	        var settingsExportData = instSettingsExportData as InstSettingsExportData_M6;

	        // When the argument itself is null, the null-conditional chain yields null, and the
	        // interpolated message shows empty brackets instead of a type name.
	        HathorAssert.Assert2(settingsExportData != null, $"Unexpected class [{instSettingsExportData?.GetType().FullName}]");

	        // A fresh object is filled, so instSettingsData is read only as the fallback for
	        // values the device does not support.
	        InstSettingsData result = new InstSettingsData();
	        // One validator per call gathers the unsupported settings that are returned through
	        // outerNotSupportedList.
	        ImportDataValidator validator = new ImportDataValidator();

            // Any failure here, such as a flag that Convert.ToBoolean cannot parse, becomes the
            // generic read error, and the cause is lost.
            try
            {
                // User type, language, date format and brightness are taken from the file as they
                // are, with no capability check and no fallback to the instrument's value.
                result.UserType = settingsExportData.UserType;
                result.Language = settingsExportData.Language;
                // Date format is copied whatever its value; nothing here compares it with the
                // formats the instrument offers.
                result.DateFormat = settingsExportData.DateFormat;
                result.Brightness = settingsExportData.Brightness;
                // DisplayDir is copied from the file's DisplayDir. It is a different property from
                // the file's Direction field, which feeds DisplayData further down.
                result.DisplayDir = settingsExportData.DisplayDir;

                // Power-off minutes and calibration interval hours are copied as numbers, with no
                // range check at this point.
                result.AutoPowerOffMin = settingsExportData.AutoPowerOffMin;
                // The calibration interval hours are copied as is; the annual calibration flag on
                // the next line is converted separately, so the two are not checked against each
                // other.
                result.CalIntervalHour = settingsExportData.CalIntervalHour;
                // Convert.ToBoolean maps the stored flag according to its runtime type. A value it
                // cannot convert throws and ends in the catch below, which aborts the whole import
                // rather than this one field.
                result.IsAnualCalOn = Convert.ToBoolean(settingsExportData.IsAnualCalOn);
                // The auto-print flag follows the same conversion, so one malformed flag anywhere
                // in the file is enough to reject everything.
                result.IsAutoPrint = Convert.ToBoolean(settingsExportData.IsAutoPrint);
                // The beep flag is converted like the others and is not checked against the
                // capability list.
                result.IsBeepOn = Convert.ToBoolean(settingsExportData.IsBeepOn);
                // Unlike version 2, wake-on mode is not imported, so it keeps the default of the
                // new object.
                result.IsTargetProtectOn = Convert.ToBoolean(settingsExportData.IsTargetProtected);

                // An unsupported illuminant or equation from the file is replaced by the device's
                // current value.
                result.Illminant1 = validator.IsCapableToSetIllminant1(settingsExportData.Illminant1, capabilityofSettingItemList, iDResourceConverter)
	                ? settingsExportData.Illminant1
	                : instSettingsData.Illminant1;

                // Illuminant 2 is checked by its own validator method, so an unsupported
                // illuminant 1 does not affect it. For example, if the file's Illminant2 is not
                // selectable on this instrument, the result keeps instSettingsData.Illminant2.
                result.Illminant2 = validator.IsCapableToSetIllminant2(settingsExportData.Illminant2, capabilityofSettingItemList, iDResourceConverter)
	                ? settingsExportData.Illminant2
	                : instSettingsData.Illminant2;

                // Observers and color space are not validated, so a value from the file reaches
                // the result even if the instrument lacks it.
                result.Observer1 = settingsExportData.Observer1;
                // Observer 2 is copied independently of illuminant 2, so a replaced illuminant can
                // end up paired with the observer taken from the file.
                result.Observer2 = settingsExportData.Observer2;
                // Color space is copied as is, with no capability check.
                result.ColorSpace = settingsExportData.ColorSpace;

                // The equation uses the same pattern as the illuminants: the file value when the
                // validator accepts it, otherwise the instrument's current equation.
                result.Equation = validator.IsCapableToSetEquation(settingsExportData.Equation, capabilityofSettingItemList, iDResourceConverter)
	                ? settingsExportData.Equation
	                : instSettingsData.Equation;

                // The file's Direction field feeds DisplayData.
                result.DisplayData = settingsExportData.Direction;
                // The six measurement-angle flags, from M15 to 110, are each converted on their
                // own, and no combination of them is enforced here.
                result.IsMeasurementAngleM15 = Convert.ToBoolean(settingsExportData.IsMeasurementAngleM15);
                // Converted like the other angle flags; a failure on any one of them aborts the
                // import through the catch.
                result.IsMeasurementAngle15 = Convert.ToBoolean(settingsExportData.IsMeasurementAngle15);
                // Same conversion for the 25 angle flag.
                result.IsMeasurementAngle25 = Convert.ToBoolean(settingsExportData.IsMeasurementAngle25);
                // Same conversion for the 45 angle flag.
                result.IsMeasurementAngle45 = Convert.ToBoolean(settingsExportData.IsMeasurementAngle45);
                // Same conversion for the 75 angle flag.
                result.IsMeasurementAngle75 = Convert.ToBoolean(settingsExportData.IsMeasurementAngle75);
                // Same conversion for the 110 angle flag, the last of the six.
                result.IsMeasurementAngle110 = Convert.ToBoolean(settingsExportData.IsMeasurementAngle110); 
                // Auto and manual averaging counts are copied without a range check.
                result.AutoAverageNum = settingsExportData.AutoAverageNum;
                // The manual averaging count is copied separately from the auto count, with no
                // relation enforced between them.
                result.ManualAverageNum = settingsExportData.ManualAverageNum;
                // Tilt detection and manual save are converted like the other flags, with no
                // capability check.
                result.IsTiltDetection = Convert.ToBoolean(settingsExportData.IsTiltDetection);
                // The manual-save flag is the last plain flag before the validated display types.
                result.IsManualSave = Convert.ToBoolean(settingsExportData.IsManualSave);

                // Each display flag is validated under its own resource ID, which must match the
                // capability list.
                result.IsDisplayAbs = validator.ConvertDisplayType(settingsExportData.IsDisplayAbs, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABS", capabilityofSettingItemList, iDResourceConverter);
                // The result for each flag is whatever ConvertDisplayType returns for that ID. The
                // file value is not kept directly, so how an unsupported flag ends up is decided
                // inside the validator.
                result.IsDisplayDif = validator.ConvertDisplayType(settingsExportData.IsDisplayDif, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_DIF", capabilityofSettingItemList, iDResourceConverter);
                // The MI display flag uses its own resource ID.
                result.IsDisplayMI = validator.ConvertDisplayType(settingsExportData.IsDisplayMI, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_MI", capabilityofSettingItemList, iDResourceConverter);
                // The pass/fail display flag uses its own resource ID.
                result.IsDisplayPassFail = validator.ConvertDisplayType(settingsExportData.IsDisplayPassFail, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_PASSFAIL", capabilityofSettingItemList, iDResourceConverter);
                // The absolute-graph flag uses the ABSGRAPH ID, which is distinct from the plain
                // ABS ID above.
                result.IsDisplayAbsGraph = validator.ConvertDisplayType(settingsExportData.IsDisplayAbsGraph, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABSGRAPH", capabilityofSettingItemList, iDResourceConverter);
                // The difference-graph flag uses the DIFGRAPH ID, which is distinct from DIF.
                result.IsDisplayDifGraph = validator.ConvertDisplayType(settingsExportData.IsDisplayDifGraph, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_DIFGRAPH", capabilityofSettingItemList, iDResourceConverter);
                // For the line graph, the ID suffix is GRAPH_LINE rather than LINEGRAPH, so the
                // string must be kept as written to match the capability list.
                result.IsDisplayLineGraph = validator.ConvertDisplayType(settingsExportData.IsDisplayLineGraph, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_GRAPH_LINE", capabilityofSettingItemList, iDResourceConverter);
                // The two Audi2000 display flags use separate IDs with the EC and EP suffixes.
                result.IsDisplayAudi2000Ec = validator.ConvertDisplayType(settingsExportData.IsDisplayAudi2000Ec, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_AUDI2000EC", capabilityofSettingItemList, iDResourceConverter);
                // The EP flag is the last of the nine display types converted here.
                result.IsDisplayAudi2000Ep = validator.ConvertDisplayType(settingsExportData.IsDisplayAudi2000Ep, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_AUDI2000EP", capabilityofSettingItemList, iDResourceConverter);

                // Each tolerance falls back to the device's current value for that same field when
                // it is not supported.
                result.ObsIllmi1DefaultToleranceDPM15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceDPM15, instSettingsData.ObsIllmi1DefaultToleranceDPM15, capabilityofSettingItemList, iDResourceConverter); ;
                // The DP tolerances cover the angles 15, 25, 45, 75 and 110 after M15. Each call
                // pairs the file field with the same-named field of instSettingsData.
                result.ObsIllmi1DefaultToleranceDP15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceDP15, instSettingsData.ObsIllmi1DefaultToleranceDP15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceDP25 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceDP25, instSettingsData.ObsIllmi1DefaultToleranceDP25, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceDP45 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceDP45, instSettingsData.ObsIllmi1DefaultToleranceDP45, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceDP75 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceDP75, instSettingsData.ObsIllmi1DefaultToleranceDP75, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceDP110 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceDP110, instSettingsData.ObsIllmi1DefaultToleranceDP110, capabilityofSettingItemList, iDResourceConverter);
                // The L tolerances repeat the same six angles as DP for observer/illuminant 1.
                result.ObsIllmi1DefaultToleranceLM15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceLM15, instSettingsData.ObsIllmi1DefaultToleranceLM15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceL15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceL15, instSettingsData.ObsIllmi1DefaultToleranceL15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceL25 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceL25, instSettingsData.ObsIllmi1DefaultToleranceL25, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceL45 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceL45, instSettingsData.ObsIllmi1DefaultToleranceL45, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi1DefaultToleranceL75 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceL75, instSettingsData.ObsIllmi1DefaultToleranceL75, capabilityofSettingItemList, iDResourceConverter);
                // The L110 tolerance closes the set of twelve tolerances for observer/illuminant
                // 1.
                result.ObsIllmi1DefaultToleranceL110 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi1DefaultToleranceL110, instSettingsData.ObsIllmi1DefaultToleranceL110, capabilityofSettingItemList, iDResourceConverter);

                // Observer/illuminant 2 mirrors the twelve tolerances of set 1. Each one falls
                // back to its own set-2 field on the instrument, never to a set-1 value.
                result.ObsIllmi2DefaultToleranceDPM15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceDPM15, instSettingsData.ObsIllmi2DefaultToleranceDPM15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceDP15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceDP15, instSettingsData.ObsIllmi2DefaultToleranceDP15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceDP25 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceDP25, instSettingsData.ObsIllmi2DefaultToleranceDP25, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceDP45 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceDP45, instSettingsData.ObsIllmi2DefaultToleranceDP45, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceDP75 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceDP75, instSettingsData.ObsIllmi2DefaultToleranceDP75, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceDP110 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceDP110, instSettingsData.ObsIllmi2DefaultToleranceDP110, capabilityofSettingItemList, iDResourceConverter);
                // The L tolerances for set 2 start here, again at M15.
                result.ObsIllmi2DefaultToleranceLM15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceLM15, instSettingsData.ObsIllmi2DefaultToleranceLM15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceL15 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceL15, instSettingsData.ObsIllmi2DefaultToleranceL15, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceL25 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceL25, instSettingsData.ObsIllmi2DefaultToleranceL25, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceL45 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceL45, instSettingsData.ObsIllmi2DefaultToleranceL45, capabilityofSettingItemList, iDResourceConverter);
                result.ObsIllmi2DefaultToleranceL75 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceL75, instSettingsData.ObsIllmi2DefaultToleranceL75, capabilityofSettingItemList, iDResourceConverter);
                // The L110 tolerance closes the set of twelve tolerances for observer/illuminant
                // 2.
                result.ObsIllmi2DefaultToleranceL110 = validator.ValidateToleranceCapability(settingsExportData.ObsIllmi2DefaultToleranceL110, instSettingsData.ObsIllmi2DefaultToleranceL110, capabilityofSettingItemList, iDResourceConverter);

                // Parametric values and warning level are copied without validation.
                result.ParametricDPM15 = settingsExportData.ParametricDPM15;
                // Parametric values exist only for the DP angles; there is no L counterpart in
                // this block.
                result.ParametricDP15 = settingsExportData.ParametricDP15;
                result.ParametricDP25 = settingsExportData.ParametricDP25;
                result.ParametricDP45 = settingsExportData.ParametricDP45;
                result.ParametricDP75 = settingsExportData.ParametricDP75;
                // The parametric DP110 value is copied as is, like the other five.
                result.ParametricDP110 = settingsExportData.ParametricDP110;
                // The warning level is copied from the file with no capability or range check.
                result.WarningLevel = settingsExportData.WarningLevel;
            }
            catch
            {
	            // The message is a resource ID resolved by the caller, so the text must stay as it
	            // is.
	            throw new Exception("ID_ERROR_READSETTINGFILE"); // FileReadError
			}

            // This out value is assigned only on success.
            outerNotSupportedList = validator.NotSupportedList;
            // The returned object is the new one built above. In this method, instSettingsData is
            // only read, never written.
            return result;
        }
        #endregion
    }
}
