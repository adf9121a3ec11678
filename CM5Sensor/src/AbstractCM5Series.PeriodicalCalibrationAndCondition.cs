/*
 * Drives one sensor setting or query per public method over a serial link, all through the shared
 * _serialCommandRunner. Each method builds a fresh command object and fills its Send_ fields by
 * translating the caller's CM5Const enum through a lookup table. It then executes the command and
 * passes the received response code to CommandResponseValidate, and only after that translates the
 * Recv_ fields back through another table. A few methods also write shared instance state:
 * _status.NextAnnualCalibrationDate, _isActiveAnnualCalibrationInvoke, the measurement-condition
 * properties and _specularComponentSensorSetting. The wavelength data target display pair reads
 * _info.FirmwareVersion and the measurement-condition read uses _info.Variation, so _info must be
 * filled before those calls.
 */
using System;
using Prism.Mvvm;
using MethodDecorator.Fody.Interfaces;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Infrastructure;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CM5Seriesの抽象クラス.
    /// </summary>
    public abstract partial class AbstractCM5Series : BindableBase, ISensor
    {
        #region Function functions
        /// <summary>
        /// Set Wizard display
        /// </summary>
        /// <param name="onOffAttribute">ON/OFF attribute</param>
        [Execute]
        public void SetWizardDisplay(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            WZS_Command wzsCommand = new WZS_Command();
            // The caller's enum is mapped to the command's own value through a table lookup, and
            // this happens before Execute, so any failure in the translation occurs before
            // anything reaches the sensor.
            wzsCommand.Send_OnOffAttribute.Value = _onOffAttibuteToWzsOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(wzsCommand);
            // Every method here follows this execute-then-validate order, so no received value is
            // interpreted before its response code has gone through CommandResponseValidate.
            CommandResponseValidate(wzsCommand.Recv_ResponseCode.AsString());
        }
        /// <summary>
        /// Get Serial printer baudrate setting
        /// </summary>
        /// <returns>Baudrate</returns>
        [Execute]
        public CM5Const.CM5BaudrateEnum GetSerialPrinterBaudrate()
        {
            SBR_Command sbrCommand = new SBR_Command();
            _serialCommandRunner.Execute(sbrCommand);
            CommandResponseValidate(sbrCommand.Recv_ResponseCode.AsString());
            // The received baud rate code is translated back through _sbrBaudrateToBaudrate, which
            // is a different table from _baudrateToSbsBaudrate in SetSerialPrinterBaudrate, so a
            // baud rate added to one direction needs an entry in the other as well.
            return _sbrBaudrateToBaudrate[sbrCommand.Recv_Baudrate.Value];;
        }
        /// <summary>
        /// Set Serial printer baudrate setting
        /// </summary>
        /// <param name="baudrate">Baudrate</param>
        [Execute]
        public void SetSerialPrinterBaudrate(CM5Const.CM5BaudrateEnum baudrate)
        {
            SBS_Command sbsCommand = new SBS_Command();
            sbsCommand.Send_Baudrate.Value = _baudrateToSbsBaudrate[baudrate];
            _serialCommandRunner.Execute(sbsCommand);
            CommandResponseValidate(sbsCommand.Recv_ResponseCode.AsString());
        }
        /// <summary>
        /// Confirm the date of the next period calibration
        /// </summary>
        [Execute]
        public void ReadPeriodicalCalibrationDate()
        {
            PDR_Command pdrCommand = new PDR_Command();
            _serialCommandRunner.Execute(pdrCommand);
            CommandResponseValidate(pdrCommand.Recv_ResponseCode.AsString());
            // The three received parts are combined into a DateTime. Its constructor throws
            // ArgumentOutOfRangeException if they do not form a valid calendar date, for example
            // month 13 or day 0, and in that case _status is left unchanged.
            DateTime dt = new DateTime(pdrCommand.Recv_PeriodicCalibrationYear.Value,
                                       pdrCommand.Recv_PeriodicCalibrationMonth.Value,
                                       pdrCommand.Recv_PeriodicCalibrationDay.Value);
            // The stored value has a time of midnight, since only year, month and day are
            // supplied.
            _status.NextAnnualCalibrationDate = dt;
        }
        /// <summary>
        /// Check whetherperiodic calibration is enabled
        /// </summary>
        [Execute]
        public void ReadPeriodicalCalibrationInfomation()
        {
            PAR_Command parCommand = new PAR_Command();
            _serialCommandRunner.Execute(parCommand);
            CommandResponseValidate(parCommand.Recv_ResponseCode.AsString());
            // The cached flag is replaced by the sensor's own answer, so it reflects the device
            // even if an earlier SetPeriodicalCalibrationInfomation stored a different value.
            _isActiveAnnualCalibrationInvoke =
                _parOnOffAttributeToOnOffAttribute[parCommand.Recv_OnOffAttribute.Value];
        }
        /// <summary>
        /// Set whether periodic calibration is enabled
        /// </summary>
        /// <param name="onOffAttribute">ON / OFF attribute</param>
        [Execute]
        public void SetPeriodicalCalibrationInfomation(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            PAS_Command pasCommand = new PAS_Command();
            pasCommand.Send_OnOffAttribute.Value = _onOffAttributeToPasOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(pasCommand);
            CommandResponseValidate(pasCommand.Recv_ResponseCode.AsString());
            // The cache is written only after validation and takes the caller's argument rather
            // than a value read back from the sensor; ReadPeriodicalCalibrationInfomation later
            // replaces it with what the device reports.
            _isActiveAnnualCalibrationInvoke = onOffAttribute;
        }
        /// <summary>
        /// Acquisition of next calibration date
        /// </summary>
        /// <param name="periodicCalibrationYear"></param>
        /// <param name="periodicCalibrationMonth"></param>
        /// <param name="periodicCalibrationDay"></param>
        [Execute]
        public void GetPeriodicalCalibrationDate(
            out int periodicCalibrationYear,
            out int periodicCalibrationMonth,
            out int periodicCalibrationDay)
        {
            // Sends the same request as ReadPeriodicalCalibrationDate but hands the raw year,
            // month and day to the caller without building a DateTime, so no calendar check
            // happens and _status is not touched.
            PDR_Command pdrCommand = new PDR_Command();
            _serialCommandRunner.Execute(pdrCommand);
            CommandResponseValidate(pdrCommand.Recv_ResponseCode.AsString());
            periodicCalibrationYear = pdrCommand.Recv_PeriodicCalibrationYear.Value;
            periodicCalibrationMonth = pdrCommand.Recv_PeriodicCalibrationMonth.Value;
            periodicCalibrationDay = pdrCommand.Recv_PeriodicCalibrationDay.Value;
        }
        /// <summary>
        /// Get each status information
        /// </summary>
        [Execute]
        public void GetStatusInfo()
        {
            STR_Command strCommand = new STR_Command();
            _serialCommandRunner.Execute(strCommand);
            CommandResponseValidate(strCommand.Recv_ResponseCode.AsString());
        }

        /// <summary>
        /// Get spectral characteristics wavelength setting
        /// </summary>
        /// <param name="wavelength1">Spectral Characteristics 1</param>
        /// <param name="wavelength2">Spectral Characteristics 2</param>
        /// <param name="wavelength3">Spectral Characteristics 3</param>
        [Execute]
        public void GetWavelengthSpectralGraph(
            out CM5Const.CM5WavelengthEnum wavelength1,
            out CM5Const.CM5WavelengthEnum wavelength2,
            out CM5Const.CM5WavelengthEnum wavelength3)
        {
            WAR_Command warCommand = new WAR_Command();
            _serialCommandRunner.Execute(warCommand);
            CommandResponseValidate(warCommand.Recv_ResponseCode.AsString());
            // Each of the three received wavelengths goes through the same table independently, so
            // equal values in different slots are passed through as they are.
            wavelength1 = _warWavelengthWavelengthTo[warCommand.Recv_Wavelength1.Value];
            wavelength2 = _warWavelengthWavelengthTo[warCommand.Recv_Wavelength2.Value];
            wavelength3 = _warWavelengthWavelengthTo[warCommand.Recv_Wavelength3.Value];
        }

        /// <summary>
        /// Set spectral characteristics wavelength
        /// </summary>
        /// <param name="wavelength1">Spectral Characteristics 1</param>
        /// <param name="wavelength2">Spectral Characteristics 2</param>
        /// <param name="wavelength3">Spectral Characteristics 3</param>
        [Execute]
        public void SetWavelengthSpectralGraph(
            CM5Const.CM5WavelengthEnum wavelength1,
            CM5Const.CM5WavelengthEnum wavelength2,
            CM5Const.CM5WavelengthEnum wavelength3)
        {
            WAS_Command wasCommand = new WAS_Command();
            // All three Send_ fields are filled before Execute, so the three wavelengths go out in
            // a single command and exchange.
            wasCommand.Send_Wavelength1.Value = _wavelengthToWasWavelength[wavelength1];
            wasCommand.Send_Wavelength2.Value = _wavelengthToWasWavelength[wavelength2];
            wasCommand.Send_Wavelength3.Value = _wavelengthToWasWavelength[wavelength3];
            _serialCommandRunner.Execute(wasCommand);
            CommandResponseValidate(wasCommand.Recv_ResponseCode.AsString());
        }
        
        /// <summary>
        /// Wavelength data display setting
        /// </summary>
        /// <returns>data display</returns>
        [Execute]
        public CM5Const.CM5DataAttrEnum GetSpectralWavelengthDataDisplay()
        {
            WDR_Command wdrCommand = new WDR_Command();
            _serialCommandRunner.Execute(wdrCommand);
            CommandResponseValidate(wdrCommand.Recv_ResponseCode.AsString());
            return _wdrDataAttrToDataAttr[wdrCommand.Recv_DataAttr.Value];
        }
        /// <summary>
        /// Wavelength data display setting (Firmware before CM5 V1.10)
        /// </summary>
        /// <returns>Data display</returns>
        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetSpectralWavelengthDataDisplayBeforeV1_10()
        {
            // Older firmware uses its own command class, whose data attribute maps to an ON/OFF
            // value instead of CM5DataAttrEnum. This method does not check the firmware version
            // itself, so the caller must pick the matching variant.
            WDR_Command_BeforeV1_10 wdrCommand = new WDR_Command_BeforeV1_10();
            _serialCommandRunner.Execute(wdrCommand);
            CommandResponseValidate(wdrCommand.Recv_ResponseCode.AsString());
            return _wdrSpectralToOnOffAttribute[wdrCommand.Recv_DataAttr.Value];
        }
        /// <summary>
        /// Wavelength data display setting
        /// </summary>
        /// <param name="dataAttr">Data display</param>
        [Execute]
        public void SetSpectralWavelengthDataDisplay(CM5Const.CM5DataAttrEnum dataAttr)
        {
            WDS_Command wdsCommand = new WDS_Command();
            wdsCommand.Send_DataAttr.Value = _dataAttrToWdsDataAttr[dataAttr];
            _serialCommandRunner.Execute(wdsCommand);
            CommandResponseValidate(wdsCommand.Recv_ResponseCode.AsString());
        }
        /// <summary>
        /// Wavelength data display setting (Firmware before CM5 V1.10)
        /// </summary>
        /// <param name="onOffAttribute">Data display</param>
        [Execute]
        public void SetSpectralWavelengthDataDisplayBeforeV1_10(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            WDS_Command_BeforeV1_10 wdsCommand = new WDS_Command_BeforeV1_10();
            // Uses _onOffAttributeToWdsSpectral, the table for the older command's ON/OFF
            // encoding, not the CM5DataAttrEnum table of SetSpectralWavelengthDataDisplay.
            wdsCommand.Send_DataAttr.Value = _onOffAttributeToWdsSpectral[onOffAttribute];
            _serialCommandRunner.Execute(wdsCommand);
            CommandResponseValidate(wdsCommand.Recv_ResponseCode.AsString());
        }
        /// <summary>
        /// Wavelength data target display setting
        /// </summary>
        /// <returns>Wavelength data target display</returns>
        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetSpectralWavelengthDataTargetDisplay()
        {
            // The firmware check comes first, so on older firmware CommandInvalidSensorException
            // is raised without any serial exchange taking place.
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(_info.FirmwareVersion))
            {
                throw new CommandInvalidSensorException("Firmware version " + _info.FirmwareVersion.DispString + " in unusable.");
            }
            WTR_Command wtrCommand = new WTR_Command();
            _serialCommandRunner.Execute(wtrCommand);
            CommandResponseValidate(wtrCommand.Recv_ResponseCode.AsString());
            return _wtrOnOffAttributeToOnOffAttribute[wtrCommand.Recv_OnOffAttribute.Value];
        }
        /// <summary>
        /// Wavelength data target display setting
        /// </summary>
        /// <param name="onOffAttribute">Wavelength data target display</param>
        [Execute]
        public void SetSpectralWavelengthDataTargetDisplay(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            // Same guard as the getter: on older firmware the exception is raised before the
            // ON/OFF value is translated or anything is sent.
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(_info.FirmwareVersion))
            {
                throw new CommandInvalidSensorException("Firmware version " + _info.FirmwareVersion.DispString + " in unusable.");
            }
            WTS_Command wtsCommand = new WTS_Command();
            wtsCommand.Send_OnOffAttribute.Value = _onOffAttributeToWtsOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(wtsCommand);
            CommandResponseValidate(wtsCommand.Recv_ResponseCode.AsString());
        }
        /// <summary>
        /// Check whether to execute zero setting
        /// </summary>
        public bool IsSkipZeroCalibration()
        {
            // Reads the Status property without sending a command. It returns true only while the
            // calibration status is White_Calibration_Before or All_Calibration_Before, and false
            // for any other status. Like the two methods after it, it has no [Execute] attribute,
            // so no MethodDecorator.Fody entry, exit or exception hooks are woven around it.
            return Status.CalibrationStatus == SensorCalibrationStatus.White_Calibration_Before
                   || Status.CalibrationStatus == SensorCalibrationStatus.All_Calibration_Before;
        }
        /// <summary>
        /// Read measurement condition from sensor
        /// </summary>
        public void ReadMeasurementConditionFromSensor()
        {
            // The command is built with _info.Variation, so the device variation must be known
            // before this method runs.
            CPR_Command cprCommand = new CPR_Command(_info.Variation);
            _serialCommandRunner.Execute(cprCommand);
            CommandResponseValidate(cprCommand.Recv_ResponseCode.AsString());
            // The sensor's mode is held in a local and compared with the current MeasCondMode
            // before anything is overwritten.
            CM5Const.CM5MeasCondModeEnum measCondMode = _cprMeasCondModeToMeasCondMode[cprCommand.Recv_MeasCondMode.Value];
            if (MeasCondMode != measCondMode)
            {
                // Four pairs keep the current mode even though the sensor reports another: HAZE or
                // HAZE_LIQUID when the sensor says TRANSMITTANCE, and OPACITY or OPACITY_PLATE
                // when it says REFLECTANCE. For example, a current HAZE with a reported
                // TRANSMITTANCE stays HAZE, while a current HAZE with a reported REFLECTANCE
                // becomes REFLECTANCE.
                if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE && measCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE)
                {
                    MeasCondMode = CM5Const.CM5MeasCondModeEnum.HAZE;
                }
                else if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID && measCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE)
                {
                    MeasCondMode = CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID;
                }
                else if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY && measCondMode == CM5Const.CM5MeasCondModeEnum.REFLECTANCE)
                {
                    MeasCondMode = CM5Const.CM5MeasCondModeEnum.OPACITY;
                }
                else if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE && measCondMode == CM5Const.CM5MeasCondModeEnum.REFLECTANCE)
                {
                    MeasCondMode = CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE;
                }
                else
                {
                    // Any other mismatch takes the sensor's mode.
                    MeasCondMode = measCondMode;
                }
            }
            else
            {
                MeasCondMode = measCondMode;
            }
            // Area and auto-average count are taken from the sensor unconditionally, unlike the
            // mode above. The average count is copied as received, without a lookup table.
            MeasurementArea = _cprMeasCondAreaToMeasCondArea[cprCommand.Recv_MeasCondArea.Value];
            MeasCondAutoAverageTimes = cprCommand.Recv_MeasCondAutoAve.Value;
            // The sensor's specular-component setting is always recorded here, separately from
            // MeasSpecularComponent.
            _specularComponentSensorSetting = _cprSpecularComponentToSpecularComponent[cprCommand.Recv_SpecularComponent.Value];
            // A SCI_SCE choice in MeasSpecularComponent is not replaced by the sensor's value. For
            // example, with SCI_SCE selected and the sensor reporting another setting,
            // MeasSpecularComponent stays SCI_SCE and only _specularComponentSensorSetting
            // changes.
            if (MeasSpecularComponent != CM5Const.CM5SpecularComponentEnum.SCI_SCE)
            {
                MeasSpecularComponent = _specularComponentSensorSetting;
            }
        }
        /// <summary>
        /// Set measurement condition
        /// </summary>
        /// <param name="measCondMode">Measurement item</param>
        /// <param name="measurementArea">Measurement area</param>
        /// <param name="specularComponent">Spectral reflection</param>
        /// <param name="measCondAutoAverage">AutoAverage Times</param>
        public void SetMeasurementCondition(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverage)
        {
            // Passes all four arguments straight to SetMeasurementConditionMain and adds no checks
            // of its own. As with the two methods above, there is no [Execute] decorator here.
            SetMeasurementConditionMain(measCondMode, measurementArea, specularComponent, measCondAutoAverage);
        }
        #endregion
    }
}
