using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Sensor.Exceptions;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
	/// <summary>
	/// Error code that CM5 sensor returns.
	/// </summary>
	public class CM5ErrorCode
	{
		/// <summary>
		/// error code table.
		/// </summary>
		public static readonly Dictionary<string, HathorSensorException> ErrorCodeTable = new Dictionary<string, HathorSensorException>()
		{
			{"ER00", new CommandInvalidSensorException("[ER00]Command invalid.", "IDS_LIBS_SENSOR_COMMAND_INVALID_SENSOR_EXCEPTION", "ER00")},
			{"ER02", new BatteryVolLowSensorException("[ER02]Battery voltage is low.", "IDS_LIBS_SENSOR_BATTERY_VOL_LOW_SENSOR_EXCEPTION", "ER02")},
			{"ER03", new InvalidParameterSensorException("[ER03]Parameter input value is invalid.", "IDS_LIBS_SENSOR_INVALID_PARAMETER_SENSOR_EXCEPTION", "ER03")},
			{"ER05", new XeLampFlashMissSensorException("[ER05]Flashing mistake of the Xe lamp.", "IDS_LIBS_SENSOR_XE_LAMP_FLASH_MISS_SENSOR_EXCEPTION", "ER05")},
			{"ER07", new DarkCalibrationUnexecutedSensorException("[ER07]Zero-cal & white-cal are not performed.", "IDS_LIBS_SENSOR_DARK_CALIBRATION_UNEXECUTED_SENSOR_EXCEPTION", "ER07")},
			{"ER08", new CommunicationSensorException("[ER08]Communication error.", "IDS_LIBS_SENSOR_COMMUNICATION_SENSOR_EXCEPTION", "ER08")},
			{"ER101", new NoUserCalibrationDataSensorException("[ER101]No user calibration data.", "IDS_LIBS_SENSOR_NO_DATA_SENSOR_EXCEPTION", "ER10")},
			{"ER10", new NoDataSensorException("[ER10]No measurement data.", "IDS_LIBS_SENSOR_NO_DATA_SENSOR_EXCEPTION", "ER10")},
			{"ER111", new DarkCalibrationIncorrectProcedureSensorException("[ER111]Perform dark calibration by incorrect procedure.", "IDS_LIBS_SENSOR_CALIBRATION_INCORRECT_PROCEDURE_SENSOR_EXCEPTION", "ER11")},
			{"ER112", new WhiteCalibrationIncorrectProcedureSensorException("[ER112]Perform white calibration by incorrect procedure.", "IDS_LIBS_SENSOR_CALIBRATION_INCORRECT_PROCEDURE_SENSOR_EXCEPTION", "ER11")},
			{"ER113", new UserCalibrationIncorrectProcedureSensorException("[ER113]Perform user calibration by incorrect procedure.", "IDS_LIBS_SENSOR_CALIBRATION_INCORRECT_PROCEDURE_SENSOR_EXCEPTION", "ER11")},
			{"ER13", new ADConvertSensorException("[ER13]AD conversion error.", "IDS_LIBS_SENSOR_AD_CONVERT_SENSOR_EXCEPTION", "ER13")},
			{"ER17", new ClockAbnormalSensorException("[ER17]Clock is abnormal.", "IDS_LIBS_SENSOR_CLOCK_ABNORMAL_SENSOR_EXCEPTION", "ER17")},
			{"ER20", new WriteDataSensorException("[ER20]Failed to write data.", "IDS_LIBS_SENSOR_WRITE_DATA_SENSOR_EXCEPTION", "ER20")},
			{"ER24", new WhiteCalibrationUnexecutedSensorException("[ER24]White-cal is not performed.", "IDS_LIBS_SENSOR_WHITE_CALIBRATION_UNEXECUTED_SENSOR_EXCEPTION", "ER24")},
			{"ER25", new LensPositionSettingSensorException("[ER25]Lens position setting is incorrect.", "IDS_LIBS_SENSOR_LENS_POSITION_SETTING_SENSOR_EXCEPTION", "ER25")},
			{"ER27", new ChargingCircuitSensorException("[ER27]Charging circuit is not working properly.", "IDS_LIBS_SENSOR_CHARGING_CIRCUIT_SENSOR_EXCEPTION", "ER27")},
			{"ER28", new PreparingMeasurementSensorException("[ER28]Next measurement preparation is not completed.", "IDS_LIBS_SENSOR_PREPARING_MEASUREMENT_SENSOR_EXCEPTION", "ER28")},
			{"ER32", new UserClassFormatSensorException("[ER32]User-Index-Class format error.", "IDS_LIBS_SENSOR_USER_CLASS_FORMAT_ERROR_SENSOR_EXCEPTION", "ER32")},
			{"ER33", new UserIndexNotRegisteredSensorException("[ER33]User-Index is not registered.", "IDS_LIBS_SENSOR_USER_INDEX_NOTREGISTERED_SENSOR_EXCEPTION", "ER33")},
			{"ER34", new UserIndexNotRegisteredSensorException("[ER34]User-Index is not registered.", "IDS_LIBS_SENSOR_USER_CLASS_NOTREGISTERED_SENSOR_EXCEPTION", "ER34")},
			{"ER35", new MeasuringSensorException("[ER35]Measurement in progress.", "IDS_LIBS_SENSOR_MEASURING_SENSOR_EXCEPTION", "ER35")},
			{"ER36", new UserCalibrationUnexecutedSensorException("[ER36]User-cal is not performed.", "IDS_LIBS_SENSOR_USER_CALIBRATION_UNEXECUTED_SENSOR_EXCEPTION", "ER36")},
			{"ER37", new NoUserCalibrationDataSensorException("[ER37]No user calibration data.", "IDS_LIBS_SENSOR_NO_DATA_SENSOR_EXCEPTION", "ER37")},
			{"ER69", new DataProtectedSensorException("[ER69]Specified data is protected.", "IDS_LIBS_SENSOR_DATA_PROTECTED_SENSOR_EXCEPTION", "ER69")}
		};
	}
}
