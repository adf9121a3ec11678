/*
 * Simulates a CM5-series color sensor behind the ISensor interface by forwarding device commands
 * to a static demo SDK object, which derived classes must assign before use. Each SDK call returns
 * a response string that is looked up in a shared error-code table, and a match is rethrown as a
 * sensor exception of the same type. Calibration and measurement-condition changes follow a fixed
 * path: issue the command, validate the response, refresh the calibration dates held in a
 * per-instance date table, then re-read calibration status into the status object.
 * SetCalibrationDateTable has to run before any of those refreshes, because the constructor leaves
 * the table unset. Most data-management members of the interface are not provided here and throw.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.DemoLegacySDK;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.Extension;
using Prism.Mvvm;
using DradeVio.Hathor.Libs.Sensor.Atrributes;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Base for demo CM5 sensors. Derived classes supply the model-specific parts: capability
    /// objects, measurement-area conversions, model naming and the construction of MeasuredData.
    /// BindableBase supplies SetProperty, so the measurement-condition properties raise change
    /// notifications while the observer and illuminant properties do not.
    /// </summary>
    public abstract class DemoAbstractCM5Series : BindableBase, ISensor
    {
        /// <summary>
        /// Shared by all instances. Keys are SDK response strings; values are template exceptions
        /// whose type, message, MessageId and ErrorCode are copied when a matching response
        /// arrives. A response absent from the table counts as success.
        /// </summary>
        private static readonly Dictionary<string, HathorSensorException> _errorCodeTable = CM5ErrorCode.ErrorCodeTable;
        private SensorInfo _info;
        private SensorCapability _capability;
        private ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;
        private SensorStatus _status;
        private SensorWarningStatus _warnings;
        private SensorMode _mode;
        private CM5Const.CM5MeasCondModeEnum _measCondMode;
        private CM5Const.CM5SpecularComponentEnum _specularComponent;
        private CM5Const.CM5MeasurementAreaEnum _measurementArea;
        private int _waitingTime;
        private int _autoAverageTimes;
        private int _manualAverageTimes;
        private WhiteCalibrationPlateId _whiteCalibrationPlateId;
        private ObserverEnum _observer;
        private IlluminantEnum _illuminant1;
        private IlluminantEnum _illuminant2;

        /// <summary>
        /// Holds the last dark, white and user calibration dates for the current specular
        /// component, area and user-calibration mode. Only SetCalibrationDateTable creates it, and
        /// until then it is null, so every date refresh and StatusUpdate depends on that call
        /// having run.
        /// </summary>
        private CM5CalibrationDateTable _calibrationDateTable;

        /// <summary>
        /// Derived classes apply a generic condition object here. The typed overload further down
        /// is the one in this class that pushes values to the SDK and refreshes dependent state.
        /// </summary>
        [Execute]
        public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        /// <summary>
        /// Called by MeasureByCurrentMeasurementCondition only after both SDK measurement calls
        /// have passed validation. It receives the same info, status and warnings fields that the
        /// Info, Status and Warnings properties expose.
        /// </summary>
        internal abstract MeasuredData ExecuteMeasure(SensorInfo info, SensorStatus status, SensorWarningStatus warnings);

        /// <summary>
        /// Serieｓに応じてての認識用基底クラスで認識設定 
        /// </summary>
        /// <param name="variation"></param>
        /// <returns></returns>
        internal abstract DeviceModel GetSensorName(DeviceVariation variation);

        /// <summary>
        /// Serieｓに応じて測定データリード設定
        /// </summary>
        internal abstract CM5Const.CM5MeasurementAreaEnum ConvertToCM5MeasurementArea(CPR_MeasCondAreaEnum measCondArea);

        /// <summary>
        /// Serieｓに応じて測定設定送信設定
        /// </summary>
        internal abstract CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM5Const.CM5MeasurementAreaEnum measurementArea);

        /// <summary>
        /// Invoked from the base constructor, so an override runs before the derived constructor
        /// body and cannot rely on fields that body sets.
        /// </summary>
        protected abstract SensorCapability DecideCapability();

        /// <summary>
        /// Also called from the base constructor, right after DecideCapability, with the same
        /// restriction on derived-class fields.
        /// </summary>
        protected abstract ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition();

        public abstract IMeasurementCondition ReadAndGetMeasurementCondition();

        public abstract bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition);


        /// <summary>
        /// _mode is assigned before the two abstract factories run, so an override that reads Mode
        /// sees the passed value. Status starts as FactoryCal, with light emission allowed and a
        /// target limit of 1000. Warnings start with no battery or lamp warning. The calibration
        /// date table is not created here.
        /// </summary>
        protected DemoAbstractCM5Series(SensorMode sensorMode)
        {
            _info = new SensorInfo();
            _mode = sensorMode;
            _capability = DecideCapability();
            _capabilityOnDeviceCondition = CreateSensorCapabilityOnDeviceCondition();
            _status = new SensorStatus
            {
                EmitLightStatus = true,
                CalibrationStatus = SensorCalibrationStatus.FactoryCal,
                MaximumTargetCount = 1000
            };
            _warnings = new SensorWarningStatus
            {
                BatteryLow = SensorWarning.NON,
                LampPowerForColorIsLow = SensorWarning.NON
            };
            // The default colorimetric conditions are a 2-degree observer, with D50 as the primary
            // and A as the secondary illuminant. These setters store values directly without
            // change notification, and nothing else in this class changes them.
            Observer = ObserverEnum.Item2deg;
            Illuminant1 = IlluminantEnum.D50;
            Illuminant2 = IlluminantEnum.A;
        }

        /// <summary>
        /// 認識可能 
        /// </summary>
        /// <returns></returns>
        public ISensor RealSensor
        {
            // Returns this instance itself.
            get { return this; }
        }

        public ISensorInfo Info { get { return _info; } }
        public ISensorCapability Capability { get { return _capability; } }

        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition { get { return _capabilityOnDeviceCondition; } }

        public ISensorStatus Status { get { return _status; } }
        public ISensorWarningStatus Warnings { get { return _warnings; } }

        public ISensorMode Mode { get { return _mode; } }

        /// <summary>
        /// SetProperty raises PropertyChanged only when the new value differs from the stored one,
        /// so re-applying the same condition produces no notification. Because the setter is
        /// private, only SetMeasurementConditionMain and ReadMeasurementConditionFromSensor change
        /// this value.
        /// </summary>
        public CM5Const.CM5MeasCondModeEnum MeasCondMode
        {
            get { return _measCondMode; }
            private set { SetProperty(ref _measCondMode, value); }
        }

        public CM5Const.CM5SpecularComponentEnum SpecularComponent
        {
            get { return _specularComponent; }
            private set { SetProperty(ref _specularComponent, value); }
        }

        public CM5Const.CM5MeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            private set { SetProperty(ref _measurementArea, value); }
        }

        /// <summary>
        /// Stored only on the object. SetMeasurementConditionMain sends area, specular component
        /// and measurement type to the SDK, but keeps the waiting time and both averaging counts
        /// locally.
        /// </summary>
        public int WaitingTime
        {
            get { return _waitingTime; }
            private set { SetProperty(ref _waitingTime, value); }
        }

        public int AutoAverageTimes
        {
            get { return _autoAverageTimes; }
            private set { SetProperty(ref _autoAverageTimes, value); }
        }

        public int ManualAverageTimes
        {
            get { return _manualAverageTimes; }
            private set { SetProperty(ref _manualAverageTimes, value); }
        }

        /// <summary>
        /// Set only by SetPropertyWhiteCalibrationPlateIdAndData; before that call it holds its
        /// default value.
        /// </summary>
        public WhiteCalibrationPlateId WhiteCalibrationPlateId { get { return _whiteCalibrationPlateId; } }

        public ObserverEnum Observer
        {
            get { return _observer; }
            private set { _observer = value; }
        }

        public IlluminantEnum Illuminant1
        {
            get { return _illuminant1; }
            private set { _illuminant1 = value; }
        }

        public IlluminantEnum Illuminant2
        {
            get { return _illuminant2; }
            private set { _illuminant2 = value; }
        }

        public GlossCalibrationPlateId GlossCalibrationPlateId
        {
            // Gloss calibration is not available on this sensor: this getter throws
            // NotSupportedException, and GlossCalibration throws InvalidOperationException.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Fixed true, marking every instance of this class as a demo sensor.
        /// </summary>
        public bool IsDemo => true;

        public Bitmap FinderImage => throw new NotSupportedException();

        public bool UnderAppCommandInTriggerMeasurementProcess { get; set; }

        public bool IsNeedAdditionalTriggerMeasurement
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Both instrument flags are constant false, so callers see no instrument settings and no
        /// initialization support. InstrumentInitialization itself throws NotSupportedException.
        /// </summary>
        public bool IsInstrumentSettings
        {
            get { return false; }
        }

        public int IsLowLightThreshold { get; set; }

        public bool IsInstrumentInitialization
        {
            get { return false; }
        }

        /// <summary>
        /// Demo CM5 Class
        /// </summary>
        protected static DemoAbstractInstrument DemoLegacySdk { get; set; }

        /// <summary>
        /// Static and constant false, independent of any device or instance state.
        /// </summary>
        public static bool HasUserCalibration()
        {
            return false;
        }

        /// <summary>
        /// 測定サンプル画像Save有無 
        /// </summary>
        public void SetMeasurementSampleImageSaved(bool isImageSaved)
        {
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 黒キャリブレーション日付更新
        /// </summary>
        public void UpdateDarkCalibrationDate()
        {
            // Only a response equal to OK00 updates the dates. Any other response is ignored
            // without consulting the error table, which leaves the previous LastDarkCalibration in
            // place. The date is written to status first and then handed to the date table.
            DateTime date;
            if (DemoLegacySdk.GetZeroCalibrationDate(out date) == "OK00")
            {
                _status.LastDarkCalibration = date;
                _calibrationDateTable.UpdateDarkCalibrationDate(_status.LastDarkCalibration);
            }
        }

        /// <summary>
        /// 黒キャリブレーション
        /// </summary>
        [Execute]
        public void DarkCalibration()
        {
            // Runs the zero calibration and throws on an error response before any date is
            // touched, then refreshes the dark date and the calibration status. A failed command
            // therefore leaves status and dates as they were.
            var commandresponce = DemoLegacySdk.PerformZeroCalibration();
            CommandResponseValidate(commandresponce);
            UpdateDarkCalibrationDate();
            StatusUpdate();

        }

        /// <summary>
        /// 白キャリブレーション日付更新
        /// </summary>
        /// <returns></returns>
        public void UpdateWhiteCalibrationDate()
        {
            // Same rule as for the dark date: only an OK00 response updates LastWhiteCalibration
            // and the date table.
            DateTime date;
            if (DemoLegacySdk.GetWhiteCalibrationDate(out date) == "OK00")
            {
                _status.LastWhiteCalibration = date;
                _calibrationDateTable.UpdateWhiteCalibrationDate(_status.LastWhiteCalibration);
            }
        }

        /// <summary>
        /// 白キャリブレーション 
        /// </summary>
        [Execute]
        public void WhiteCalibration()
        {
            // Same sequence as DarkCalibration, applied to the white plate: command, validation,
            // date refresh, then status refresh.
            var commandresponce = DemoLegacySdk.PerformWhiteCalibration();
            CommandResponseValidate(commandresponce);
            UpdateWhiteCalibrationDate();
            StatusUpdate();
        }

        /// <summary>
        /// ユーザーキャリブレーション 
        /// </summary>
        [Execute]
        public void UserCalibration()
        {
            // After the user calibration command, this refreshes the white calibration date. The
            // user date in status is set only from the date table during StatusUpdate.
            var commandresponce = DemoLegacySdk.PerformUserCalibration();
            CommandResponseValidate(commandresponce);
            UpdateWhiteCalibrationDate();
            StatusUpdate();
        }
        /// <summary>
        /// 光沢キャリブレーション
        /// </summary>
        [Execute]
        public void GlossCalibration()
        {
            // Throws on every call, consistent with the unsupported gloss plate id.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// ユーザーキャリブレーション無効
        /// </summary>
        /// <returns></returns>
        [Execute]
        public bool IsActiveAnnualCalibrationInvoke()
        {
            // "機器に存在しないコマンド" とのことで断念
            return false;
        }
        /// <summary>
        /// ユーザーキャリブレーションモード
        /// </summary>
        /// <returns></returns>
        [Execute]
        public CM5Const.CM5UserCalibrationModeEnum GetUserCalibrationMode()
        {
            // Throws InvalidOperationException on every call; user-calibration mode cannot be
            // queried through this class.
            throw new InvalidOperationException();
        }



        /// <summary>
        /// 測定条件を更新
        /// </summary>
        /// <param name="measurementArea">測定領域</param>
        /// <param name="measCondMode">測定モード</param>
        /// <param name="specularComponent">正反射取り込み設定</param>
        /// <param name="waitingTime">測定クールダウン時間</param>
        /// <param name="autoAverageTimes">短時間積分側での複数測定の平均回数</param>
        /// <param name="manualAverageTimes">取り込み回数</param>
        [Execute]
        public void SetMeasurementCondition(CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5SpecularComponentEnum specularComponent,
           int waitingTime, int autoAverageTimes, int manualAverageTimes)
        {
            // Passes the arguments unchanged to SetMeasurementConditionMain. SetAverageTimes also
            // goes through this overload, so both paths share the same SDK writes and refreshes.
            SetMeasurementConditionMain(measurementArea, measCondMode, specularComponent, waitingTime, autoAverageTimes, manualAverageTimes);

        }

        /// <summary>
        /// 測定条件を 
        /// 　　デバイスから読み込んで 
        /// 　　　　プロパティの内容を更新する 
        /// 
        /// ※予約関数 
        /// 　認識プロパティ読込時のみ使用の想定
        /// </summary>
        [Execute]
        public void ReadMeasurementConditionFromSensor()
        {
            // All three reads are validated before any property is assigned, so an error on any
            // read leaves all three properties unchanged. The raw integers are cast straight to
            // the enums. C# does not range-check such casts, so an unknown device value becomes an
            // undefined enum value rather than an exception.
            int status;
            int spec;
            int measType;

            var commandresponce = DemoLegacySdk.GetMeasurementArea(out status);
            CommandResponseValidate(commandresponce);
            commandresponce = DemoLegacySdk.GetSpecularComponent(out spec);
            CommandResponseValidate(commandresponce);
            commandresponce = DemoLegacySdk.GetMeasurementType(out measType);
            CommandResponseValidate(commandresponce);

            // Only area, mode and specular component come back from the device. Waiting time and
            // the average counts are not read and keep their last set values.
            MeasurementArea = (CM5Const.CM5MeasurementAreaEnum)status;
            MeasCondMode = (CM5Const.CM5MeasCondModeEnum)measType;
            SpecularComponent = (CM5Const.CM5SpecularComponentEnum)spec;
        }

        /// <summary>
        /// 測定
        /// </summary>
        /// <returns></returns>
        [Execute]
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            // PerformMeasurement and then PollingMeasurement are each validated before
            // ExecuteMeasure runs, so a device error from either call throws and no MeasuredData
            // is built. The averaging and waiting settings are not sent here; they are whatever
            // the last condition update stored.
            var commandresponce = DemoLegacySdk.PerformMeasurement();
            CommandResponseValidate(commandresponce);
            commandresponce = DemoLegacySdk.PollingMeasurement();
            CommandResponseValidate(commandresponce);
            var md = ExecuteMeasure(_info, _status, _warnings);
            return md;
        }

        /// <summary>
        /// センサートリガーモードの開始指示用 Command
        /// 正常開始しなかった場合は セッションタイムアウト時に継続してる可能性もあり
        /// </summary>
        /// <param name="onMeasured">測定正常完了（保存時にセッションタイムアウトを監視対象外にする</param>
        [Execute]
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<HathorRuntimeException> onMeasuredError)
        {
            // Trigger mode is not available: both start and end throw InvalidOperationException,
            // so measuring goes only through MeasureByCurrentMeasurementCondition or
            // MeasureOneTime.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// センサートリガーモードの解除指示命令
        /// </summary>
        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void EndSensorTriggerMeasurementMode()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Target 情報取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            // The target and sample storage operations in this group throw
            // InvalidOperationException on every call; nothing in this class stores targets or
            // samples.
            throw new InvalidOperationException();
        }

        public Target ReadTarget(int targetNumber, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            throw new InvalidOperationException();
        }

        public void DeleteTarget(int targetNumber)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// サンプル情報取得
        /// </summary>
        public IEnumerable<int> GetSampleNumbers()
        {
            throw new InvalidOperationException();
        }

        public Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Fixed-term processing cannot be started or stopped; both calls throw
        /// InvalidOperationException.
        /// </summary>
        public void StartFixedTermProcess()
        {
            throw new InvalidOperationException();
        }

        public void StopFixedTermProcess()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// キャリブレーションスキップ可否 
        /// 部品交換直後の再スタート直後FactoryCalibrationステータスのままとかであればSKIP不要 
        /// その他条件を含め、判断するので個々のデバイス クラスで Override
        /// </summary>
        /// <returns></returns>
        public bool IsSkipZeroCalibration()
        {
            // True when status is FactoryCal or Measure, and false for NON or any other value. For
            // example, right after construction the status is FactoryCal, so this returns true. It
            // returns false once StatusUpdate maps the all-invalid device code to NON.
            return Status.CalibrationStatus == SensorCalibrationStatus.FactoryCal || Status.CalibrationStatus == SensorCalibrationStatus.Measure;
        }

        ///<summary>
        ///フラッシュ発光カウント取得
        ///</summary>
        [Execute]
        public int ReadFlashCount()
        {
            // Flash count and periodic calibration info are unavailable; both throw
            // InvalidOperationException.
            throw new InvalidOperationException();
        }


        /// <summary>
        /// 定期校正情報を取得
        /// enable : 有効無効
        /// interval : yyyy 定期校正の頻度
        /// startYear : 定期校正開始日 yyyy
        /// startMonth : 定期校正開始日 mm
        /// startDay : 定期校正開始日 dd
        /// </summary>
        [Execute]
        public void GetPeriodicCalibrationInfo(out bool enable, out int interval, out int startYear, out int startMonth, out int startDay)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 発光可否
        /// </summary>
        [Execute]
        public bool CanEmitLight()
        {
            //GetCalibrationStatus（）からの結果で判定 
            StatusUpdate();
            // The preceding StatusUpdate refreshes calibration status and CanMeasure. Within this
            // class EmitLightStatus is set only by the constructor, so the value returned is the
            // one set there unless other code changes the status object.
            return _status.EmitLightStatus;
        }

        /// <summary>
        /// FW2.00判定 
        /// CM_5のSDKが準備できてからこの関数は使わない事。
        /// </summary>
        /// <returns></returns>
        public bool IsUseSdk()
        {
            // Constant false.
            return false;
        }

        /// <summary>
        /// CM-L2専用
        /// Halogen 裏打ち定義の保持場所
        /// 
        /// ※未実装理由：Demoでの使用を想定していないため
        /// </summary>
        public HazeBackingEnum HazeBackingType { get; set; }

        /// <summary>
        /// センサー状態更新（非推奨）
        /// </summary>
        [Execute]
        public void UpdateSensorStatus()
        {
            // Same refresh as StatusUpdate: it queries calibration status from the SDK, reloads
            // the dates from the date table and recomputes CanMeasure.
            StatusUpdate();
        }

        /// <summary>
        /// Finder画像取得
        /// </summary>
        public void OpenFinder()
        {
            // Finder operations are unsupported and throw NotSupportedException, in line with the
            // FinderImage property.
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

        /// <summary>
        /// User illuminant data can be neither set nor read through this class; both directions
        /// throw NotSupportedException.
        /// </summary>
        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData)
        {
            throw new NotSupportedException();
        }

        public SensorUserIlluminantData GetUserIlluminant()
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Instrument initialization and the job-info count, read and clear members are
        /// unsupported; each throws NotSupportedException.
        /// </summary>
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

        /// <summary>
        /// Default job settings and job capability are not supplied; callers get
        /// NotSupportedException.
        /// </summary>
        public void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition, out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            throw new NotSupportedException();
        }

        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Must run before any calibration, status or condition update, because those use the table
        /// created here. The table is configured from the current SpecularComponent,
        /// MeasurementArea and user-calibration flag. ReadMeasurementConditionFromSensor does not
        /// touch the table, so it can fill those properties beforehand. SetMeasurementConditionMain
        /// cannot be used that way, because it uses the table. Afterwards both dates are loaded
        /// from the SDK.
        /// </summary>
        protected void SetCalibrationDateTable()
        {
            _calibrationDateTable = new CM5CalibrationDateTable();
            _calibrationDateTable.SetConditions(SpecularComponent, MeasurementArea, _status.IsUserCalibrationMode);
            UpdateDarkCalibrationDate();
            UpdateWhiteCalibrationDate();
        }

        /// <summary>
        /// Every SDK response in this class passes through here; it only forwards to
        /// CommandResponseExceptionNotify.
        /// </summary>
        private void CommandResponseValidate(string commandresponce)
        {
            CommandResponseExceptionNotify(commandresponce);
        }

        /// <summary>
        /// When the last three parameters are omitted, the Caller* attributes fill them at compile
        /// time from the call site.
        /// </summary>
        private void CommandResponseExceptionNotify(string commandresponce, [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            HathorSensorException error = null;
            // The lookup matches the exact response string; a string that is not in the table
            // returns without throwing.
            if (_errorCodeTable.TryGetValue(commandresponce, out error))
            {
                throw (HathorSensorException)Activator.CreateInstance(error.GetType(), $"{error.Message}{string.Format("{0}{1}({2})", callerFilePath, callerMemberName, callerLineNumber)}", error.MessageId, error.ErrorCode);
            }
        }

        /// <summary>
        /// センサーの識別情報を取得
        /// </summary>
        internal void GetSensorIdentification()
        {
            // Reads the device identity and fills Info. Until this runs, Info holds only the
            // values of a freshly constructed SensorInfo, and ExecuteMeasure receives that same
            // object.
            var commandresponce = DemoLegacySdk.GetInstrumentInfo(out var instInfo);
            CommandResponseValidate(commandresponce);
            SetSensorInfo(instInfo);
        }

        /// <summary>
        /// Converts the SDK instrument record into Info. The variation determines the model name
        /// through the derived GetSensorName, and the serial number is stored as its string form.
        /// </summary>
        private void SetSensorInfo(InstrumentInfo instInfo)
        {
            var variation = new DeviceVariation(instInfo.Variation);

            _info.Name = GetSensorName(variation);
            _info.Variation = variation;
            _info.Serial = new DeviceSerial(instInfo.Serial.ToString());
            // The pattern pads the minor version to two digits and the third part to four, so
            // under standard .NET formatting parts 1, 2 and 3 read 1.02.0003.
            _info.FirmwareVersion = new DeviceFirmwareVersion(instInfo.FirmVersionMajor, instInfo.FirmVersionMinor, instInfo.FirmVersionFree, "{0:0}.{1:00}.{2:0000}");
            // The wavelength start, end, pitch and point count are copied as the instrument
            // reports them; the size is not computed from the range.
            _info.WavelengthFrom = new SensorWavelengthFrom(instInfo.WaveLengthStart);
            _info.WavelengthTo = new SensorWavelengthTo(instInfo.WaveLengthEnd);
            _info.WavelengthPitch = new SensorWavelengthPitch(instInfo.WaveLengthPitch);
            _info.WavelengthSize = new SensorWavelengthSize(instInfo.SpectrumDataCount);
        }

        /// <summary>
        /// Used by the calibration methods, CanEmitLight, UpdateSensorStatus and
        /// SetMeasurementConditionMain; each call costs one SDK round trip.
        /// </summary>
        protected void StatusUpdate()
        {
            StatusUpdateMain();
        }

        [Execute(Priority = ExecuteAttributeBase.PriorityEnum.Ignored)]
        private void StatusUpdateForFixedTermProcess()
        {
            StatusUpdateMain();
        }

        /// <summary>
        /// Asks the SDK for the calibration status code and throws on an error response. Otherwise
        /// it casts the raw integer to STR_WhiteCalibrationStatusEnum before applying it.
        /// </summary>
        private void StatusUpdateMain()
        {
            var commandresponce = DemoLegacySdk.GetCalibrationStatus(out var calibrationExistence);
            CommandResponseValidate(commandresponce);
            SetSensorStatus((STR_WhiteCalibrationStatusEnum)calibrationExistence);
        }

        /// <summary>
        /// センサーの状態を更新
        /// </summary>
        /// <param name="whiteCalibrationExistence"></param>
        private void SetSensorStatus(STR_WhiteCalibrationStatusEnum whiteCalibrationExistence)
        {

            //CalibrationStatus
            CalibrationStatusUpdate(whiteCalibrationExistence);
            // CanMeasure is true only when calibration status is Measure; FactoryCal and NON both
            // leave it false.
            _status.CanMeasure = _status.CalibrationStatus == SensorCalibrationStatus.Measure;
        }

        /// <summary>
        /// Dates are copied from the date table on every call, overwriting what
        /// UpdateDarkCalibrationDate or UpdateWhiteCalibrationDate wrote directly into status.
        /// </summary>
        private void CalibrationStatusUpdate(STR_WhiteCalibrationStatusEnum whiteCalibrationExistance)
        {
            _status.LastDarkCalibration = _calibrationDateTable.GetLastDarkCalibrationDate();   // CM-20XXではBlack補正を1項目にした 
            _status.LastWhiteCalibration = _calibrationDateTable.GetLastWhiteCalibrationDate();
            _status.LastUserCalibration = _calibrationDateTable.GetLastUserCalibrationDate();

            // Three device codes are mapped: all invalid becomes NON, dark valid only becomes
            // FactoryCal, and measurement possible becomes Measure.
            switch (whiteCalibrationExistance)
            {
                case STR_WhiteCalibrationStatusEnum.DARKCAL_INVALID_WHITECAL_INVALID_USERCAL_INVALID:
                    _status.CalibrationStatus = SensorCalibrationStatus.NON;
                    break;
                case STR_WhiteCalibrationStatusEnum.DARKCAL_VALID_WHITECAL_INVALID_USERCAL_INVALID:
                    _status.CalibrationStatus = SensorCalibrationStatus.FactoryCal;
                    break;
                case STR_WhiteCalibrationStatusEnum.MEASUREMENT_POSSIBLE:
                    _status.CalibrationStatus = SensorCalibrationStatus.Measure;
                    break;
                // Any other code leaves CalibrationStatus at its previous value; for example, an
                // unmapped code right after construction keeps FactoryCal.
                default:
                    break;
            }
        }

        /// <summary>
        /// 測定条件 SCIリスト
        /// </summary>
        protected CM5Const.CM5SpecularComponentEnum[] GetMeasCondScieList()
        {
            // Returns the specular components that apply to the current setting, read from the
            // backing field.
            var enum0 = new CM5Const.CM5SpecularComponentEnum[]
            {
             CM5Const.CM5SpecularComponentEnum.SCI
            };

            var enum1 = new CM5Const.CM5SpecularComponentEnum[]
            {
             CM5Const.CM5SpecularComponentEnum.SCE
            };

            var enum2 = new CM5Const.CM5SpecularComponentEnum[]
            {
             CM5Const.CM5SpecularComponentEnum.SCI,
             CM5Const.CM5SpecularComponentEnum.SCE
            };

            // SCI gives [SCI], SCE gives [SCE] and SCI_SCE gives [SCI, SCE]; any other value falls
            // back to [SCI]. A new array is built on each call, so callers may modify the result.
            if (_specularComponent == CM5Const.CM5SpecularComponentEnum.SCI)
                return enum0;
            else if (_specularComponent == CM5Const.CM5SpecularComponentEnum.SCE)
                return enum1;
            else if (_specularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
                return enum2;
            else
                return enum0;
        }

        /// <summary>
        /// 白基板 ID・データ
        /// </summary>
        protected void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            // Reads the plate id from the SDK; an error response throws before either the field or
            // status changes.
            int id;
            var commandresponce = DemoLegacySdk.GetWhiteCalibrationPlateId(out id);
            CommandResponseValidate(commandresponce);
            // The id is built with SIZE_WHITE_CAL_ID, and the same object is stored both in the
            // field behind WhiteCalibrationPlateId and in status.
            _whiteCalibrationPlateId = new WhiteCalibrationPlateId(id, CIS_Command.SIZE_WHITE_CAL_ID);
            _status.WhiteCalibrationPlateID = _whiteCalibrationPlateId;
        }

        /// <summary>
        /// 測定条件読み込み
        /// 　2.1.1. 仕様書　Measurement Condition「○＆ RJ45 2 Ready」　→  　無
        /// 　2.1.2. 概要仕様書　Parameter Write　→　○
        ///
        /// </summary>
        /// <param name="measurementArea"></param> measurementArea 測定領域
        /// <param name="measCondMode"></param>  measCondMode     測定モード
        /// <param name="specularComponent"></param>　specularComponent 正反射取り込み設定
        /// <param name="waitingTime"></param>　waitingTime         測定クールダウン時間
        /// <param name="autoAverageTimes"></param>　autoAverageTimes  短時間積分側での複数測定の平均回数
        /// <param name="manualAverageTimes"></param>　manualAverageTimes 取り込み回数
        protected void SetMeasurementConditionMain(CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5SpecularComponentEnum specularComponent,
            int waitingTime, int autoAverageTimes, int manualAverageTimes)
        {
            // Writes area, specular component and measurement type to the SDK in that order,
            // validating each one. If a later write fails, the earlier ones have already reached
            // the device while the properties still hold the old values.
            var commandresponce = DemoLegacySdk.SetMeasurementArea((int)measurementArea);
            CommandResponseValidate(commandresponce);
            commandresponce = DemoLegacySdk.SetSpecularComponent((int)specularComponent);
            CommandResponseValidate(commandresponce);
            commandresponce = DemoLegacySdk.SetMeasurementType((int)measCondMode);
            CommandResponseValidate(commandresponce);

            // Properties are assigned only after all three writes succeed, and before the date
            // table is reconfigured, because SetConditions reads SpecularComponent and
            // MeasurementArea. With SCI_SCE the table keeps its previous conditions.
            MeasurementArea = measurementArea;
            MeasCondMode = measCondMode;
            SpecularComponent = specularComponent;
            WaitingTime = waitingTime;
            AutoAverageTimes = autoAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            //もし、合成オール測定に変更した場合のキャリブレーションステータス状態をリーチさせるためにSemiAutoのままだと困るので、
            //"合成オール"の場合は、確定団項目の設定を見送る
            if (SpecularComponent != CM5Const.CM5SpecularComponentEnum.SCI_SCE) _calibrationDateTable.SetConditions(SpecularComponent, MeasurementArea,
                                                                                        _status.IsUserCalibrationMode);
            // After the table is configured, both dates are refreshed, status is re-read and the
            // white plate id is reloaded. Each step is another SDK call that can throw after the
            // properties have already changed.
            UpdateDarkCalibrationDate();
            UpdateWhiteCalibrationDate();
            StatusUpdate();
            //白基板 ID・データ
            SetPropertyWhiteCalibrationPlateIdAndData();
        }

        /// <summary>
        /// データ採取１回 
        /// 　　基本的に測定条件のAutoAverage設定を無視して測定を行ってください 
        /// </summary>
        public MeasuredData MeasureOneTime()
        {
            // Saves the current averaging and waiting values so that the caller's condition
            // survives the single shot.
            int oldautoAverageTimes = AutoAverageTimes;
            int oldmanualAverageTimes = ManualAverageTimes;
            int oldwaitingTime = WaitingTime;
            // Forces one auto average, one manual capture and zero waiting time through the full
            // condition update. That update also re-sends area, specular component and type to the
            // SDK and refreshes dates, status and plate id.
            SetAverageTimes(1, 1, 0);
            MeasuredData md = null;
            try
            {
                md = MeasureByCurrentMeasurementCondition();
            }
            catch (HathorSensorException e)
            {
                throw e;
            }
            finally
            {
                // Runs on both success and failure. For example, stored values 3, 5 and 2 are
                // restored to AutoAverageTimes, ManualAverageTimes and WaitingTime even when the
                // measurement throws. The restore is itself a full condition update with SDK
                // calls.
                SetAverageTimes(oldautoAverageTimes, oldmanualAverageTimes, oldwaitingTime);
            }
            return md;
        }

        /// <summary>
        /// 対象のTargetUuid重複有無
        /// </summary>
        /// <param name="targetNumber">Target番号</param>
        /// <param name="dataUuid">測定データUUID</param>
        /// <returns>True:ファイルに記載されているUUIDと一致</returns>
        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// target書き込み
        /// </summary>
        public void WriteTarget(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 目視パラメトリック係数付きの新仕様のtargetを旧仕様で保存する場合、こちらのメソッドを使う。
        /// 旧仕様に合わせ、係数と許容値はそれぞれのセンサークラスで対応しなければならない。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="targetNumber"></param>
        /// <param name="parametricCoefficientCollection">Sci/Sce、Illuminant、Observerのコレクション。存在しない場合はnull</param>
        public void WriteTargetLegacy(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザーキャリブレーションデータ書込
        /// </summary>
        /// <param name="condition">キャリブレーション条件</param>
        /// <param name="userCalId">キャリブレーションデータ（白基盤のＩＤとして扱う）</param>
        /// <param name="data">キャリブレーションデータ／３９項目のキャリブレーションデータ</param>
        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザーキャリブレーションデータ読込
        /// </summary>
        /// <param name="condition">キャリブレーション条件</param>
        /// <param name="userCalId">キャリブレーションデータ（白基盤のＩＤとして扱う）</param>
        /// <param name="data">キャリブレーションデータ／３９項目のキャリブレーションデータ</param>
        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザーキャリブレーション有効／無効設定
        /// </summary>
        /// <param name="calEnable">true : 有効</param>
        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザーキャリブレーション有効／無効取得
        /// 現在の測定モードと一緒に返却
        /// </summary>
        /// <param name="calEnable">true : 有効</param>
        /// <param name="measMode">現在の測定モード</param>
        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            // Always reports user calibration off and SCI mode, without asking the SDK.
            calEnable = SensorEnableOnOffEnum.Off;
            measMode = SensorMeasModeEnum.SCI;
        }

        /// <param name="cancellationTokenSource"></param>
        /// <returns></returns>
        public IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 平均化回数更新
        /// </summary>
        /// <param name="autoAverageTimes">短時間積分側での複数測定の平均回数</param>
        /// <param name="manualAverageTimes">取り込み回数</param>
        /// <param name="waitingTime">測定クールダウン時間</param>
        private void SetAverageTimes(int autoAverageTimes, int manualAverageTimes, int waitingTime)
        {
            // Reorders the arguments: this method takes the waiting time last, while the public
            // overload takes it before the two counts. The current area, mode and specular
            // component are passed back unchanged.
            SetMeasurementCondition(MeasurementArea, MeasCondMode, SpecularComponent, waitingTime, autoAverageTimes, manualAverageTimes);
        }

        /// <summary>
        /// グループリスト取得
        /// </summary>
        public IEnumerable<string> ReadGroupNames()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// グループ名書込
        /// </summary>
        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 初期グループ登録ゲット
        /// </summary>
        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants()
        {
            throw new NotImplementedException();
        }

        #region QCAPI 現行の「QC.dll 1.8.0.x以降」で対応不要だと判断したもの


        /// <summary>
        /// センサーのデフォルトの許容値の読込む
        /// 
        /// ＶＥから読出した基準値データによる許容値を作って呼び元に返すこと。
        /// </summary>
        /// <returns>許容値( Avalue 、許容差 、色差、色差２ )</returns>
        public BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 色空間情報読込
        /// </summary>
        /// <returns>カラースペース</returns>
        public SensorColorSpaceEnum ReadColorSpace()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 色差情報読込
        /// </summary>
        /// <returns>色差</returns>
        public SensorColorDifferenceEnum ReadColorDifference()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// カスタム指数情報読込
        /// </summary>
        /// <returns>カスタム指数</returns>
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 色空間情報読み込み
        /// </summary>
        /// <returns>色空間</returns>
        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            // Ignores targetNumber and forwards to the parameterless overload; the next two
            // overloads follow the same pattern.
            return ReadColorSpace();
        }

        /// <summary>
        /// 色差情報読み込み
        /// </summary>
        /// <returns>色差</returns>
        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            return ReadColorDifference();
        }

        /// <summary>
        /// カスタム指数情報読み込み
        /// </summary>
        /// <returns>カスタム指数</returns>
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            return ReadCustomIndexes();
        }

        /// <summary>
        /// ワーニング情報読込
        /// </summary>
        /// <returns>ターゲット内のサンプルの警告数</returns>
        public int ReadWarningLevel()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ワーニング情報書込
        /// </summary>
        /// <param name="warningLevel">ターゲット内のサンプルの警告数</param>
        public void WriteWarningLevel(int warningLevel)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// ターゲットにアクセスします。
        /// いわゆるData Access関数
        /// </summary>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <returns>ターゲット</returns>
        public Target ReadTarget(int targetNumber)
        {
            throw new NotImplementedException();
        }
        
        public bool ReadTargetProtect()
        {
            throw new NotImplementedException();
        }

        public void WriteTargetProtect(bool isTargetProtect)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ターゲットを更新します。
        /// NOTE: JobDataを書き込むモードなら、JobData向け更新。
        /// </summary>
        /// <param name="measuredDataUUID">測定データUUID</param>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <param name="name">ターゲット名</param>
        /// <param name="bankToleranceCollection">許容値コレクション</param>
        /// <param name="groupList">
        /// 所属グループリスト（順番は CM-DA2.TarGroup.dll の実装によります）
        ///      未指定ならデフォルト値で登録したと解釈
        /// </param>
        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ターゲットを更新します。
        /// 目視パラメトリック係数付きの新仕様のtargetを旧仕様で保存する場合、こちらのメソッドを使う。
        /// 旧仕様に合わせ、係数と許容値はそれぞれのセンサークラスで対応しなければならない。
        /// </summary>
        /// <param name="measuredDataUUID"></param>
        /// <param name="targetNumber"></param>
        /// <param name="name"></param>
        /// <param name="bankToleranceCollection">許容値コレクション</param>
        /// <param name="parametricCoefficientCollection">Sci/Sce、Illuminant、Observerのコレクション。存在しない場合はnull</param>
        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// サンプル情報（測定日時）比較
        /// </summary>
        /// <param name="sampleNumber">サンプル番号</param>
        /// <param name="fromDate">日時情報</param>
        /// <param name="toDate">日時情報</param>
        /// <param name="readSampleParameter">参考情報：これ関連のIFはSensorには使わない。</param>
        /// <returns>比較結果</returns>
        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// パラメトリック係数
        /// </summary>
        /// <param name="target">Target(青本体だと、ステップ間で保存領域が接しており、断定保存が使えないため。)</param>
        /// <returns>Target内のパラメトリック係数</returns>
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            // Parametric coefficients cannot be read; both overloads throw NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// パラメトリック係数
        /// </summary>
        /// <param name="target">Target(青本体だと、ステップ間で保存領域が接しており、断定保存が使えないため。)</param>
        /// <param name="targetNumber">ターゲット番号(CM-700D対応ハンドルでは引数のTargetから読むが、それ以外のセンサーでは単純にreadさせる等 )</param>
        /// <returns>Target内のパラメトリック係数</returns>
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 計測条件データ更新
        /// </summary>
        public void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
        }

        /// <summary>
        /// PCリモート状態
        /// </summary>
        /// <returns>true：リモート</returns>
        public bool IsRemoteDataExistence()
        {
            // Constant false, so no remote data is reported.
            return false;
        }

        /// <summary> 
        /// CM/SF画面制御 
        /// </summary> 
        /// <param name="screenData">CM/SF画面測定値制御情報</param> 
        /// <param name="evaluation">TolerancList</param> 
        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, DradeVio.Hathor.Libs.Core.QC.Evaluation evaluation)
        {
            // Instrument screen display is unsupported. DisplayClear below accepts the call and
            // does nothing.
            throw new NotSupportedException();
        }

        /// <summary> 
        /// CM/SF全データクリア 
        /// </summary> 
        public void DisplayClear()
        {
        }

        /// <summary>
        /// Returns false for every number, so no target counts as a job target; WriteTargetForJob
        /// throws NotSupportedException.
        /// </summary>
        public bool IsJobTargetNumber(int targetNumber)
        {
            return false;
        }
        public void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// CM_7 専用
        /// トリガー測定の場合、追加測定を行った際のデータ処理を行います。  
        /// パラメトリック計算とか。
        /// </summary>
        /// <param name="autoAverageTimes">１回の補正のトリガー測定回数</param> 
        /// <param name="primaryData">プライマリ測定データ</param> 
        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// CM_5 専用
        /// 測定データ利用不能 エラーの場合、照明毎で値を分解して取得
        /// </summary>
        /// <returns></returns>
        public MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Returns the same instance unchanged; no splitting by illuminant is done here.
            return data;
        }


        /// <summary>
        /// ジョブログ登録情報
        /// </summary>
        public void WriteJobHeader(in JobInfo jobInfo)
        {
            // Writing job log headers, steps and images is unsupported; each call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 指定したジョブログにステップを登録する
        /// </summary>
        public void WriteJobStep(int jobNum, in IJobStep step)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 指定したジョブログに画像データを登録する
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="image">画像データ</param>
        public void WriteJobImage(int jobNum, in JobImage image)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Tolerance list item codes are not provided; the call throws NotSupportedException.
        /// </summary>
        public IEnumerable<ListItemCode> GetUsableToleranceListItemCodes()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 状態確認
         /// </summary>
        public bool CheckConnection()
        {
            // Returns true without contacting the SDK, so the connection check passes on every
            // call.
            return true;
        }

        public void SetUserIlluminantDocumentData(UserIlluminantDocumentData userIlluminantDocumentData)
        {
        }

        /// <summary>
        /// Constant false; SetUserIlluminantDocumentData above ignores its argument.
        /// </summary>
        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            return false;
        }

        /// <summary>
        /// Tolerance-data reads and the tolerance-list overloads of WriteTargetLegacy and
        /// UpdateTarget throw NotSupportedException.
        /// </summary>
        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            throw new NotSupportedException();
        }

        public void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }
        public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
        {
            throw new NotSupportedException();
        }
    };
}
