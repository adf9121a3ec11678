/*
 * Ends the sensor's remote trigger mode, reads and deletes stored targets and samples, and gets or
 * sets device settings such as calibration mode, shutter, auto print and date format. Each device
 * call builds a command object, runs it through _serialCommandRunner and usually checks the ASCII
 * response code with CommandResponseValidate. Settings are translated between public CM5Const
 * enums and command-level enums through paired lookup tables, one for each direction. Target
 * reading walks numbered slots, skips empty ones and stops once _standardDataCount targets are
 * found. Sample reading relies on _measurementDataCount, which GetSampleNumbers refreshes through
 * GetDataCount.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Atrributes;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Prism.Mvvm;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series
        : BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// 外部トリガ測定を終了する。
        /// </summary>
        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.ONLY_VALID)]
        public void EndSensorTriggerMeasurementMode()
        {
            try
            {
                // 孫スレーッドwait
                using (_remoteCts)
                {
                    // The remote task is cancelled and waited for before the timing wait is
                    // switched off and more commands are sent. The using block disposes _remoteCts
                    // only after that wait has returned.
                    _remoteCts.Cancel();
                    _taskRemote.Wait();
                }
                //Timing WaitはOFFにする。
                ExecuteSWS(SWS_RemoteStatusEnum.OFF);
                // After the timing wait is off, a measurement already triggered by the button is
                // still collected and handed to the callback, so it is not dropped when the mode
                // ends.
                if (IsRemoteDataExistence())
                {
                    //最後のボタン押下済みの測定値があれば取りに行く
                    var measuredData = GetRemoteMeasuredData();
                    _onRemoteMeasured?.Invoke(measuredData);
                }
                // Callbacks and the mode flag are cleared only after that final delivery. If an
                // earlier step throws, they stay set and IsRemoteTriggerMode remains true.
                _onRemoteMeasured = null;
                _onRemoteMeasuredError = null;
                _status.IsRemoteTriggerMode = false;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Always throws InvalidOperationException, which is how this member reports that the
        /// feature is not offered.
        /// </summary>
        public IEnumerable<TargetInfo> GetTargetsInfo()
		{
            //機能を提供できない場合はInvalidOperationException
            throw new InvalidOperationException();
		}

        /// <summary>
        /// Targetを取得する
        /// </summary>
        /// <param name="targetNumber"></param>
        /// <param name="readSampleParameter"></param>
        /// <param name="defaultToleranceCollection">サンプルパッチ作成時の情報を利用できない場合はnull</param>
        /// <param name="groupList"></param>
        /// <param name="sensorErrorCode"></param>
        /// <returns></returns>
        [Execute]
        public Target ReadTarget(int targetNumber, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            // Only targetNumber is passed on; defaultToleranceCollection and readSampleParameter
            // are not used here. The outputs are always an empty group list and Success.
            groupList = new int[] { };
            sensorErrorCode = SensorErrorCodeEnum.Success;
            var target = ReadTargetMain(targetNumber);
            return target;
        }

        /// <summary>
        /// 与えられた targetNumber のターゲットを削除します。パッチ削除時に呼び出されます。
        /// 1～の数値を渡す必要がある == Target連動モードでの利用しか想定していない。
        /// </summary>
        /// <param name="targetNumber"></param>
        [Execute]
        public void DeleteTarget(int targetNumber)
        {
            var cmd = new TDD_Command();
            // Delete する targetNo. はサンプル番号（１～）指定
            cmd.Send_TargetNo.Value = targetNumber;      

            _serialCommandRunner.Execute(cmd);

            // サンプル番号（１～）のアクセスが出来なかったので実行後ターゲット(0～)の存在チェックをする
            var r = cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
            // ER10 means the slot holds no target. It is accepted silently, so deleting a missing
            // target is a no-op and _targetTable is left unchanged.
            if (r == "ER10")
            {
                //ターゲットが存在しない場合はエラーが返ってくるので無視する
            }
            else
            {
                this.CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                // The cached entry is removed only after the response code has passed validation,
                // which keeps _targetTable in step with what the device accepted.
                _targetTable.Remove(targetNumber);
            }
        }

        public IEnumerable<int> GetSampleNumbers()
        {
            // Refreshes _measurementDataCount from the device before the range is built. For
            // example, a count of 3 yields 1, 2, 3, and a count of 0 yields an empty sequence.
            GetDataCount();
            var sampleCount = _measurementDataCount;
            return Enumerable.Range(1, sampleCount);
        }

        [Execute]
        public DradeVio.Hathor.Libs.Core.Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            //CM-5ではターゲット情報（DefaultToleranceCollectionなど）がトレースされないために、ターゲット番号None(なし)で返します。
            relationTargetNumber = -1;
            sensorErrorCode = SensorErrorCodeEnum.Success;
            // The -1 set above is overwritten, because ReadSampleMain assigns relationTargetNumber
            // itself. readSampleParameter is not used.
            var sample = ReadSampleMain(sampleNumber, out relationTargetNumber);
            return sample;
        }

        [Execute]
        public IEnumerable<Target> ReadTargets()
        {
            var targets = new List<DradeVio.Hathor.Libs.Core.Target>();

            // readCount counts only slots that actually hold a target. The loop ends either at
            // _standardSaveDataCountLimit or once readCount reaches _standardDataCount. Example:
            // with a limit of 5, a count of 2 and targets in slots 1 and 4, slot 1 is read (count
            // 1), slots 2 and 3 return ER10 and are skipped, slot 4 is read (count 2), and the
            // check at i = 5 breaks the loop.
            int readCount = 0;
            // 標準パッチ数取得したら取得処理終了。
            for (int i = 1; i <= _standardSaveDataCountLimit; i++)
            {
                if (readCount >= _standardDataCount)
                {
                    break;
                }

                //Dataを読み取り再構築
                var cmd_1 = new TPR_Command();
                cmd_1.Send_TargetNo.Value = i;                      //数値指定
                _serialCommandRunner.Execute(cmd_1);
                
                var r = cmd_1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
                // An empty slot is skipped without raising readCount, so later slots are still
                // searched.
                if (r == "ER10")
                {
                    // ターゲットが存在しない場合、標準パッチ数をインクリメントせずにINDEXを進める
                    // Nexus100では,ER10の場合は終了する
                    continue;
                }
                else
                {
                    Target target = null;

                    this.CommandResponseValidate(cmd_1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    // The data attribute from TPR decides the follow-up read. Spectral targets are
                    // fetched with TDR and colorimetric ones with TDR_1, both for the same slot
                    // number i, and the TPR result is passed along with the follow-up command to
                    // build the target.
                    if (cmd_1.Recv_DataAttr.Value == TPR_DataAttrEnum.SPECTRUM)
                    {
                        var cmd_2 = new TDR_Command();
                        cmd_2.Send_TargetNo.Value = i;                      //数値指定

                        _serialCommandRunner.Execute(cmd_2);
                        CommandResponseValidate(cmd_2.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                        target = this.BuildTargetForReadTargetSpectrum(i, cmd_1, cmd_2);
                    }
                    else if (cmd_1.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
                    {
                        var cmd_3 = new TDR_1_Command();
                        cmd_3.Send_TargetNo.Value = i;                      //数値指定

                        _serialCommandRunner.Execute(cmd_3);
                        CommandResponseValidate(cmd_3.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                        // 引数の都合で無理矢理Inverted=OFFめのMethodを使う
                        target = this.BuildTargetForReadTargetColorimetricWithoutCalculateInvert(i, cmd_1, cmd_3);
                    }
                    else
                    {
                        // Only the spectrum and colorimetric attributes are expected from TPR; any
                        // other value hits this assertion.
                        HathorAssert.Assert2(false, "should not reach here");
                    }

                    //コメント初期化
                    var commentStr = Encoding.ASCII.GetString(cmd_1.Recv_Comment.Value);
                    //膨大な末尾の無効部分（'\0'で埋めている）を削除。
                    commentStr = commentStr.Replace("\0", "");
                    // Replace drops every NUL character, including any inside the text, not only
                    // the trailing padding, before the string becomes the target name. For
                    // example, "AB\0\0" gives "AB".
                    target.Name = new DataName(commentStr);

                    targets.Add(target);
                    readCount++;
                }
            }

            return targets;
        }

        [Execute]
        public IEnumerable<Sample> ReadSamples()
        {
            Sample sample;
            var samples = new List<DradeVio.Hathor.Libs.Core.Sample>();

            // Uses the cached _measurementDataCount without calling GetDataCount, so the count is
            // whatever the last refresh left, for example from GetSampleNumbers. The target number
            // returned for each sample is discarded.
            for (int i = 1; i <= _measurementDataCount; i++)
            {
                sample = ReadSampleMain(i, out var targetNumber);
                samples.Add(sample);
            }
            return samples;
        }

        /// <summary>
        /// Get Calibratio Cur Ve mode for EuropeanPharmacopoeia.
        /// </summary>
        /// <returns>Hue mode</returns>
        public CM5Const.CM5HueModeEnum GetCalibratioCurVeModeForEuropeanPharmacopoeia()
        {
            // The read is validated before the lookup, so an error response never reaches the
            // translation. _vmrHueModeToHueMode needs an entry for every hue mode value the device
            // can return.
            var cmd = new VMR_Command();
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            return _vmrHueModeToHueMode[cmd.Recv_HueMode.Value];
        }

        /// <summary>
        /// Set Calibratio Cur Ve mode for EuropeanPharmacopoeia.
        /// </summary>
        /// <param name="hueMode">Hue mode for Calibratio Cur Ve</param>
        public void SetCalibratioCurVeModeForEuropeanPharmacopoeia(CM5Const.CM5HueModeEnum hueMode)
        {
            var cmd = new VMS_Command();
            // The public hue mode is translated to the VMS value before sending, and validation
            // after Execute turns a rejected setting into whatever CommandResponseValidate does on
            // error.
            cmd.Send_HueMode.Value = _hueModeToVmsHueMode[hueMode];
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Get white calibration type.
        /// </summary>
        /// <returns></returns>
		[Execute]
        public CM5Const.CM5WhiteCalTypeEnum GetCalibrationMode()
        {
            var cmd = new CMR_Command();
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // Same read pattern as the hue mode getter. The device's white calibration type is
            // mapped back through _cmrWhiteCalTypeToWhiteCalType.
            return _cmrWhiteCalTypeToWhiteCalType[cmd.Recv_WhiteCalType.Value];
        }

        /// <summary>
        /// Set white calibration type.
        /// </summary>
        /// <param name="whiteCalType">The calibration type.</param>
		[Execute]
        public void SetCalibrationMode(CM5Const.CM5WhiteCalTypeEnum whiteCalType)
        {
            var cmd = new CMS_Command();
            // _whiteCalTypeToCmsWhiteCalType is the reverse of the table used by
            // GetCalibrationMode, so a value set here should read back as the same enum.
            cmd.Send_WhiteCalType.Value = _whiteCalTypeToCmsWhiteCalType[whiteCalType];
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Get the shutter status.
        /// </summary>
        /// <returns>Shutter status.</returns>
		[Execute]
        public CM5Const.CM5ShutterStatusEnum GetShutterStatus()
        {
            var cmd = new SHR_Command();
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // The raw SHR shutter value is translated to the public shutter enum after the
            // response code has been checked.
            return _shrShutterStatusToShutterStatus[cmd.Recv_ShutterStatus.Value];
        }

        /// <summary>
        /// Set the shutter status.
        /// </summary>
        /// <param name="shutterStatus">Shutter status.</param>
		[Execute]
        public void SetShutterStatus(CM5Const.CM5ShutterStatusEnum shutterStatus)
        {
            var cmd = new SHS_Command();
            // The shutter request is translated with _shutterStatusToShsShutterStatus, the
            // counterpart of the table used when reading.
            cmd.Send_ShutterStatus.Value = _shutterStatusToShsShutterStatus[shutterStatus];
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Get automatic white calibration info.
        /// </summary>
        /// <returns>something valid or invalid</returns>
		[Execute]
        public CM5Const.CM5ValidInvalidEnum GetAutoWhiteCalibration()
        {
            var cmd = new AWR_Command();
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // The AWR on/off attribute is presented to callers as a valid/invalid enum rather than
            // on/off.
            return _awrOnOffAttributeToValidInvalid[cmd.Recv_OnOffAttribute.Value];
        }

        /// <summary>
        /// Set automatic white calibration info.
        /// </summary>
        /// <param name="validInvalid">valid or invalid.</param>
		[Execute]
        public void SetAutoWhiteCalibration(CM5Const.CM5ValidInvalidEnum validInvalid)
        {
            var cmd = new AWS_Command();
            // Translates valid/invalid back into the AWS on/off attribute through
            // _vallidInvalidToAwsValidInvalid.
            cmd.Send_OnOffAttribute.Value = _vallidInvalidToAwsValidInvalid[validInvalid];
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Get automatic print info.
        /// </summary>
        /// <returns>On or Off.</returns>
		[Execute]
        public CM5Const.CM5OnOffAttributeEnum GetAutoPrint()
        {
            var cmd = new APR_Command();
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // Auto print is read as an on/off attribute and mapped to the public on/off enum.
            return _aprOnOffAttributeToOnOffAttribute[cmd.Recv_OnOffAttribute.Value];
        }

        /// <summary>
        /// Set automatic print info.
        /// </summary>
        /// <param name="onOffAttribute">ON or OFF.</param>
		[Execute]
        public void SetAutoPrint(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            var cmd = new APS_Command();
            // The on/off choice is converted to the APS command's own enum before sending.
            cmd.Send_OnOffAttribute.Value = _onOffAttributeToApsOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Get date format info.
        /// </summary>
        /// <returns>Date format.</returns>
		[Execute]
        public CM5Const.CM5DateFormatEnum GetDateFormat()
        {
            var cmd = new DFR_Command();
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // The DFR date format code is mapped to the public date format enum.
            return _dfrDateFormatToDateFormat[cmd.Recv_DateFormat.Value];
        }

        /// <summary>
        /// Set date format info.
        /// </summary>
        /// <param name="dateFormat">Date format enum.</param>
		[Execute]
        public void SetDateFormat(CM5Const.CM5DateFormatEnum dateFormat)
        {
            var cmd = new DFS_Command();
            // The date format enum is converted to the DFS command value. As with the other
            // setters, nothing is returned and success is only confirmed by validation.
            cmd.Send_DateFormat.Value = _dateFormatToDfsDateFormat[dateFormat];
            _serialCommandRunner.Execute(cmd);
            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }
    }
}
