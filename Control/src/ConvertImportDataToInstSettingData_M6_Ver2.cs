/*
 * Builds a new instrument settings object from settings read from a file in format version 2 of
 * the M6 layout, keeping only what the connected instrument can accept. Plain values are copied
 * across, flags go through Convert.ToBoolean, and capability-dependent items are checked by one
 * ImportDataValidator against the instrument's setting-item and function lists. Where an
 * illuminant or equation is rejected, the value from the instrument's current settings is used
 * instead. Any failure inside the conversion surfaces as one generic read error, and the
 * validator's record of unsupported settings is handed back through the out parameter.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
	public class ConvertImportDataToInstSettingData_M6_Ver2 : IConvertImportDataToInstSettingData
	{
		public ConvertImportDataToInstSettingData_M6_Ver2 ()
		{
			// The version is fixed at construction and read-only afterwards. A
			// ConvertImportDataToInstSettingDataCollection reports the FileVersion of its last
			// item as its latest version.
			this.FileVersion = "2";
		}
		#region IConvertImportDataToInstSettingData Members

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
			// The as-cast yields null both for a null argument and for any other export data type,
			// instead of throwing.
			var settings_M6 = instSettingsExportData as InstSettingsExportData_M6;

			// The null-conditional keeps message building from failing on a null argument. If
			// execution continues past this check with a null, the first dereference inside the
			// try below fails and comes out as the generic read error.
			HathorAssert.Assert2(settings_M6 != null, $"Unexpected class [{instSettingsExportData?.GetType().FullName}]");

			// A fresh object is filled rather than editing instSettingsData, which only supplies
			// fallback values. A property that no branch below assigns keeps whatever a new
			// InstSettingsData gives it, not the instrument's current value.
			InstSettingsData instSettingsData_new = new InstSettingsData();
            // One validator serves the whole conversion because it builds up NotSupportedList
            // across every check, and that list is read only once all checks are done.
            ImportDataValidator validator = new ImportDataValidator();

            // Everything that can fail is inside this block, so a bad value anywhere makes the
            // whole import fail and nothing is returned.
            try
            {
	            instSettingsData_new.UserType = settings_M6.UserType;
                instSettingsData_new.Language = settings_M6.Language;
                instSettingsData_new.DateFormat = settings_M6.DateFormat;
                instSettingsData_new.Brightness = settings_M6.Brightness;
                instSettingsData_new.DisplayDir = settings_M6.DisplayDir;

                instSettingsData_new.AutoPowerOffMin = settings_M6.AutoPowerOffMin;
                instSettingsData_new.CalIntervalHour = settings_M6.CalIntervalHour;
                // Convert.ToBoolean is applied to each stored flag. A value it cannot convert
                // throws, and the catch below turns that into the read error.
                instSettingsData_new.IsAnualCalOn = Convert.ToBoolean(settings_M6.IsAnualCalOn);
                instSettingsData_new.IsAutoPrint = Convert.ToBoolean(settings_M6.IsAutoPrint);
                instSettingsData_new.IsBeepOn = Convert.ToBoolean(settings_M6.IsBeepOn);
                instSettingsData_new.IsTargetProtectOn = Convert.ToBoolean(settings_M6.IsTargetProtected);
                // Wake-on-mode is assigned only when the instrument reports the function.
                // Otherwise the new object's default stays, and the imported value is ignored.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_WAKE_ON_MODE, capabilityofFunctionList, iDResourceConverter))
                {
	                instSettingsData_new.IsWakeOnModeOn = Convert.ToBoolean(settings_M6.IsWakeOnMode);
                }

				// Example: if the file names an illuminant that the capability list does not allow
				// for this instrument, the result carries instSettingsData.Illminant1, the
				// instrument's current illuminant.
				instSettingsData_new.Illminant1 = (validator.IsCapableToSetIllminant1(settings_M6.Illminant1, capabilityofSettingItemList, iDResourceConverter))
					? settings_M6.Illminant1
					: instSettingsData.Illminant1;

                instSettingsData_new.Illminant2 = (validator.IsCapableToSetIllminant2(settings_M6.Illminant2, capabilityofSettingItemList, iDResourceConverter))
	                ? settings_M6.Illminant2
	                : instSettingsData.Illminant2;

                // Observers and colour space are copied without any capability check.
                instSettingsData_new.Observer1 = settings_M6.Observer1;
                instSettingsData_new.Observer2 = settings_M6.Observer2;
                instSettingsData_new.ColorSpace = settings_M6.ColorSpace;

                // Same choice as the illuminants: the imported equation is kept if accepted,
                // otherwise the instrument's current one is kept.
                instSettingsData_new.Equation = validator.IsCapableToSetEquation(settings_M6.Equation, capabilityofSettingItemList, iDResourceConverter)
	                ? settings_M6.Equation
	                : instSettingsData.Equation;

                // The target property DisplayData is filled from the file's Direction field.
                instSettingsData_new.DisplayData = settings_M6.Direction;
                instSettingsData_new.IsMeasurementAngleM15 = Convert.ToBoolean(settings_M6.IsMeasurementAngleM15);
                instSettingsData_new.IsMeasurementAngle15 = Convert.ToBoolean(settings_M6.IsMeasurementAngle15);
                instSettingsData_new.IsMeasurementAngle25 = Convert.ToBoolean(settings_M6.IsMeasurementAngle25);
                instSettingsData_new.IsMeasurementAngle45 = Convert.ToBoolean(settings_M6.IsMeasurementAngle45);
                instSettingsData_new.IsMeasurementAngle75 = Convert.ToBoolean(settings_M6.IsMeasurementAngle75);
                instSettingsData_new.IsMeasurementAngle110 = Convert.ToBoolean(settings_M6.IsMeasurementAngle110); 
                instSettingsData_new.AutoAverageNum = settings_M6.AutoAverageNum;
                instSettingsData_new.ManualAverageNum = settings_M6.ManualAverageNum;
                instSettingsData_new.IsTiltDetection = Convert.ToBoolean(settings_M6.IsTiltDetection);
                instSettingsData_new.IsManualSave = Convert.ToBoolean(settings_M6.IsManualSave);

                // Each display flag is checked under its own resource ID string, and that ID is
                // how the validator finds the matching entry in the capability list. The value
                // stored is whatever ConvertDisplayType returns for the imported flag.
                instSettingsData_new.IsDisplayAbs = validator.ConvertDisplayType(settings_M6.IsDisplayAbs, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABS", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayDif = validator.ConvertDisplayType(settings_M6.IsDisplayDif, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_DIF", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayMI = validator.ConvertDisplayType(settings_M6.IsDisplayMI, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_MI", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayPassFail = validator.ConvertDisplayType(settings_M6.IsDisplayPassFail, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_PASSFAIL", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayAbsGraph = validator.ConvertDisplayType(settings_M6.IsDisplayAbsGraph, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABSGRAPH", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayDifGraph = validator.ConvertDisplayType(settings_M6.IsDisplayDifGraph, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_DIFGRAPH", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayLineGraph = validator.ConvertDisplayType(settings_M6.IsDisplayLineGraph, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_GRAPH_LINE", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayAudi2000Ec = validator.ConvertDisplayType(settings_M6.IsDisplayAudi2000Ec, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_AUDI2000EC", capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.IsDisplayAudi2000Ep = validator.ConvertDisplayType(settings_M6.IsDisplayAudi2000Ep, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_AUDI2000EP", capabilityofSettingItemList, iDResourceConverter);

                // ValidateToleranceCapability receives both the imported tolerance and the
                // instrument's current one, and returns the value to store. The first
                // observer/illuminant pair has twelve entries: six DP values for angles M15
                // through 110, then six L values for the same angles.
                instSettingsData_new.ObsIllmi1DefaultToleranceDPM15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceDPM15, instSettingsData.ObsIllmi1DefaultToleranceDPM15, capabilityofSettingItemList, iDResourceConverter); ;
                instSettingsData_new.ObsIllmi1DefaultToleranceDP15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceDP15, instSettingsData.ObsIllmi1DefaultToleranceDP15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceDP25 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceDP25, instSettingsData.ObsIllmi1DefaultToleranceDP25, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceDP45 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceDP45, instSettingsData.ObsIllmi1DefaultToleranceDP45, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceDP75 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceDP75, instSettingsData.ObsIllmi1DefaultToleranceDP75, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceDP110 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceDP110, instSettingsData.ObsIllmi1DefaultToleranceDP110, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceLM15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceLM15, instSettingsData.ObsIllmi1DefaultToleranceLM15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceL15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceL15, instSettingsData.ObsIllmi1DefaultToleranceL15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceL25 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceL25, instSettingsData.ObsIllmi1DefaultToleranceL25, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceL45 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceL45, instSettingsData.ObsIllmi1DefaultToleranceL45, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceL75 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceL75, instSettingsData.ObsIllmi1DefaultToleranceL75, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi1DefaultToleranceL110 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi1DefaultToleranceL110, instSettingsData.ObsIllmi1DefaultToleranceL110, capabilityofSettingItemList, iDResourceConverter);

                // The same twelve tolerance checks are repeated for the second observer/illuminant
                // pair.
                instSettingsData_new.ObsIllmi2DefaultToleranceDPM15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceDPM15, instSettingsData.ObsIllmi2DefaultToleranceDPM15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceDP15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceDP15, instSettingsData.ObsIllmi2DefaultToleranceDP15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceDP25 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceDP25, instSettingsData.ObsIllmi2DefaultToleranceDP25, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceDP45 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceDP45, instSettingsData.ObsIllmi2DefaultToleranceDP45, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceDP75 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceDP75, instSettingsData.ObsIllmi2DefaultToleranceDP75, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceDP110 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceDP110, instSettingsData.ObsIllmi2DefaultToleranceDP110, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceLM15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceLM15, instSettingsData.ObsIllmi2DefaultToleranceLM15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceL15 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceL15, instSettingsData.ObsIllmi2DefaultToleranceL15, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceL25 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceL25, instSettingsData.ObsIllmi2DefaultToleranceL25, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceL45 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceL45, instSettingsData.ObsIllmi2DefaultToleranceL45, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceL75 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceL75, instSettingsData.ObsIllmi2DefaultToleranceL75, capabilityofSettingItemList, iDResourceConverter);
                instSettingsData_new.ObsIllmi2DefaultToleranceL110 = validator.ValidateToleranceCapability(settings_M6.ObsIllmi2DefaultToleranceL110, instSettingsData.ObsIllmi2DefaultToleranceL110, capabilityofSettingItemList, iDResourceConverter);

                // Parametric values for each angle and the warning level are copied unchecked.
                instSettingsData_new.ParametricDPM15 = settings_M6.ParametricDPM15;
                instSettingsData_new.ParametricDP15 = settings_M6.ParametricDP15;
                instSettingsData_new.ParametricDP25 = settings_M6.ParametricDP25;
                instSettingsData_new.ParametricDP45 = settings_M6.ParametricDP45;
                instSettingsData_new.ParametricDP75 = settings_M6.ParametricDP75;
                instSettingsData_new.ParametricDP110 = settings_M6.ParametricDP110;
                instSettingsData_new.WarningLevel = settings_M6.WarningLevel;
            }
            catch
            {
	            // Every failure, whether a cast, conversion or null, becomes a plain Exception
	            // whose message is the resource ID for a settings-file read error. The original
	            // exception is not attached to it.
	            throw new Exception("ID_ERROR_READSETTINGFILE"); // FileReadError
			}

			// The out parameter is assigned only on this success path, so a caller that catches
			// the exception has no unsupported-settings list.
			outerNotSupportedList = validator.NotSupportedList;
            return instSettingsData_new;
		}
		#endregion

	}
}
