/*
 * Converts a version-2 _25d settings export into a new InstSettingsData, copying most values
 * directly and checking the custom items, the UV condition and the SCE and SCI default tolerances
 * against the instrument's capabilities. One ImportDataValidator is shared by all of these checks,
 * and wherever it rejects a value, the matching field of the current instSettingsData is used
 * instead. Unlike the 25cG converter, this one always takes the admin settings from the export,
 * including the admin-enable flag, and copies the equation without a check. Any failure during
 * mapping becomes one Exception carrying ID_ERROR_READSETTINGFILE; otherwise the validator's
 * NotSupportedList is returned through the out parameter.
 */
using System;
using System.Collections.Generic;

namespace Control
{
	/// <summary>
	/// Definition of data conversion class of external output setting data for CM-25d
	/// </summary>
	public class ConvertImportDataToInstSettingData_25d_Ver2 : IConvertImportDataToInstSettingData
	{
		/// <summary>
		/// Sets FileVersion to "2" at construction; with no setter, every instance reports the same
		/// version for the export layout it reads.
		/// </summary>
		public ConvertImportDataToInstSettingData_25d_Ver2()
		{
			this.FileVersion = "2";
		}

		public string FileVersion { get; }

		/// <summary>
		/// Convert the InstSettingsExportData_25d instance to InstSettingsData instance
		/// </summary>
		/// <param name="instSettingsExportData">Class to be converted</param>
		/// <param name="capabilityofSettingItemList">sensor capability information</param>
		/// <param name="capabilityofFunctionList">sensor fucntion information</param>
		/// <param name="hasUVCCoefficient">UVC coefficient capability information(default:false)</param>
		/// <param name="iDResourceConverter">Object of IDResourceConverter class</param>
		/// <param name="outerNotSupportedList">Non-setting item outside the specification</param>
		/// <returns>Converted class</returns>
		public InstSettingsData ConvertImportDataToInstSettingData(
			IInstSettingsExportData instSettingsExportData, CapabilityofSettingItemList capabilityofSettingItemList, List<FunctionID> capabilityofFunctionList,
			InstSettingsData instSettingsData, Dictionary<string, bool> hasUVCCoefficient, IDResourceConverter iDResourceConverter, out Dictionary<string, string> outerNotSupportedList)
		{
			// The as-cast gives null instead of throwing for any other export class, so the assert
			// is the only type check; ?. keeps the message buildable even when the argument itself
			// is null.
			InstSettingsExportData_25d exportData = instSettingsExportData as InstSettingsExportData_25d;
			DradeVio.Hathor.Libs.Infrastructure.HathorAssert.Assert2(exportData != null,
				"Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData",
				"C:\\ProgramData\\Jenkins\\.jenkins\\workspace\\ConfigTool-Build\\Control\\ConvertImportDataToInstSettingData_25d_Ver2.cs", 30);

			// Export specification data = internally processed class specification
			InstSettingsData instSettingsDataInner = new InstSettingsData();

			// A single validator is used for every check in the call, so its NotSupportedList is
			// read once at the end.
			ImportDataValidator importDataValidator = new ImportDataValidator();

			// Every read of exportData sits inside this try. A null exportData that gets past the
			// assert, an unreadable flag value, or an exception from a validator check all end in
			// the same catch.
			try
			{
				// The admin-enable flag comes straight from the export whatever the current
				// settings hold; for example, a current false and an export true give true.
				instSettingsDataInner.IsEnableAdminFunctionEnable = Convert.ToBoolean(exportData.IsEnableCheckAdmin);
				instSettingsDataInner.UserType = exportData.UserType;
				instSettingsDataInner.Language = exportData.Language;
				instSettingsDataInner.DateFormat = exportData.DateFormat;
				instSettingsDataInner.Brightness = exportData.Brightness;
				instSettingsDataInner.DisplayDir = exportData.DisplayDir;
				instSettingsDataInner.Password = exportData.Password;
				instSettingsDataInner.InstMode = exportData.InstMode;
				instSettingsDataInner.AutoPowerOffMin = exportData.AutoPowerOffMin;
				instSettingsDataInner.CalIntervalHour = exportData.CalIntervalHour;
				// Flags pass through Convert.ToBoolean, so a value it cannot interpret throws and
				// ends up in the catch below.
				instSettingsDataInner.IsAnualCalOn = Convert.ToBoolean(exportData.IsAnualCalOn);
				instSettingsDataInner.IsUserCalOn = Convert.ToBoolean(exportData.IsUserCalOn);
				instSettingsDataInner.IsZeroCalSkipOn = Convert.ToBoolean(exportData.IsZeroCalSkipOn);
				instSettingsDataInner.IsAutoPrint = Convert.ToBoolean(exportData.IsAutoPrint);
				instSettingsDataInner.IsBeepOn = Convert.ToBoolean(exportData.IsBeepOn);
				instSettingsDataInner.IsTargetProtectOn = Convert.ToBoolean(exportData.IsTargetProtected);

				instSettingsDataInner.MeasMode = exportData.MeasMode;
				instSettingsDataInner.Illminant1 = exportData.Illminant1;
				instSettingsDataInner.Illminant2 = exportData.Illminant2;
				instSettingsDataInner.Observer1 = exportData.Observer1;
				instSettingsDataInner.Observer2 = exportData.Observer2;
				instSettingsDataInner.ColorSpace = exportData.ColorSpace;
				// The equation is copied as it stands, with no capability check and no fallback to
				// the current value.
				instSettingsDataInner.Equation = exportData.Equation;
				// Each custom item slot is checked independently. If only CustomItem5 is rejected,
				// that slot keeps the current value and the other thirteen come from the export.
				instSettingsDataInner.CustomItem1 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem1 : instSettingsData.CustomItem1;
				instSettingsDataInner.CustomItem2 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem2 : instSettingsData.CustomItem2;
				instSettingsDataInner.CustomItem3 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem3 : instSettingsData.CustomItem3;
				instSettingsDataInner.CustomItem4 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem4 : instSettingsData.CustomItem4;
				instSettingsDataInner.CustomItem5 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem5 : instSettingsData.CustomItem5;
				instSettingsDataInner.CustomItem6 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem6 : instSettingsData.CustomItem6;
				instSettingsDataInner.CustomItem7 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem7 : instSettingsData.CustomItem7;
				instSettingsDataInner.CustomItem8 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem8 : instSettingsData.CustomItem8;
				instSettingsDataInner.CustomItem9 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem9 : instSettingsData.CustomItem9;
				instSettingsDataInner.CustomItem10 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem10 : instSettingsData.CustomItem10;
				instSettingsDataInner.CustomItem11 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem11 : instSettingsData.CustomItem11;
				instSettingsDataInner.CustomItem12 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem12 : instSettingsData.CustomItem12;
				instSettingsDataInner.CustomItem13 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem13 : instSettingsData.CustomItem13;
				instSettingsDataInner.CustomItem14 = importDataValidator.IsCapableToSetCustomItem(exportData.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? exportData.CustomItem14 : instSettingsData.CustomItem14;

				instSettingsDataInner.AutoAverageNum = exportData.AutoAverageNum;
				instSettingsDataInner.ManualAverageNum = exportData.ManualAverageNum;
				// The UV check also sees the imported SpecComp, both capability lists and
				// hasUVCCoefficient, and falls back to the current UV when it fails. SpecComp on
				// the next line is copied regardless, so the result can pair the export's SpecComp
				// with the current UV.
				instSettingsDataInner.UV = importDataValidator.IsCapableToSetUVCondition(exportData.UV, exportData.SpecComp, capabilityofFunctionList, capabilityofSettingItemList,
					hasUVCCoefficient, iDResourceConverter) ? exportData.UV : instSettingsData.UV;
				instSettingsDataInner.SpecComp = exportData.SpecComp;

				instSettingsDataInner.IsSMCMode = Convert.ToBoolean(exportData.IsSMCMode);
				instSettingsDataInner.SMCNum = exportData.SMCNum;
				instSettingsDataInner.SMCThreshold = exportData.SMCThreshold;
				instSettingsDataInner.IsManualSave = Convert.ToBoolean(exportData.IsManualSave);

				instSettingsDataInner.IsDisplayAbs = Convert.ToBoolean(exportData.IsDisplayAbs);
				instSettingsDataInner.IsDisplayAbsGraph = Convert.ToBoolean(exportData.IsDisplayAbsGraph);
				instSettingsDataInner.IsDisplayDif = Convert.ToBoolean(exportData.IsDisplayDif);
				instSettingsDataInner.IsDisplayDifGraph = Convert.ToBoolean(exportData.IsDisplayDifGraph);
				instSettingsDataInner.IsDisplayAbsDif = Convert.ToBoolean(exportData.IsDisplayAbsDif);
				instSettingsDataInner.IsDisplayCustom = Convert.ToBoolean(exportData.IsDisplayCustom);
				instSettingsDataInner.IsDisplayPassFail = Convert.ToBoolean(exportData.IsDisplayPassFail);
				instSettingsDataInner.IsDisplaySpecGraph = Convert.ToBoolean(exportData.IsDisplaySpecGraph);

				// Auto-target values are assigned only when the validator allows the function;
				// otherwise both keep the new object's defaults rather than the current settings.
				if (importDataValidator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
				{
					instSettingsDataInner.IsAutoTargetOn = Convert.ToBoolean(exportData.IsAutoTargetOn);
					instSettingsDataInner.AutoTargetThreshold = exportData.AutoTargetThreshold;
				}
				
				// The counts are checked before the tables are copied, so a check that throws
				// stops the conversion before either table is stored.
				importDataValidator.CheckGroupCount(exportData.AllGroupNameTable);
				importDataValidator.CheckSelectGroupFilterCount(exportData.SelectedGroupForFilter);

				instSettingsDataInner.AllGroupNameTable = exportData.AllGroupNameTable;
				instSettingsDataInner.TargetFilter = exportData.TargetFilter;
				instSettingsDataInner.SelectGroupFilterTable = exportData.SelectedGroupForFilter;
				// SCE and SCI tolerances are validated separately, each with its own current value
				// as fallback, so one can be imported while the other is kept.
				instSettingsDataInner.SCEDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(exportData.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
				instSettingsDataInner.SCIDefaultTorerance1 = importDataValidator.ValidateToleranceCapability(exportData.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
				instSettingsDataInner.SCEDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(exportData.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
				instSettingsDataInner.SCIDefaultTorerance2 = importDataValidator.ValidateToleranceCapability(exportData.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
				// SCI and SCE parametric coefficients and the warning level are copied with no
				// capability check.
				instSettingsDataInner.SCIParametricCMCc = exportData.SCIParametricCMCc;
				instSettingsDataInner.SCIParametricCMCl = exportData.SCIParametricCMCl;
				instSettingsDataInner.SCIParametricE94c = exportData.SCIParametricE94c;
				instSettingsDataInner.SCIParametricE94l = exportData.SCIParametricE94l;
				instSettingsDataInner.SCIParametricE94h = exportData.SCIParametricE94h;
				instSettingsDataInner.SCIParametricE00c = exportData.SCIParametricE00c;
				instSettingsDataInner.SCIParametricE00l = exportData.SCIParametricE00l;
				instSettingsDataInner.SCIParametricE00h = exportData.SCIParametricE00h;
				instSettingsDataInner.SCEParametricCMCc = exportData.SCEParametricCMCc;
				instSettingsDataInner.SCEParametricCMCl = exportData.SCEParametricCMCl;
				instSettingsDataInner.SCEParametricE94c = exportData.SCEParametricE94c;
				instSettingsDataInner.SCEParametricE94l = exportData.SCEParametricE94l;
				instSettingsDataInner.SCEParametricE94h = exportData.SCEParametricE94h;
				instSettingsDataInner.SCEParametricE00c = exportData.SCEParametricE00c;
				instSettingsDataInner.SCEParametricE00l = exportData.SCEParametricE00l;
				instSettingsDataInner.SCEParametricE00h = exportData.SCEParametricE00h;
				instSettingsDataInner.WarningLevel = exportData.WarningLevel;

				// The tolerance ID is gated by a plain Contains on the function list, not by the
				// validator; when the function is absent the field keeps its default.
				if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
				{
					instSettingsDataInner.DefaultToreranceId = exportData.DefaultToreranceId;
				}

				// Every individual admin flag, including the SpecComp and UV ones, is copied from
				// the export regardless of the enable flag or the current settings.
				instSettingsDataInner.IsCheckedAdminMeasMode = Convert.ToBoolean(exportData.IsCheckedAdminMeasMode);
				instSettingsDataInner.IsCheckedAdminSpecComp = Convert.ToBoolean(exportData.IsCheckedAdminSpecComp);
				instSettingsDataInner.IsCheckedAdminUV = Convert.ToBoolean(exportData.IsCheckedAdminUV);
				instSettingsDataInner.IsCheckedAdminAutoAveNum = Convert.ToBoolean(exportData.IsCheckedAdminAutoAveNum);
				instSettingsDataInner.IsCheckedAdminManAveNum = Convert.ToBoolean(exportData.IsCheckedAdminManAveNum);
				instSettingsDataInner.IsCheckedAdminIsManualSave = Convert.ToBoolean(exportData.IsCheckedAdminIsManualSave);
				instSettingsDataInner.IsCheckedAdminSMC = Convert.ToBoolean(exportData.IsCheckedAdminSMC);

				instSettingsDataInner.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(exportData.IsCheckedAdminObsIllmi1);
				instSettingsDataInner.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(exportData.IsCheckedAdminObsIllmi2);
				instSettingsDataInner.IsCheckedAdminColorSpace = Convert.ToBoolean(exportData.IsCheckedAdminColorSpace);
				instSettingsDataInner.IsCheckedAdminEquation = Convert.ToBoolean(exportData.IsCheckedAdminEquation);
				instSettingsDataInner.IsCheckedAdminDisplayItems = Convert.ToBoolean(exportData.IsCheckedAdminDisplayItems);
				instSettingsDataInner.IsCheckedAdminCustomItem = Convert.ToBoolean(exportData.IsCheckedAdminCustomItem);
				instSettingsDataInner.IsCheckedAdminTolerance = Convert.ToBoolean(exportData.IsCheckedAdminTolerance);
				instSettingsDataInner.IsCheckedAdminWarning = Convert.ToBoolean(exportData.IsCheckedAdminWarning);
				instSettingsDataInner.IsCheckedAdminParametric = Convert.ToBoolean(exportData.IsCheckedAdminParametric);
				instSettingsDataInner.IsCheckedAdminGroupName = Convert.ToBoolean(exportData.IsCheckedAdminGroupName);
				instSettingsDataInner.IsCheckedAdminUserCal = Convert.ToBoolean(exportData.IsCheckedAdminUserCal);
				instSettingsDataInner.IsCheckedAdminAnualCal = Convert.ToBoolean(exportData.IsCheckedAdminAnualCal);
				instSettingsDataInner.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(exportData.IsCheckedAdminAutoPowerOff);
				instSettingsDataInner.IsCheckedAdminCalInterval = Convert.ToBoolean(exportData.IsCheckedAdminCalInterval);
				instSettingsDataInner.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(exportData.IsCheckedAdminZeroCalSkip);
				instSettingsDataInner.IsCheckedAdminAutoPrint = Convert.ToBoolean(exportData.IsCheckedAdminAutoPrint);
				instSettingsDataInner.IsCheckedAdminBeep = Convert.ToBoolean(exportData.IsCheckedAdminBeep);
				instSettingsDataInner.IsCheckedAdminBrightness = Convert.ToBoolean(exportData.IsCheckedAdminBrightness);
				instSettingsDataInner.IsCheckedAdminDisplayDir = Convert.ToBoolean(exportData.IsCheckedAdminDisplayDir);
				instSettingsDataInner.IsCheckedAdminDate = Convert.ToBoolean(exportData.IsCheckedAdminDate);
				instSettingsDataInner.IsCheckedAdminDateFormat = Convert.ToBoolean(exportData.IsCheckedAdminDateFormat);
				instSettingsDataInner.IsCheckedAdminLanguage = Convert.ToBoolean(exportData.IsCheckedAdminLanguage);
				instSettingsDataInner.IsCheckedAdminUserType = Convert.ToBoolean(exportData.IsCheckedAdminUserType);
				instSettingsDataInner.IsCheckedAdminInstMode = Convert.ToBoolean(exportData.IsCheckedAdminInstMode);
				instSettingsDataInner.IsCheckedAdminTargetProtect = Convert.ToBoolean(exportData.IsCheckedAdminTargetProtect);
				instSettingsDataInner.IsCheckedAdminTargetFilter = Convert.ToBoolean(exportData.IsCheckedAdminTargetFilter);
				instSettingsDataInner.IsCheckedAdminAutoTarget = Convert.ToBoolean(exportData.IsCheckedAdminAutoTarget);
			}
			catch
			{
				// Any exception from the try is replaced by one whose message is the resource ID
				// ID_ERROR_READSETTINGFILE. The method exits by throwing, so outerNotSupportedList
				// is not assigned on this path.
				throw new Exception("ID_ERROR_READSETTINGFILE");
			}

			// This is reached only after all validator calls have run, so the out parameter
			// carries the NotSupportedList as it stands once every check is done.
			outerNotSupportedList = importDataValidator.NotSupportedList;

			// The returned object is new and separate from instSettingsData; applying it is left
			// to the caller.
			return instSettingsDataInner;
		}
	}
}
