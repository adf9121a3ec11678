/*
 * Runs measurement, calibration, remote-trigger polling and stored-target reading for the sensor
 * over the serial command runner, turning device replies into warnings, exceptions and data
 * objects. Every command is sent through `_serialCommandRunner` and its response code is passed to
 * `CommandResponseValidate`, which first applies any warning action for that code and then throws
 * the exception that `_errorCodeTable` holds for it. Several methods write to the shared `_status`
 * and `_warnings` objects, so later status reads see the results of calibrations and response
 * codes. A measurement is a fixed sequence: start, poll until the device is free, then read. When
 * both specular components are requested, the remote path takes a second reading after the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static DradeVio.Hathor.Sensors.CM5Sensor.CM5.CM5Const;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.Extension;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using Prism.Mvvm;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
    {
        #region Private Methods

        /// <summary>
        /// Polls the status command back to back, with no delay, until a non-error response
        /// arrives. Codes that map to `MeasuringSensorException` are retried without validation.
        /// Any other code is validated, so a code listed in `_errorCodeTable` ends the wait by
        /// throwing.
        /// </summary>
        private void WaitUntilCommandAvailable()
        {
            ResponseCommandParameter responseCode = null;

            do
            {
                STR_Command sEn = new STR_Command();
                _serialCommandRunner.Execute(sEn);
                responseCode = sEn.Recv_ResponseCode;

                var responseCodeString = responseCode.AsString();
                if (!IsMeasuring(responseCodeString))
                {
                    CommandResponseValidate(responseCodeString);
                }
            }
            while (responseCode.IsError);
        }

        /// <summary>
        /// Matches the exact exception type, so a subclass of `MeasuringSensorException` in the
        /// table does not count as measuring.
        /// </summary>
        private bool IsMeasuring(string responseCode)
        {
            HathorSensorException exception;
            return _errorCodeTable.TryGetValue(responseCode, out exception) && exception.GetType() == typeof(MeasuringSensorException);
        }

        /// <summary>
        /// Sends the measure command, waits until the device stops reporting that it is busy, then
        /// reads the result with the reader command for the model. The returned pair couples that
        /// reader with the specular setting current at read time.
        /// </summary>
        private Tuple<ISerialCommand, CM5SpecularComponentEnum> ExecuteMeasure()
        {
            ISerialCommand readerCommand;
            MES_1_Command measureCommand = new MES_1_Command();
            _serialCommandRunner.Execute(measureCommand);
            CommandResponseValidate(measureCommand.Recv_ResponseCode.AsString());
            WaitUntilCommandAvailable();
            readerCommand = CreateMdrCommand();
            _serialCommandRunner.Execute(readerCommand);
            // The reader is expected to be either the CM5 or the CR5 variant, and both expose
            // `Recv_ResponseCode` on their own types. Any other type would make the cast fail.
            CommandResponseValidate(readerCommand is MDR_CM5_Command ? ((MDR_CM5_Command)readerCommand).Recv_ResponseCode.AsString() : ((MDR_CR5_Command)readerCommand).Recv_ResponseCode.AsString());
            return new Tuple<ISerialCommand, CM5SpecularComponentEnum>(readerCommand, _specularComponentSensorSetting);
        }

        /// <summary>
        /// Returns true only in SCI_SCE mode, after the current mode, area, component and averaging
        /// settings are sent again. A true result tells `GetRemoteMeasuredData` to take a second
        /// reading. In any other mode nothing is sent.
        /// </summary>
        private bool InvertSpeclarComponent()
        {
            if (MeasSpecularComponent == CM5SpecularComponentEnum.SCI_SCE)
            {
                SetMeasurementConditionMain(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimes);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reuses one status command for up to `EMISSION_AVAILABILITY_TIMES` polls and returns true
        /// on the first POSSIBLE luminance reply. The 200 ms sleep also follows the last failed
        /// poll, so a false result costs about that count times 200 ms plus command time. A
        /// validated error code throws during polling.
        /// </summary>
        private bool IsPossibleToEmission()
        {
            STR_Command sen = new STR_Command();
            for (int count = 0; count < EMISSION_AVAILABILITY_TIMES; count++)
            {
                _serialCommandRunner.Execute(sen);
                CommandResponseValidate(sen.Recv_ResponseCode.AsString());
                if (sen.Recv_LuminanceExistence.Value == STR_LuminanceExistenceEnum.POSSIBLE)
                {
                    return true;
                }

                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>
        /// The lamp is checked before the zero calibration and again after it. A failed emission
        /// check throws before the calibration's own response code is examined.
        /// </summary>
        private void ExecuteDarkCalibration()
        {
            if (!IsPossibleToEmission())
            {
                throw new PreparingMeasurementSensorException("Xenon lamp emit light can not.");
            }

            ZRC_Command zrCommand = new ZRC_Command();
            // Calibration uses the longer `CALIBRATION_RECEIVE_TIMEOUT_MSEC` receive timeout
            // instead of the runner default.
            _serialCommandRunner.Execute(zrCommand, CALIBRATION_RECEIVE_TIMEOUT_MSEC);
            if (!zrCommand.Recv_ResponseCode.IsError)
            {
                // Only a successful calibration updates the timestamp in `_status` and in the
                // persisted calibration date table.
                _status.LastDarkCalibration = DateTime.Now;
                _calibrationDateTable.UpdateDarkCalibrationDate(_status.LastDarkCalibration);

                // A warning already in the Occured state stays there. An Occuring warning is
                // cleared to NotOccured by a successful calibration.
                if (_warnings.LampPowerForColorIsLow != SensorWarning.Occured)
                {
                    _warnings.LampPowerForColorIsLow = SensorWarning.NotOccured;
                }
            }

            if (!IsPossibleToEmission())
            {
                throw new PreparingMeasurementSensorException("Xenon lamp emit light can not.");
            }

            // Status is refreshed before validation, so `_status` is current even when the line
            // below throws.
            StatusUpdate();
            // ER11 is replaced by ER111 so that `_errorCodeTable` can give a dark-calibration
            // failure its own exception, separate from the white-calibration mapping to ER112.
            CommandResponseValidate(zrCommand.Recv_ResponseCode.AsString() == "ER11" ? "ER111" : zrCommand.Recv_ResponseCode.AsString());
        }

        /// <summary>
        /// Follows the same order as the dark calibration: emission check, calibrate, record
        /// success, check emission again, refresh status, then validate.
        /// </summary>
        private void ExecuteWhiteCalibration()
        {
            if (!IsPossibleToEmission())
            {
                throw new PreparingMeasurementSensorException("Xenon lamp emit light can not.");
            }

            CAL_Command calCommand = new CAL_Command();
            _serialCommandRunner.Execute(calCommand, CALIBRATION_RECEIVE_TIMEOUT_MSEC);
            if (!calCommand.Recv_ResponseCode.IsError)
            {
                _status.LastWhiteCalibration = DateTime.Now;
                _calibrationDateTable.UpdateWhiteCalibrationDate(_status.LastWhiteCalibration);

                if (_warnings.LampPowerForColorIsLow != SensorWarning.Occured)
                {
                    _warnings.LampPowerForColorIsLow = SensorWarning.NotOccured;
                }
            }

            if (!IsPossibleToEmission())
            {
                throw new PreparingMeasurementSensorException("Xenon lamp emit light can not.");
            }

            StatusUpdate();
            // ER11 from this command is validated as ER112, which keeps white-calibration failures
            // apart from the ER111 used for dark calibration.
            CommandResponseValidate(calCommand.Recv_ResponseCode.AsString() == "ER11" ? "ER112" : calCommand.Recv_ResponseCode.AsString());
        }

        private void ExecuteSWS(SWS_RemoteStatusEnum status)
        {
            SWS_Command sws = new SWS_Command();
            sws.Send_RemoteStatus.Value = status;
            _serialCommandRunner.Execute(sws);
            CommandResponseValidate(sws.Recv_ResponseCode.AsString());
        }

        /// <summary>
        /// Background loop that polls every 200 ms for device-triggered measurements and passes
        /// each result to `_onRemoteMeasured`. Cancelling the token ends the loop quietly, because
        /// the cancellation raised by `Task.Delay` is caught as `OperationCanceledException`. A
        /// `HathorRuntimeException` is reported once through `_onRemoteMeasuredError` and also ends
        /// the loop.
        /// </summary>
        private async void RemoteMeasureTask(CancellationToken remoteToken)
        {
            while (true)
            {
                try
                {
                    remoteToken.ThrowIfCancellationRequested();

                    await Task.Delay(200, remoteToken);
                }
                catch (OperationCanceledException)
                {
                    break;
                }

                try
                {
                    // Skips polling while an application command is running in the trigger
                    // measurement process. The `continue` still passes through the delay, so the
                    // 200 ms pacing holds.
                    if (UnderAppCommandInTriggerMeasurementProcess)
                    {
                        continue;
                    }

                    if (IsTriggerDataExist())
                    {
                        var md = GetRemoteMeasuredData();
                        _onRemoteMeasured?.Invoke(md);
                    }
                }
                catch (HathorRuntimeException e)
                {
                    _onRemoteMeasuredError?.Invoke(e);
                    break;
                }
            }
        }

        /// <summary>
        /// Builds one result from the device-triggered reading, plus a second measurement when both
        /// specular components are requested. With SCI_SCE and transmittance index enabled,
        /// `readerData` and `ctiReader` each end up with two entries, first the triggered one and
        /// then the new one.
        /// </summary>
        private MeasuredData GetRemoteMeasuredData()
        {
            List<Tuple<ISerialCommand, CM5SpecularComponentEnum>> readerData = new List<Tuple<ISerialCommand, CM5SpecularComponentEnum>>();

            var rdrCommand = CreateRdr0Command();
            string responseCode = string.Empty;
            // Sends the readiness query up to 200 times with no pause, stopping at OK00. After the
            // loop only the last code is validated, so a final code missing from `_errorCodeTable`
            // lets the read continue.
            for (int count = 0; count < 200; count++)
            {
                _serialCommandRunner.Execute(rdrCommand);
                responseCode = rdrCommand is RDR_0_CM5_Command ? ((RDR_0_CM5_Command)rdrCommand).Recv_ResponseCode.AsString() : ((RDR_0_CR5_Command)rdrCommand).Recv_ResponseCode.AsString();
                if (responseCode == "OK00")
                {
                    break;
                }
            }
            CommandResponseValidate(responseCode);

            ISerialCommand readerCommand;
            readerCommand = CreateRdrCommand();
            _serialCommandRunner.Execute(readerCommand);
            CommandResponseValidate(readerCommand is RDR_1_CM5_Command ? ((RDR_1_CM5_Command)readerCommand).Recv_ResponseCode.AsString() : ((RDR_1_CR5_Command)readerCommand).Recv_ResponseCode.AsString());
            // The reading is tagged with the specular setting current now, not one reported by the
            // device.
            readerData.Add(new Tuple<ISerialCommand, CM5SpecularComponentEnum>(readerCommand, _specularComponentSensorSetting));
            List<Tuple<CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>> ctiReader = new List<Tuple<CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>>();

            if (IsGetTransmittanceIndex)
            {
                // The triggered transparency index read comes before any new measurement, keeping
                // it paired with the first reading.
                ctiReader.Add(GetColorAbsoluteTriggerTransparentIndexRead());
            }

            if (InvertSpeclarComponent())
            {
                // `ExecuteMeasure` runs after the conditions are sent again, and its reading is
                // appended as the second entry.
                readerData.Add(ExecuteMeasure());

                if (IsGetTransmittanceIndex)
                {
                    ctiReader.Add(GetColorAbsoluteTransparentIndexRead());
                }
            }

            var md = BuildMeasuredData(
                readerData,
                _info,
                _status,
                _warnings,
                MeasurementArea,
                MeasCondMode,
                ctiReader);

            return md;
        }

        /// <summary>
        /// Always uses the CM5 variant of the query, whatever the model. ER10 and ER35 skip
        /// validation, so they come back as results rather than exceptions, and the method returns
        /// true only for ER35.
        /// </summary>
        public bool IsRemoteDataExistence()
        {
            RDR_0_CM5_Command rdr0Command = new RDR_0_CM5_Command();
            _serialCommandRunner.Execute(rdr0Command);
            var responseCode = rdr0Command.Recv_ResponseCode.AsString();
            if (!IsThrowException(responseCode))
            {
                CommandResponseValidate(responseCode);
            }
            return HasTriggerMeasurementData(responseCode);
        }

        private bool HasTriggerMeasurementData(string error)
        {
            if (error == "ER35")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same query as `IsRemoteDataExistence`, but it reports data as present for any code
        /// starting with OK. ER10 and ER35 therefore return false without throwing.
        /// </summary>
        private bool IsTriggerDataExist()
        {
            RDR_0_CM5_Command rdr0Command = new RDR_0_CM5_Command();
            _serialCommandRunner.Execute(rdr0Command);
            var responseCode = rdr0Command.Recv_ResponseCode.AsString();
            if (!IsThrowException(responseCode))
            {
                CommandResponseValidate(responseCode);
            }
            return HasMeasurementData(responseCode);
        }

        private bool IsThrowException(string errcode)
        {
            if (errcode == "ER10" || errcode == "ER35")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A prefix match, so OK00 and any other OK-prefixed code both count as data being
        /// available.
        /// </summary>
        private bool HasMeasurementData(string errcode)
        {
            if (errcode.StartsWith("OK"))
            {
                return true;
            }
            return false;
        }

        private void UserCalibrationModeUpdate(bool userCalibrationMode)
        {
            _status.IsUserCalibrationMode = userCalibrationMode;
        }

        /// <summary>
        /// Raises the lamp-power warning to Occuring unless it is already Occured, which is kept as
        /// is.
        /// </summary>
        private void SetWarnningOk02()
        {
            if (_warnings.LampPowerForColorIsLow != SensorWarning.Occured)
            {
                _warnings.LampPowerForColorIsLow = SensorWarning.Occuring;
            }
        }

        /// <summary>
        /// Same rule as the lamp warning, applied to the specified-reflectance warning.
        /// </summary>
        private void SetWarnningOk09()
        {
            if (_warnings.SpecifiedReflectanceOver != SensorWarning.Occured)
            {
                _warnings.SpecifiedReflectanceOver = SensorWarning.Occuring;
            }
        }

        /// <summary>
        /// Warning actions run before the exception check, so a code with both a warning action and
        /// an error entry updates `_warnings` and then throws.
        /// </summary>
        private void CommandResponseValidate(string commandresponce)
        {
            CommandResponseStatusUpdate(commandresponce);
            CommandResponseExceptionNotify(commandresponce);
        }

        /// <summary>
        /// Codes that have no entry in the warning table are ignored.
        /// </summary>
        private void CommandResponseStatusUpdate(string commandresponce)
        {
            Action action = null;
            if (_responsCodeToWarningTable.TryGetValue(commandresponce, out action))
            {
                action();
            }
        }

        /// <summary>
        /// The table entry serves only as a template: a new exception of the same runtime type is
        /// created, so each entry type needs a constructor taking a message, a message id and an
        /// error code. The caller attributes are filled where `CommandResponseValidate` calls this
        /// method, so they record that method's file, name and line.
        /// </summary>
        private void CommandResponseExceptionNotify(string commandresponce, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            HathorSensorException exception = null;
            if (_errorCodeTable.TryGetValue(commandresponce, out exception))
            {
                throw (HathorSensorException)Activator.CreateInstance(exception.GetType(), $"{exception.Message}{callerFilePath}{callerMemberName}({callerLineNumber}", exception.MessageId, exception.ErrorCode);
            }
        }

        [Execute]
        private void GetDataCount()
        {
            // Reads the saved sample and target counts with their limits. The target limit also
            // becomes `_status.MaximumTargetCount`.
            DCR_Command dcrCommand;
            _serialCommandRunner.Execute(
                dcrCommand = new DCR_Command());
            CommandResponseValidate(
                dcrCommand.Recv_ResponseCode.AsString());

            _measurementDataCount = dcrCommand.Recv_SavedCount.Value;
            _standardDataCount = dcrCommand.Recv_StandardDataCount.Value;

            _measurementSaveDataCountLimit = dcrCommand.Recv_SavedCountLimit.Value;
            _standardSaveDataCountLimit = dcrCommand.Recv_StandardDataCountLimit.Value;
            _status.MaximumTargetCount = _standardSaveDataCountLimit;
        }

        /// <summary>
        /// Reads one stored target: its header, either spectral or colorimetric data chosen by the
        /// data attribute, its name, and one tolerance query per displayed color value and per
        /// color-difference equation. All tolerances go into the NoTrait group under the first
        /// observer and illuminant pair only.
        /// </summary>
        private Target ReadTargetMain(int targetNumber)
        {
            var isCustomDisplay = GetCustomDisplayEnable() == CM5OnOffAttributeEnum.ON;

            GetCustomDisplayData(out CM5CustomDisplayData customDisplayData);
            GetColorimetricCondition(out CM5ColorimetricConditionData colorimetricConditionData);

            var tprCommand = GetTprCommand(targetNumber);
            Target target = null;
            // REF targets are read as spectral reflectance, and COLORIMETRIC targets as
            // colorimetric values.
            if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.REF)
            {
                var tdrCommand = new TDR_Command();
                tdrCommand.Send_TargetNo.Value = targetNumber;
                _serialCommandRunner.Execute(tdrCommand);
                CommandResponseValidate(
                    tdrCommand.Recv_ResponseCode.AsString());
                target = BuildTargetForReadTargetSpectrum(targetNumber, tprCommand, tdrCommand);
            }
            else if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
            {
                TDR_1_Command tdr1Command = new TDR_1_Command();
                tdr1Command.Send_TargetNo.Value = targetNumber;
                _serialCommandRunner.Execute(tdr1Command);
                CommandResponseValidate(
                    tdr1Command.Recv_ResponseCode.AsString());
                target = BuildTargetForReadTargetColorimetric(targetNumber, tprCommand, tdr1Command);
            }

            // The comment field comes back as a byte buffer. It is decoded as ASCII with its NUL
            // characters removed, so a padded name becomes a plain string.
            var targetString = Encoding.ASCII.GetString(tprCommand.Recv_Comment.Value);
            targetString = targetString.Replace("\0", "");
            target.Name = new DataName(targetString);

            var toleranceBuilder = new ToleranceSetCollectionBuilder();
            var groupTrait = GroupTrait.NoTrait;
            var isToleranceEnabled = false;

            var observerIlluminant = ReadObservationIlluminantsMain().First();

            var observationConditionItem = new ObservationConditionItem()
            {
                Observer = observerIlluminant.Observer.ConvertToObserverEnum(),
                Illuminant = observerIlluminant.Illuminant.ConvertToIlluminantEnum()
            };

            //色値
            foreach (CM5ColorValueEnum colorValueEnum in GetColorValueList(isCustomDisplay, customDisplayData, colorimetricConditionData))
            {
                TTR_Command ttrCommand = new TTR_Command();
                ttrCommand.Send_TargetNo.Value = targetNumber;
                ttrCommand.Send_ToleranceType.Value = TTR_ToleranceTypeEnum.COLOR_VALUE;
                ttrCommand.Send_ToleranceTypeValue.Value = ColorValueToTtrColorValue()[colorValueEnum];
                _serialCommandRunner.Execute(ttrCommand);
                CommandResponseValidate(
                    ttrCommand.Recv_ResponseCode.AsString());
                // Color values that have no list item code for this observer and illuminant are
                // skipped without adding a tolerance.
                if (!ConvertToListItemCode(observationConditionItem, ttrCommand.Send_ToleranceTypeValue.Value, null, out var listItemCode))
                {
                    continue;
                }
                var colorListItem = CreateColorListItem(listItemCode, observationConditionItem);
                SetToleranceBuilderValue(
                    toleranceBuilder.ToleranceFor(groupTrait).Add(colorListItem),
                    ttrCommand);
                // The group is judgeable if at least one queried tolerance is enabled, because the
                // flag is ORed across every color value and equation.
                isToleranceEnabled = isToleranceEnabled || IsToleranceEnabled(ttrCommand);
                // The total tolerance set gets each list item at most once, even if it is reached
                // from more than one query.
                if (!toleranceBuilder.ToleranceForTotal().HasListItem(colorListItem))
                {
                    toleranceBuilder.ToleranceForTotal().Add(colorListItem);
                }
            }

            //色差
            foreach (CM5EquationEnum equationEnum in GetEquationList(isCustomDisplay, customDisplayData, colorimetricConditionData))
            {
                TTR_1_Command ttr1Command = new TTR_1_Command();
                ttr1Command.Send_TargetNo.Value = targetNumber;
                ttr1Command.Send_ToleranceType.Value = TTR_ToleranceTypeEnum.COLOR_EQUATION;
                ttr1Command.Send_ToleranceTypeValue.Value = _equationToTtrEquation[equationEnum];
                _serialCommandRunner.Execute(ttr1Command);
                CommandResponseValidate(
                    ttr1Command.Recv_ResponseCode.AsString());
                if (ConvertToListItemCode(observationConditionItem, null, ttr1Command.Send_ToleranceTypeValue.Value, out var listItemCode))
                {
                    var colorListItem = CreateColorListItem(listItemCode, observationConditionItem);
                    SetToleranceBuilderValue(
                        toleranceBuilder.ToleranceFor(groupTrait).Add(colorListItem),
                        ttr1Command);
                    isToleranceEnabled = isToleranceEnabled || IsToleranceEnabled(ttr1Command);
                    if (!toleranceBuilder.ToleranceForTotal().HasListItem(colorListItem))
                    {
                        toleranceBuilder.ToleranceForTotal().Add(colorListItem);
                    }
                }
            }

            // Only the NoTrait group is given a judgeable flag, and the total is always marked not
            // judgeable.
            Dictionary<GroupTrait, bool> groupJudgeable = new Dictionary<GroupTrait, bool>();
            groupJudgeable.Add(GroupTrait.NoTrait, isToleranceEnabled);
            toleranceBuilder.SetGroupJudgeable(groupJudgeable);
            toleranceBuilder.SetTotalJudgeable(false);
            target.Tolerances = toleranceBuilder.Build();
            return target;
        }

        /// <summary>
        /// Turns a spectral target into a `Target` by building a `MeasuredData` from its header and
        /// reflectance, then deriving the sample measurement condition from that data.
        /// </summary>
        private Target BuildTargetForReadTargetSpectrum(int targetNumber, TPR_Command tprCommand, TDR_Command tdrCommand)
        {
            // Mode and area are translated through lookup tables, so a device value missing from
            // either table throws `KeyNotFoundException`. The date is kept as a six-element array
            // running from year to second.
            TargetDataProperty tdp = new TargetDataProperty()
            {
                MeasuredType = _measCondModeToCM5MeasCondMode[tprCommand.Recv_MeasCondMode.Value],
                MeasurementArea = _measCondAreaToCM5MeasurementArea[tprCommand.Recv_MeasCondArea.Value],

                Date = new[]
                {
                    tprCommand.Recv_Year.Value,
                    tprCommand.Recv_Month.Value,
                    tprCommand.Recv_Day.Value,
                    tprCommand.Recv_Hour.Value,
                    tprCommand.Recv_Minute.Value,
                    tprCommand.Recv_Second.Value
                },
                DataAttribute = 0
            };
            // Only SCI maps to SCI. Any other specular value from the header is treated as SCE.
            var specularComponentSensorSetting
                = (tprCommand.Recv_SpecularComponent.Value == TPR_SpecularComponentEnum.SCI ? CM5SpecularComponentEnum.SCI : CM5SpecularComponentEnum.SCE);
            var cm5MeasurementReceiveData = new CM5MeasurementReceiveData(39, specularComponentSensorSetting);
            cm5MeasurementReceiveData.Errcode = tdrCommand.Recv_ResponseCode.AsString();
            cm5MeasurementReceiveData.SetReflectanceValue(tdrCommand.Recv_Ref);
            List<DataPropertyData> receiveDatas = new List<DataPropertyData>();
            // Only one data entry is built, so the target carries a single specular component.
            receiveDatas.Add(new DataPropertyData(specularComponentSensorSetting, cm5MeasurementReceiveData.ReflectanceValueList, false));
            MeasuredData measuredData = new CM5DataPropertyCreator().CreateMeasuredDataForTarget(_info, _status, tdp, receiveDatas);
            return new SensorTargetBuilder()
                .MeasuredData(measuredData)
                .SampleMeasurementCondition(GetMeasurementCondition(measuredData))
                .Build();
        }

        #endregion Private Methods
    }
}
