/*
 * Talks to the sensor over a serial command channel to manage user index and user class entries,
 * user calibration coefficients, stored samples, the measurement condition and the cached device
 * status. Most methods follow the same pattern: build a command object, fill its Send_ fields, run
 * it through _serialCommandRunner.Execute, pass the ASCII response code to
 * CommandResponseValidate, then read its Recv_ fields. The firmware-versioned commands read _info,
 * so GetSensorIdentification has to fill _info before they run. StatusUpdateMain writes the shared
 * _status and reads _calibrationDateTable, so SetCalibrationDateTable must run before any status
 * refresh. Several ISensor members have no counterpart here and throw NotSupportedException.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Extension;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using MethodDecorator;
using Prism.Mvvm;
using System;
using System.Linq;
#pragma warning disable IDISP006 // Implementing Dispose missing.
#pragma warning disable IDISP004 // Don't ignore return of IDisposable.
#pragma warning disable IDISP026 // Don't dispose injected.
#pragma warning disable IDISP013 // Call SuppressFinalize.
#pragma warning disable IDISP017 // Prefer using.
#pragma warning disable IDISP001 // Dispose created.
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor
    {
        [Execute]
        public void DeleteUserIndex(int userIndexNo)
        {
            // The command layout is chosen from the firmware version in _info, so _info must
            // already be filled by GetSensorIdentification.
            UND_Command deleteUserIndexCommand = new UND_Command(_info.FirmwareVersion);
            deleteUserIndexCommand.Send_UserIndexNo.Value = userIndexNo;

            _serialCommandRunner.Execute(deleteUserIndexCommand);

            // The response code is checked only after Execute returns, so a rejected deletion
            // reaches the caller through CommandResponseValidate rather than through Execute.
            CommandResponseValidate(deleteUserIndexCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        [Execute]
        public void GetUserClass(int userIndexNo, out string userClass)
        {
            ULR_Command command = new ULR_Command(_info.FirmwareVersion);
            command.Send_UserIndexNo.Value = userIndexNo;

            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // The received class field is read as ASCII, and its trailing NUL padding is stripped.
            // A field holding "QC" plus NULs comes back as "QC".
            userClass = command.Recv_UserClass.AsString(SensorStringCharSet.ASCII).TrimEnd('\x00');
        }

        [Execute]
        public void SetUserClass(int userIndexNo, string userClass)
        {
            ULS_Command command = new ULS_Command(_info.FirmwareVersion);
            // The class text is copied into a fixed 200-byte buffer with the rest left as zeros. A
            // string longer than 200 characters makes GetBytes throw before anything is sent.
            var buf = new byte[200];
            System.Text.Encoding.ASCII.GetBytes(userClass.ToCharArray(), 0, userClass.Length, buf, 0);
            command.Send_UserIndexNo.Value = userIndexNo;
            command.Send_UserClass.Value = buf;

            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        [Execute]
        public void DeleteUserClass(int userIndexNo)
        {
            ULD_Command command = new ULD_Command(_info.FirmwareVersion);
            command.Send_UserIndexNo.Value = userIndexNo;

            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        [Execute]
        public CM5UserCalibrationData GetUserCalibrationData(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent)
        {
            UCR_Command command = new UCR_Command(_info.FirmwareVersion);
            // The enum is translated through a lookup table made for the UCR command. A mode that
            // has no entry throws KeyNotFoundException before any serial traffic.
            command.Send_MeasCondMode.Value = _measCondModeToUcrMeasCondMode[measCondMode];
            command.Send_MeasCondArea.Value = _measurementAreaToUcrMeasCondArea[measurementArea];
            command.Send_SpecularComponent.Value = _specularComponentToUcrSpecularComponent[specularComponent];


            _serialCommandRunner.Execute(command);

            CM5UserCalibrationData calData;

            // ER37 is handled before validation, so it produces an all-zero coefficient set
            // instead of an exception. Every other code still goes through CommandResponseValidate
            // below.
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER37")
            {
                // A new double array already holds zeros; the loop below sets the same value
                // again.
                var numbers = new double[39];

                foreach (var i in Enumerable.Range(0, 39))
                {
                    numbers[i] = 0;
                }

                calData = new CM5UserCalibrationData(numbers);

                return calData;
            }

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            var vals = new double[39];


            // The coefficient count is fixed at 39 here, matching the Recv_UserCalData entries
            // read one by one.
            foreach (var i in Enumerable.Range(0, 39))
            {
                vals[i] = command.Recv_UserCalData[i].Value;
            }

            calData = new CM5UserCalibrationData(vals);

            return calData;
        }

        [Execute]
        public void SetUserCalibrationData(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, CM5UserCalibrationData userCalibrationData)
        {
            UCS_Command command = new UCS_Command(_info.FirmwareVersion);
            // The UCS command uses its own lookup tables, separate from the UCR ones used when
            // reading, even for the same enum values.
            command.Send_MeasCondMode.Value = _measCondModeToUcsMeasCondMode[measCondMode];
            command.Send_MeasCondArea.Value = _measurementAreaToUcsMeasCondArea[measurementArea];
            command.Send_SpecularComponent.Value = _specularComponentToUcsSpecularComponent[specularComponent];

            // Exactly 39 coefficients are copied, so CalData must hold at least 39 entries or an
            // index exception is thrown before anything is sent.
            for (int i = 0; i < 39; i++)
            {
                command.Send_UserCalData[i].Value = userCalibrationData.CalData[i];
            }

            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }
        #region NotSupported
        /// <summary>
        /// The finder and user-illuminant members exist only to satisfy the interface and throw at
        /// once.
        /// </summary>
        public void OpenFinder()
        {
            throw new NotSupportedException();
        }

        public void CloseFinder()
        {
            throw new NotSupportedException();
        }

        public void GetFinderImage()
        {
            throw new NotSupportedException();
        }

        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData)
        {
            throw new NotSupportedException();
        }

        public SensorUserIlluminantData GetUserIlluminant()
        {
            throw new NotSupportedException();
        }
        #endregion

        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            // Unlike the user commands, this one is built without a firmware version.
            SDD_Command command = new SDD_Command();
            command.Send_SampleNo.Value = sampleNumber;

            _serialCommandRunner.Execute(command);

            // ER10 is accepted silently, so deleting an absent sample number does nothing and
            // leaves _sampleTable unchanged.
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER10")
            {
                return;
            }

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The local cache is cleared only after the sensor accepts the deletion, and only when
            // the cache exists and holds that number.
            if (_sampleTable != null && _sampleTable.ContainsKey(sampleNumber))
            {
                _sampleTable.Remove(sampleNumber);
            }
        }

        [Execute]
        public void InstrumentInitialization()
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void GetJobInfoCount(out int jobInfoCount)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void ClearJobInfo(in int jobNum)
        {
            throw new NotSupportedException();
        }

        public void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition, out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            throw new NotSupportedException();
        }

        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }

        protected static void CallDispose(Libs.Sensor.ISensor sensor, Serial serial)
        {
            // Each argument may be null. The serial port is closed before it is disposed.
            sensor?.Dispose();
            serial?.Close();
            serial?.Dispose();
        }

        protected void SetCalibrationDateTable()
        {
            // A fresh table replaces any earlier one, then gets set up from the current specular
            // component, area and user-calibration flag.
            _calibrationDateTable = new CM5CalibrationDateTable();
            _calibrationDateTable.SetConditions(MeasSpecularComponent, MeasurementArea, _status.IsUserCalibrationMode);
        }

        protected void SetMeasurementConditionMain(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverage)
        {
            var command = new CPS_Command(_info.Variation);
            // The opacity modes go to the device as reflectance, and the haze modes go as
            // transmittance. Every other mode is looked up in the CPS table, which throws for
            // modes it lacks.
            if (measCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY || measCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE)
            {
                command.Send_MeasCondMode.Value = CPS_MeasCondModeEnum.REFLECTANCE;
            }
            else if (measCondMode == CM5Const.CM5MeasCondModeEnum.HAZE || measCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                command.Send_MeasCondMode.Value = CPS_MeasCondModeEnum.TRANSMITTANCE;
            }
            else
            {
                command.Send_MeasCondMode.Value = _measCondModeToCpsMeasCondMode[measCondMode];
            }

            command.Send_MeasCondArea.Value = _measCondAreaToCpsMeasCondArea[measurementArea];
            // For SCI_SCE the stored hardware setting flips each call: SCI becomes SCE, and SCE or
            // any other value becomes SCI. Calling this twice with SCI_SCE therefore sends SCE and
            // then SCI.
            if (specularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
            {
                _specularComponentSensorSetting = (_specularComponentSensorSetting == CM5Const.CM5SpecularComponentEnum.SCI ? CM5Const.CM5SpecularComponentEnum.SCE : CM5Const.CM5SpecularComponentEnum.SCI);
                command.Send_SpecularComponent.Value = _specularComponentToCpsSpecularComponent[_specularComponentSensorSetting];
            }
            else
            {
                command.Send_SpecularComponent.Value = _specularComponentToCpsSpecularComponent[specularComponent];
            }
            command.Send_MeasCondAutoAve.Value = measCondAutoAverage;

            _serialCommandRunner.Execute(command);

            // The properties keep the requested values, SCI_SCE included, not the flipped hardware
            // setting. They are updated before validation, so on an error response they stay
            // unchanged and CommandResponseValidate raises afterwards.
            if (!command.Recv_ResponseCode.IsError)
            {
                MeasCondMode = measCondMode;
                MeasurementArea = measurementArea;
                MeasSpecularComponent = specularComponent;
                MeasCondAutoAverageTimes = measCondAutoAverage;
            }

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Status is read back from the device after the change, so _status reflects the new
            // condition. It is not reached when validation throws.
            StatusUpdate();
        }

        protected void UpdateMeasurementConditionDataProperty(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, bool isGetTransmittanceIndex)
        {
            this.MeasurementArea = measurementArea;
            this.MeasCondMode = measCondMode;
            this.MeasSpecularComponent = specularComponent;
            this.IsGetTransmittanceIndex = isGetTransmittanceIndex;
        }

        /// <summary>
        /// SDR_CM5
        /// </summary>
        internal SDR_CM5_Command ExecuteSdrCm5Command(int sampleNumber)
        {
            // The returned command still carries its Recv_ fields, so callers read the sample data
            // from it directly.
            var command = new SDR_CM5_Command();
            command.Send_SampleNo.Value = sampleNumber;
            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            return command;
        }

        /// <summary>
        /// SDR_CR5
        /// </summary>
        internal SDR_CR5_Command ExecuteSdrCr5Command(int sampleNumber)
        {
            var command = new SDR_CR5_Command();
            command.Send_SampleNo.Value = sampleNumber;
            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            return command;
        }

        internal CM5DataBuilder.MeasuredDataProperties CreateMeasuredDataProperties(SPR_Command sprCommand)
        {
            // The area and measured-type lookups throw KeyNotFoundException for codes they lack.
            // The timestamp fields are put together with a zero offset, and an impossible date
            // such as month 13 throws ArgumentOutOfRangeException.
            return new CM5DataBuilder.MeasuredDataProperties
            {
                MeasurementArea = _sprMeasCondAreaToMeasurementArea[sprCommand.Recv_MeasCondArea.Value],
                MeasurementDateTime = new DateTimeOffset(sprCommand.Recv_Year.Value, sprCommand.Recv_Month.Value, sprCommand.Recv_Day.Value, sprCommand.Recv_Hour.Value, sprCommand.Recv_Minute.Value, sprCommand.Recv_Second.Value, TimeSpan.Zero),
                MeasuredType = _sprMeasCondModeToMeasuredType[sprCommand.Recv_MeasCondMode.Value]
            };
        }

        internal void GetSensorIdentification()
        {
            var command = new IDR_Command();

            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // _info is replaced only after a valid response, and the firmware-versioned commands
            // above depend on it.
            _info = CreateSensorInfo(command);
        }

        internal void ReadColorimetricCondition()
        {
            CM5ColorimetricConditionData colorimetricCondition;
            GetColorimetricCondition(out colorimetricCondition);
            // The observer and both illuminants are mapped from device codes through lookup
            // tables; an unmapped code throws and leaves the later properties unset.
            Observer = _colorimetricObserverToObserver[(colorimetricCondition.Observer)];
            Illuminant1 = _colorimetricIlluminantToIlluminant[colorimetricCondition.Illuminant1];
            Illuminant2 = _colorimetricIlluminantToIlluminant[colorimetricCondition.Illuminant2];
        }

        internal void GetInvertCalibrationStatus()
        {
            // The condition is resent only in SCI_SCE mode when measurement is possible. The
            // resend flips the stored SCI or SCE hardware setting and refreshes status.
            if (MeasSpecularComponent != CM5Const.CM5SpecularComponentEnum.SCI_SCE ||
                _status.CalibrationStatus != Libs.Sensor.SensorCalibrationStatus.MeasurementPossible)
            {
                return;
            }

            SetMeasurementConditionMain(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimes);
        }

        protected void StatusUpdate()
        {
            StatusUpdateMain();
        }

        protected void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            var command = new CIR_Command();
            // The ID is read for the built-in white plate, and the result is stored both in the
            // field and in _status.
            command.Send_WhiteCalType.Value = CIR_WhiteCalTypeEnum.BUILT_IN_WHITECAL_PLATE;
            _serialCommandRunner.Execute(command);

            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            _whiteCalibrationPlateId = new WhiteCalibrationPlateId(command.Recv_WhiteCalId.AsString(SensorStringCharSet.ASCII), Libs.Sensor.Constants.WhiteCalibrationStandard.Slave);
            _status.WhiteCalibrationPlateID = _whiteCalibrationPlateId;
        }

        private void StatusUpdateMain()
        {
            var statusRequestCommand = new STR_Command();
            _serialCommandRunner.Execute(statusRequestCommand);

            CommandResponseValidate(statusRequestCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // POSSIBLE sets EmitLightStatus to true, and every other value sets it to false.
            if (statusRequestCommand.Recv_LuminanceExistence.Value == STR_LuminanceExistenceEnum.POSSIBLE)
            {
                _status.EmitLightStatus = true;
            }
            else
            {
                _status.EmitLightStatus = false;
            }

            // Calibration status must be settled first, because CanMeasure below depends on it.
            CalibrationStatusUpdate(statusRequestCommand.Recv_WhiteCalibrationStatus.Value);

            // CanMeasure is true only when calibration allows measurement and light emission is
            // possible. Either condition failing makes it false.
            if (_status.CalibrationStatus == Libs.Sensor.SensorCalibrationStatus.MeasurementPossible && _status.EmitLightStatus)
            {
                _status.CanMeasure = true;
            }
            else
            {
                _status.CanMeasure = false;
            }

            // The data count is refreshed as the last step of every status update.
            this.GetDataCount();
        }

        private void CalibrationStatusUpdate(STR_WhiteCalibrationStatusEnum whiteCalibrationExistance)
        {
            // The last dark, white and user calibration dates are copied from
            // _calibrationDateTable on every call, so that table must already exist.
            _status.LastDarkCalibration = _calibrationDateTable.GetLastDarkCalibrationDate();
            _status.LastWhiteCalibration = _calibrationDateTable.GetLastWhiteCalibrationDate();
            _status.LastUserCalibration = _calibrationDateTable.GetLastUserCalibrationDate();

            switch (whiteCalibrationExistance)
            {
                case STR_WhiteCalibrationStatusEnum.DARKCAL_INVALID_WHITECAL_INVALID_USERCAL_INVALID:
                    _status.CalibrationStatus = Libs.Sensor.SensorCalibrationStatus.WhiteCalibrationRequired;
                    break;
                case STR_WhiteCalibrationStatusEnum.DARKCAL_VALID_WHITECAL_INVALID_USERCAL_INVALID:
                    _status.CalibrationStatus = Libs.Sensor.SensorCalibrationStatus.DarkCalibrationSucceeded;
                    break;
                case STR_WhiteCalibrationStatusEnum.MEASUREMENT_POSSIBLE:
                    _status.CalibrationStatus = Libs.Sensor.SensorCalibrationStatus.MeasurementPossible;
                    break;
                // Any other reported value leaves CalibrationStatus at its previous value rather
                // than resetting it.
                default:
                    break;
            }
        }
    }
}
#pragma warning restore IDISP026 // Don't dispose injected.
#pragma warning restore IDISP013 // Call SuppressFinalize.
#pragma warning restore IDISP017 // Prefer using.
#pragma warning restore IDISP001 // Dispose created.
#pragma warning restore IDISP004 // Don't ignore return of IDisposable.
#pragma warning restore IDISP006 // Implementing Dispose missing.
