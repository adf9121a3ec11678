/*
 * Partial body of the CM5 sensor base class that turns serial command exchanges into library
 * objects: it builds a Target from stored TPR/TDR responses, performs single measurements with
 * shutter handling for haze modes, reads and writes user calibration data and its on/off mode, and
 * assembles default tolerances from TOR queries. Each sensor-facing method follows the same order:
 * build a command object, run it through _serialCommandRunner.Execute, then pass the response code
 * to CommandResponseValidate before trusting any received field. Results are mirrored into the
 * shared _status object, and several methods finish with StatusUpdate. Group features are not
 * offered: the target list is fixed, group name and number lists are empty, and the write methods
 * for them throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Extension;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using Prism.Mvvm;
using MethodDecorator;
using static DradeVio.Hathor.Sensors.CM5Sensor.CM5.CM5Const;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    /// <summary>
    /// CM5ファミリーセンサの基本クラス
    /// </summary>
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable {

        /// <summary>
        /// SCI/SCE/色値/色差式からTargetを構築する
        /// </summary>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <param name="tprCommand">TPR_Commandデータ</param>
        /// <param name="tdrCommand">TDR_Commandデータ</param>
        private Target BuildTargetForReadTargetColorimetric(int targetNumber, TPR_Command tprCommand, TDR_1_Command tdrCommand) {
            // Mode and area codes are translated through lookup tables, so a raw sensor value
            // missing from a table fails here before any object is built. The date array keeps the
            // order year, month, day, hour, minute, second.
            var dpTarget = new TargetDataProperty {
                MeasuredType = _measCondModeToCM5MeasCondMode[tprCommand.Recv_MeasCondMode.Value],
                MeasurementArea = _measCondAreaToCM5MeasurementArea[tprCommand.Recv_MeasCondArea.Value],
                Date = new int[] { tprCommand.Recv_Year.Value, tprCommand.Recv_Month.Value, tprCommand.Recv_Day.Value, tprCommand.Recv_Hour.Value, tprCommand.Recv_Minute.Value, tprCommand.Recv_Second.Value },
                DataAttribute = 1,
            };

            // Only an exact SCI response maps to SCI; every other value is treated as SCE.
            var specularComponent = tprCommand.Recv_SpecularComponent.Value == TPR_SpecularComponentEnum.SCI ? CM5SpecularComponentEnum.SCI : CM5SpecularComponentEnum.SCE;
            // A single color entry carries two illuminants with three color values each, taken
            // straight from the TDR response and never flagged as an error.
            var dpDataList = new List<DataPropertyData>() {
                new DataPropertyDataColor(
                    specularComponent: specularComponent,
                    dispColorSpace: (int)tdrCommand.Recv_DispCondColorSpace.Value,
                    observer1Of2: _tdrDispCondObsToObserver[tdrCommand.Recv_DispCondObs.Value],
                    illuminant1Of2: _tdrDispCondIllToIlluminant[tdrCommand.Recv_DispCondIll1.Value],
                    light1ValueOf2_1: tdrCommand.Recv_Light1ColorValue1.Value,
                    light1ValueOf2_2: tdrCommand.Recv_Light1ColorValue2.Value,
                    light1ValueOf2_3: tdrCommand.Recv_Light1ColorValue3.Value,
                    illuminant2Of2: _tdrDispCondIllToIlluminant[tdrCommand.Recv_DispCondIll2.Value],
                    light2ValueOf2_1: tdrCommand.Recv_Light2ColorValue1.Value,
                    light2ValueOf2_2: tdrCommand.Recv_Light2ColorValue2.Value,
                    light2ValueOf2_3: tdrCommand.Recv_Light2ColorValue3.Value,
                    isError: false
                )
            };

            // The measured data is merged with the current _info and _status, and the same object
            // also supplies the sample measurement condition for the target builder.
            var measuredData = new CM5DataPropertyCreator().CreateMeasuredDataForTarget(_info, _status, dpTarget, dpDataList);
            return new SensorTargetBuilder()
                    .MeasuredData(measuredData)
                    .SampleMeasurementCondition(GetMeasurementCondition(measuredData))
                    .Build();
        }

        /// <summary>
        /// ターゲット測定
        /// </summary>
        private Sample ReadSampleMain(int sampleNumber, out int relationTargetNumber) {

            //初期値はエラー
            relationTargetNumber = -1;

            // A null result signals a read failure; relationTargetNumber then keeps its -1 initial
            // value.
            var spr = LoadSampleInfo(sampleNumber);

            //読み込みエラーの場合は中断
            if (spr == null) {
                return null;
            }

            //委譲
            relationTargetNumber = spr.Recv_DispCondTargetNo.Value;
            // The related target number comes from the sample's display condition before
            // delegating to the overload that takes the loaded response.
            return ReadSampleMain(sampleNumber, spr);
        }

        /// <summary>
        /// 測定を実行して測定値を取得する
        /// </summary>
        /// <returns>測定データオブジェクト</returns>
        public MeasuredData MeasureOneTime() {
            // Stays null if the measurement throws, although the rethrow means callers then never
            // see this return.
            MeasuredData measuredData = null;
            try {
                //透過測定の場合はSHUTTER_STATUS_OPENに設定しておく
                if (MeasCondMode == CM5MeasCondModeEnum.HAZE ||
                    MeasCondMode == CM5MeasCondModeEnum.HAZE_LIQUID) {

                    //BackingTypeがBLACKの場合OPEN
                    if (HazeBackingType == HazeBackingEnum.BLACK_BACKING) {
                        // The shutter is opened only for haze modes with black backing; other
                        // backings measure with the shutter left as it is.
                        SetShutterStatus(CM5ShutterStatusEnum.OPEN);
                    }
                }

                measuredData = MeasureByCurrentMeasurementCondition();
            }
            catch (HathorSensorException exception) {
                //センサ接続断
                throw exception;
            }
            finally {
                //接続断したときは復帰できない可能性がある
                if (MeasCondMode == CM5MeasCondModeEnum.HAZE ||
                    MeasCondMode == CM5MeasCondModeEnum.HAZE_LIQUID) {
                    // Runs on success and on failure, closing the shutter in both haze modes
                    // whatever the backing; an exception thrown here replaces any exception from
                    // the measurement.
                    SetShutterStatus(CM5ShutterStatusEnum.CLOSE);
                }
            }
            return measuredData;
        }

        /// <summary>
        /// 指定されたターゲットに同一の測定値がないかチェックする
        /// </summary>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <param name="dataUuid">新ターゲットの測定値UUID</param>
        /// <returns>一致している場合はtrue、非一致の場合はfalse</returns>
        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid) {
            // CM5のターゲットはSP計用の1点のみなので重複チェックはしない
            return false;
        }

        /// <summary>
        /// ターゲットを指定したターゲットに書き込む。
        /// </summary>
        /// <param name="target">書き込みのためのターゲット</param>
        /// <param name="targetNumber">書き込むターゲット番号</param>
        /// <param name="groupList">書き込むグループ番号（指定なしの場合は書き込まない）</param>
        /// <remarks>グループ機能に対応していないセンサーなので、ダミーの機能になる</remarks>
        public void WriteTarget(Target target, int targetNumber, int[] groupList = null) {
            // Always throws, so callers that need to store a target must use WriteTargetLegacy.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ターゲットを指定したターゲットに書き込む。
        /// </summary>
        /// <param name="target">書き込みのためのターゲット</param>
        /// <param name="targetNumber">書き込むターゲット番号</param>
        /// <param name="parametricCoefficientCollection">書き込む補正パラメータ</param>
        [Execute]
        public void WriteTargetLegacy(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection) {

            // StatusUpdate runs only after the write returns, so a failed write leaves the
            // published status untouched.
            WriteTargetMain(target, targetNumber, parametricCoefficientCollection);
            StatusUpdate();
        }

        /// <summary>
        /// ユーザキャリブレーションのデータ設定
        /// </summary>
        /// <param name="condition">ユーザ測定条件</param>
        /// <param name="userCalId">ユーザキャリブ設定データのユーザ識別ID</param>
        /// <param name="data">ユーザキャリブレーション設定データ</param>
        [Execute]
        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data) {

            // 実行コマンドを生成
            var command = new UCS_Command(_info.FirmwareVersion) {
                Send_MeasCondMode = {Value = _measAreaToUcsMeasCondMode[condition.MeasMode]},
                Send_MeasCondArea = {Value = _measAreaToUcsMeasCondArea[condition.MeasArea]},
                Send_SpecularComponent = {Value = _measCondModeToUcsSpecularComponent[condition.SpecularComponent]}
            };

            // ユーザ校正データは固定長39要素のため、ループ分38 + 1
            for (int index = 0; index < 39; index++) {
                // Exactly 39 values are copied: a shorter array throws before any command is sent,
                // and any elements past index 38 are ignored.
                command.Send_UserCalData[index].Value = data[index];
            }

            // コマンド実行
            _serialCommandRunner.Execute(command);

            // 応答検証
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Hathor規約牽制
            // - 7文字未満の場合は文字数を合わせるためスペースでpaddingする
            // - 7文字を超える場合はString.Substring()で先頭7文字を切り取る
            if (userCalId.Length > 7) {
                // Long IDs are cut to the first 7 characters, for example "ABCDEFGHI" becomes
                // "ABCDEFG".
                userCalId = userCalId.Substring(0, 7);
            }
            else if (userCalId.Length < 7) {
                // Short IDs are padded with trailing spaces, for example "AB" becomes "AB"
                // followed by five spaces, so the stored ID is always 7 characters.
                userCalId = userCalId.PadRight(7);
            }

            // CM5は全ての条件に同じユーザ識別IDが適用される
            SetWhiteCalibrationIdentificationId(CM5WhiteCalPlateTypeEnum.USERCAL_WHITECAL_PLATE, new WhiteCalibrationPlateId(userCalId, CIS_Command.SIZE_WHITE_CAL_ID));
            // The ID is stored only after the sensor accepted the calibration data, so a rejected
            // UCS command leaves both the white calibration ID and the status unchanged.
            _status.UserCalibrationPlateID = new UserCalibrationPlateId(userCalId, 7);
        }

        /// <summary>
        /// ユーザキャリブレーションのデータ取得
        /// </summary>
        /// <param name="condition">ユーザ測定条件</param>
        /// <param name="userCalId">ユーザキャリブ設定データのユーザ識別ID</param>
        /// <param name="data">ユーザキャリブレーション設定データ</param>
        [Execute]
        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data) {
            // 実行コマンドを生成
            var command = new UCR_Command(_info.FirmwareVersion) {
                Send_MeasCondMode = {Value = _measAreaToUcrMeasCondMode[condition.MeasMode]},
                Send_MeasCondArea = {Value = _measAreaToUcrMeasCondArea[condition.MeasArea]},
                Send_SpecularComponent = {Value = _measCondModeToUcrSpecularComponent[condition.SpecularComponent]}
            };

            // コマンド実行
            _serialCommandRunner.Execute(command);

            // ユーザ校正データ
            data = new double[39];

            // Execute stays outside the try, so only a validation failure of the
            // no-user-calibration kind is absorbed; any other exception propagates with data
            // already allocated but unreturned.
            try {

                // 応答検証
                CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // Copies the 39 received values in index order into the output array.
                foreach (var index in Enumerable.Range(0, data.Length)) {
                    data[index] = command.Recv_UserCalData[index].Value;
                }

            }
            // ユーザキャリブレーション未設定の場合は、0で埋める
            catch (NoUserCalibrationDataSensorException exception) {
                // A missing user calibration is treated as a normal state: it is logged at info
                // level rather than raised.
                TheLogger.Info(exception.Message);

                // 要素数はCM5同じで固定のためベタ書き
                for (int index = 0; index < 39; index++) {
                    // The caller receives 39 zeros, the same length as real calibration data.
                    data[index] = 0.0d;
                }
            }

            // ユーザ識別ID初期化
            userCalId = string.Empty;

            // CM5の場合、全条件で同じユーザ識別IDなので任意のタイプを取得
            var id = GetWhiteCalibrationIdentificationId(CM5WhiteCalPlateTypeEnum.USERCAL_WHITECAL_PLATE);

            // IdがNullの場合は初期値のまま
            if (id != null) {
                // When no ID is stored the output stays empty and _status keeps its previous plate
                // ID.
                userCalId = id.DispString;
                _status.UserCalibrationPlateID = new UserCalibrationPlateId(userCalId, 7);
            }
        }

        /// <summary>
        /// ユーザキャリブレーションのデータ有効無効設定
        /// </summary>
        /// <param name="calEnable">ユーザキャリブレーション設定</param>
        [Execute]
        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable) {
            // CMS selects which calibration the sensor applies, plain white calibration or user
            // calibration.
            var command = new CMS_Command();

            // センサ要求の値に変換
            var cm5CalType = CMS_WhiteCalTypeEnum.WHITE_CALIBRATION;

            // Any value other than ON, including OFF, selects WHITE_CALIBRATION.
            if (calEnable == SensorEnableOnOffEnum.ON) {
                cm5CalType = CMS_WhiteCalTypeEnum.USER_CALIBRATION;
            }
            command.Send_WhiteCalType.Value = cm5CalType;

            // コマンド実行
            _serialCommandRunner.Execute(command);

            // 応答検証
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // _status changes only after validation passes, so it never claims a mode the sensor
            // refused.
            _status.IsUserCalibrationMode = calEnable == SensorEnableOnOffEnum.ON;

            // Publishes the new calibration mode after _status has been changed.
            StatusUpdate();
        }

        /// <summary>
        /// ユーザキャリブレーションのデータ有効無効取得
        /// </summary>
        /// <param name="calEnable">ユーザキャリブレーション設定</param>
        /// <param name="measMode">現在の測定条件</param>
        [Execute]
        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode) {
            // 実行コマンドを生成
            var command = new CMR_Command();

            // コマンド実行
            _serialCommandRunner.Execute(command);

            // 応答検証
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // センサ要求の値に変換
            calEnable = SensorEnableOnOffEnum.OFF;

            // Only USER_CALIBRATION reported by the sensor yields ON; every other reported type
            // leaves OFF.
            if (command.Recv_WhiteCalType.Value == CMR_WhiteCalTypeEnum.USER_CALIBRATION) {
                calEnable = SensorEnableOnOffEnum.ON;
            }
            // The same sensor answer is pushed through UserCalibrationModeUpdate and into _status,
            // keeping both in step.
            UserCalibrationModeUpdate(command.Recv_WhiteCalType.Value == CMR_WhiteCalTypeEnum.USER_CALIBRATION);
            _status.IsUserCalibrationMode = calEnable == SensorEnableOnOffEnum.ON;

            // 測定条件変換
            switch (MeasCondMode) {
                // The measurement mode is taken from the MeasCondMode property rather than from
                // the CMR response.
                case CM5MeasCondModeEnum.TRANSMITTANCE:
                    measMode = SensorMeasModeEnum.TRANSMITTANCE;
                    break;

                case CM5MeasCondModeEnum.REFLECTANCE_PLATE:
                    measMode = SensorMeasModeEnum.REFLECTANCE_PLATE;
                    break;

                case CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID:
                    measMode = SensorMeasModeEnum.TRANSMITTANCE_LIQUID;
                    break;

                // Every mode not listed above, including both haze modes, is reported as
                // REFLECTANCE.
                default:
                    measMode = SensorMeasModeEnum.REFLECTANCE;
                    break;
            }
        }

        /// <summary>
        /// ターゲットと判定されたデータ番号を返すコレクションを取得する。
        /// </summary>
        /// <param name="cancellationTokenSource">キャンセル・トークン</param>
        /// <returns>ターゲットと判定されたデータ番号を返すコレクション</returns>
        [Execute]
        public IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource) {
            // Always yields the single target number 0; the cancellation token is not consulted.
            yield return 0;
        }

        /// <summary>
        /// ターゲットグループ名を読み込む
        /// ※、現仕様ではグループ機能をサポートしていない。
        /// </summary>
        /// <returns>グループ名生成管理リスト</returns>
        public IEnumerable<string> ReadGroupNames() {

            // グループ機能をサポートしていないので、空リストを返す
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// ターゲットグループ名を書き込む
        /// </summary>
        public void WriteGroupNames(IEnumerable<string> groupNames) {
            // Always throws, matching the lack of group support.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// グループ番号を返す
        /// グループ機能をサポートしていないので、空リストを返す
        /// </summary>
        /// <returns>グループ番号</returns>
        public IEnumerable<int> GetDefaultGroupNumbers() {
            // Empty, so callers iterating default groups do nothing.
            return Enumerable.Empty<int>();
        }

        /// <summary>
        /// 観察光源リストを読み込む
        /// </summary>
        /// <returns>観察光源リスト</returns>
        [Execute]
        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants() {
            // Public wrapper over the shared reader, which ReadDefaultTolerance also calls
            // directly.
            return ReadObservationIlluminantsMain();
        }

        /// <summary>
        /// センサ機種ごとのデフォルト合否判定を読み込む
        /// </summary>
        [Execute]
        public BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData) {

            // カスタム表示が有効かどうか
            bool customDisplay = GetCustomDisplayEnable() == CM5OnOffAttributeEnum.ON;

            // カスタム表示設定を取得
            GetCustomDisplayData(out var customData);

            // 色彩条件取得
            GetColorimetricCondition(out var colorimetricConditionData);

            // Entries are added under GroupTrait.NoTrait and mirrored into the total set.
            var toleranceSetsBuilder = new ToleranceSetCollectionBuilder();
            var groupTrait = GroupTrait.NoTrait;
            // Only the first observer/illuminant pair is used for every tolerance item; an empty
            // list would make First throw.
            var observerILluminant = ReadObservationIlluminantsMain().First();
            var observationConditionItem = new ObservationConditionItem {Observer = observerILluminant.Observer.ConvertToObserverEnum(), Illuminant = observerILluminant.Illuminant.ConvertToIlluminantEnum()};

            // 色彩値判定のためのループ
            foreach (var value in GetColorValueList(customDisplay, customData, colorimetricConditionData)) {

                // One TOR_1 round trip is made per color value chosen from the custom display or
                // colorimetric condition settings.
                var command = new TOR_1_Command();
                command.Send_ToleranceTypeValue.Value = TOR_ToleranceTypeEnum.COLOR_VALUE;
                // The sensor-side color type comes from the table returned by
                // ColorValueToTorColorValue, fetched on each pass.
                command.Send_ToleranceColorTypeValue.Value = this.ColorValueToTorColorValue()[value];

                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // Color-value queries pass the color type and a null equation; when no list item
                // code exists the value is skipped and no tolerance is added.
                if (ConvertToListItemCode(
                        observationConditionItem,
                        command.Send_ToleranceColorTypeValue.Value,
                        null,
                        out var listItemCode)) {

                    var colorListItem = CreateColorListItem(listItemCode, observationConditionItem);
                    // The command's received tolerance values are written into the item just added
                    // to the NoTrait set.
                    SetToleranceBuilderValue(toleranceSetsBuilder.ToleranceFor(groupTrait).Add(colorListItem), command);

                    // 総合判定
                    if (!toleranceSetsBuilder.ToleranceForTotal().HasListItem(colorListItem)) {
                        // The total set takes an item only once; if two queries map to the same
                        // item, the first command's values are kept.
                        SetToleranceBuilderValue(toleranceSetsBuilder.ToleranceForTotal().Add(colorListItem), command);
                    }
                }
            }

            // 色差式判定のためのループ
            foreach (var equation in GetEquationList(customDisplay, customData, colorimetricConditionData)) {

                // Same pattern as the color-value loop, but each equation is translated with
                // _equationToTorEquation and sent as a TOR_2 query.
                var command = new TOR_2_Command();
                command.Send_ToleranceTypeValue.Value = TOR_ToleranceTypeEnum.COLOR_EQUATION;
                command.Send_ToleranceColorTypeValue.Value = _equationToTorEquation[equation];

                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // Equation queries pass a null color type and the equation code, the reverse of
                // the first loop.
                if (ConvertToListItemCode(
                        observationConditionItem,
                        null,
                        command.Send_ToleranceColorTypeValue.Value,
                        out var listItemCode)) {

                    var colorListItem = CreateColorListItem(listItemCode, observationConditionItem);
                    SetToleranceBuilderValue(toleranceSetsBuilder.ToleranceFor(groupTrait).Add(colorListItem), command);

                    // 総合判定
                    if (!toleranceSetsBuilder.ToleranceForTotal().HasListItem(colorListItem)) {
                        SetToleranceBuilderValue(toleranceSetsBuilder.ToleranceForTotal().Add(colorListItem), command);
                    }
                }
            }

            // グループ判定・総合判定は無効とする
            toleranceSetsBuilder.SetGroupJudgeable(new Dictionary<GroupTrait, bool> {
                {GroupTrait.NoTrait, false}, {GroupTrait.Sci, false}, {GroupTrait.Sce, false}
            });
            // Items are still collected, but group and total pass/fail judging are both switched
            // off in the built result.
            toleranceSetsBuilder.SetTotalJudgeable(false);

            // Builds the collection from every item added by both loops.
            return toleranceSetsBuilder.Build();
        }
    }
}
