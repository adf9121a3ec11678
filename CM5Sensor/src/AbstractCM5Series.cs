using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
/// <summary>
/// CM5抽象クラス
/// </summary>
public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
{
    /// <summary>
    /// 共通受信タイムアウトmsec
    /// </summary>
    protected const int DEFAULT_RECEIVE_TIMEOUT_MSEC = 5000;

    /// <summary>
    /// キャリブレーション系コマンドの受信タイムアウトmsec
    /// </summary>
    private const int CALIBRATION_RECEIVE_TIMEOUT_MSEC = 30000;

    /// <summary>
    /// リモート計測要求（MTC）送信間隔msec
    /// </summary>
    private const int INTERVAL_TIME_REMOTE_MSEC = 200;

    /// <summary>
    /// 最大リトライ回数
    /// </summary>
    private const int RETRY_MAX_TIMES = 200;

    /// <summary>
    /// 発光可能回数
    /// </summary>
    private const int EMISSION_AVAILABILITY_TIMES = 20;

    /// <summary>
    /// 発光可能チェック間隔msec
    /// </summary>
    private const int EMISSION_AVAILABILITY_CHECK_INTERVAL_MSEC = 200;

    /// <summary>
    /// カラー指標種別テーブル(シリーズ毎に変更が必要な場合はオーバーライドする)
    /// </summary>
    private Dictionary<int, TPR_Command> _targetTable = new Dictionary<int, TPR_Command>();

    /// <summary>
    /// レスポンスコードに対する、レスポンスビットをオンにする関数のディクショナリ
    /// </summary>
    private readonly Dictionary<string, Action> _responsCodeToWarningTable;

    /// <summary>
    /// 計測器コマンド実行の経路
    /// </summary>
    private SerialCommandRunner _serialCommandRunner;

    /// <summary>
    /// リモート計測完了時のコールバック
    /// </summary>
    private Action<MeasuredData> _onRemoteMeasured;

    /// <summary>
    /// リモート受信エラー発生時のコールバック
    /// </summary>
    private Action<HathorRuntimeException> _onRemoteMeasuredError;

    /// <summary>
    /// センサー情報
    /// </summary>
    private SensorInfo _info;

    /// <summary>
    /// センサー能力
    /// </summary>
    private SensorCapability _capability;

    /// <summary>
    /// 機器状態依存でのセンサー能力
    /// </summary>
    private ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;

    /// <summary>
    /// センサー状態
    /// </summary>
    private SensorStatus _status;

    /// <summary>
    /// センサー警告状態
    /// </summary>
    private SensorWarningStatus _warnings;

    /// <summary>
    /// センサー計測条件状態モード判定クラス
    /// </summary>
    private SensorMode _mode;

    /// <summary>
    /// リモートタスク
    /// </summary>
    private Task _taskRemote;

    /// <summary>
    /// リモート用キャンセルトークン
    /// </summary>
    private CancellationTokenSource _remoteCts;

    /// <summary>
    /// 計測データ保存数
    /// </summary>
    private int _measurementDataCount;

    /// <summary>
    /// 標準データ保存数
    /// </summary>
    private int _standardDataCount;

    /// <summary>
    /// 計測条件：計測データ保存数
    /// </summary>
    private int _measurementSaveDataCountLimit;

    /// <summary>
    /// 計測条件：標準データ保存数
    /// </summary>
    private int _standardSaveDataCountLimit;

    /// <summary>
    /// 計測条件：計測モード
    /// </summary>
    private CM5Const.CM5MeasCondModeEnum _measCondMode;

    /// <summary>
    /// 計測条件：照明条件
    /// </summary>
    private CM5Const.CM5MeasurementAreaEnum _measuementArea;

    /// <summary>
    /// 計測条件：正反射光成分
    /// </summary>
    private CM5Const.CM5SpecularComponentEnum _measSpecularComponent;

    /// <summary>
    /// センサー設定：正反射光成分
    /// </summary>
    /// <remarks>
    /// 既に計測済みの標準白色校正データを用いて計算される色度値に対し、
    /// 計測対象物の正反射光を含む、または含まない、どちらか一方の色度値を良く一致させるための設定
    /// </remarks>
    private CM5Const.CM5SpecularComponentEnum _specularComponentSensorSetting;

    /// <summary>
    /// 計測条件：年校自動起動設定
    /// </summary>
    private CM5Const.CM5OnOffAttributeEnum _isActiveAnnualCalibrationInvoke;

    /// <summary>
    /// 計測条件：オート平均回数
    /// </summary>
    private int _measCondAutoAverage;

    /// <summary>
    /// Observer
    /// </summary>
    private ObserverEnum _observer;

    /// <summary>
    /// Illuminant1
    /// </summary>
    private IlluminantEnum _illuminant1;

    /// <summary>
    /// Illuminant2
    /// </summary>
    private IlluminantEnum _illuminant2;

    /// <summary>
    /// Let Hathor application know whether a CM5 device have gotten currently 
    /// transmittance index. This property's value must be changeable because
    /// the transmittance index will not be necessarily able to be gotten 
    /// (for example, it changes whether sample cell is installed, etc.).
    /// </summary>
    private bool _isGetTransmittanceIndex;

    /// <summary>
    /// calibration date table
    /// </summary>
    private CM5CalibrationDateTable _calibrationDateTable;

    /// <summary>
    /// White calibration plate ID
    /// </summary>
    private WhiteCalibrationPlateId _whiteCalibrationPlateId;

    /// <summary>
    /// Observation and colorimetric method mapping table.
    /// </summary>
    /// <remarks>
    /// If you need to change method mapping for each series,
    /// override this. 
    /// </remarks>
    private Dictionary<int, SPR_Command> _sampleTable;

    /// <summary>
    /// 使用可能な計測種別を列挙する
    /// </summary>
    protected abstract IEnumerable<MeasuredType> GetUsableMeasuredTypes();

    /// <summary>
    /// 使用可能な計測エリアを列挙する
    /// </summary>
    protected abstract IEnumerable<MeasurementArea> GetUsableMeasurementAreas();

    /// <summary>
    /// 使用可能なジオメトリを列挙する
    /// </summary>
    protected abstract IEnumerable<Geometry> GetUsableGeometries();

    /// <summary>
    /// 使用可能なUV条件を列挙する
    /// </summary>
    protected abstract IEnumerable<UvCondition> GetUsableUvConditions();

    /// <summary>
    /// 光沢度が使用可能か
    /// </summary>
    protected abstract bool IsUsableGross();

    /// <summary>
    /// 計測データから計測条件を取得する
    /// </summary>
    protected abstract IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData);

    /// <summary>
    /// カラー値からTORコマンドのカラー値への変換テーブル
    /// </summary>
    internal abstract Dictionary<CM5Const.CM5ColorValueEnum, TOR_ColorValueEnum> ColorValueToTorColorValue();

    /// <summary>
    /// カラー値からTTRコマンドのカラー値への変換テーブル
    /// </summary>
    internal abstract Dictionary<CM5Const.CM5ColorValueEnum, TTR_ColorValueEnum> ColorValueToTtrColorValue();

    /// <summary>
    /// 計測条件を設定する
    /// </summary>
    public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

    /// <summary>
    /// 計測条件を読み出して取得する
    /// </summary>
    public abstract IMeasurementCondition ReadAndGetMeasurementCondition();

    /// <summary>
    /// スペクトル種別か判定し、そうでなければ観察条件を取得する
    /// </summary>
    public abstract bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition);

    /// <summary>
    /// センサー能力を決定する
    /// </summary>
    protected abstract SensorCapability DecideCapability();

    /// <summary>
    /// 機器状態依存でのセンサー能力を作成する
    /// </summary>
    protected abstract ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition();

    /// <summary>
    /// 計測結果のオブジェクトを組み立てる
    /// </summary>
    protected abstract MeasuredData BuildMeasuredData(List<Tuple<ISerialCommand, CM5Const.CM5SpecularComponentEnum>> measurementRecieveDataList, SensorInfo info, SensorStatus status, SensorWarningStatus warnings, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5MeasCondModeEnum measuredType, List<Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>> colorimetricDataList);

    /// <summary>
    /// MDRコマンドを作成する
    /// </summary>
    protected abstract ISerialCommand CreateMdrCommand();

    /// <summary>
    /// RDRコマンドを作成する
    /// </summary>
    protected abstract ISerialCommand CreateRdrCommand();

    /// <summary>
    /// RDR0コマンドを作成する
    /// </summary>
    protected abstract ISerialCommand CreateRdr0Command();

    /// <summary>
    /// 計測条件データを更新する
    /// </summary>
    public abstract void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition);

    /// <summary>
    /// バリエーションから機種名を取得する
    /// </summary>
    internal abstract DeviceModel GetDeviceName(DeviceVariation variation);

    /// <summary>
    /// IDRコマンドの結果からセンサー情報を作成する
    /// </summary>
    internal abstract SensorInfo CreateSensorInfo(IDR_Command idrcommand);

    /// <summary>
    /// サンプルを読み出す
    /// </summary>
    internal abstract Sample ReadSampleMain(int sampleNumber, SPR_Command sprCommand);

    /// <summary>
    /// 読み出したサンプルを組み立てる
    /// </summary>
    internal abstract Sample BuildSampleForReadSample(int sampleNumber, SPR_Command sprCommand, ISDR_Command sdrCommand);

    /// <summary>
    /// 必要であれば計測データを変更する
    /// </summary>
    public abstract MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data);

    /// <summary>
    /// 計測モードからUCRコマンドの計測モードへの変換テーブル
    /// </summary>
    private readonly Dictionary<SensorMeasModeEnum, UCR_MeasCondModeEnum> _measAreaToUcrMeasCondMode = new Dictionary<SensorMeasModeEnum, UCR_MeasCondModeEnum>
    {
        { SensorMeasModeEnum.NONE, UCR_MeasCondModeEnum.REFLECTANCE },
        { SensorMeasModeEnum.REFLECTANCE, UCR_MeasCondModeEnum.REFLECTANCE },
        { SensorMeasModeEnum.TRANSMITTANCE, UCR_MeasCondModeEnum.TRANSMITTANCE },
        { SensorMeasModeEnum.REFLECTANCE_PLATE, UCR_MeasCondModeEnum.REFLECTANCE_PLATE },
        { SensorMeasModeEnum.TRANSMITTANCE_LIQUID, UCR_MeasCondModeEnum.TRANSMITTANCE_LIQUID },
    };

    /// <summary>
    /// 計測エリアからUCRコマンドの計測エリアへの変換テーブル
    /// </summary>
    private readonly Dictionary<SensorMeasAreaEnum, UCR_MeasCondAreaEnum> _measAreaToUcrMeasCondArea = new Dictionary<SensorMeasAreaEnum, UCR_MeasCondAreaEnum>
    {
        { SensorMeasAreaEnum.NONE, UCR_MeasCondAreaEnum.LAV },
        { SensorMeasAreaEnum.LAV, UCR_MeasCondAreaEnum.LAV },
        { SensorMeasAreaEnum.SAV, UCR_MeasCondAreaEnum.SAV },
        { SensorMeasAreaEnum.MAV, UCR_MeasCondAreaEnum.MAV },
    };

    /// <summary>
    /// 正反射光成分からUCRコマンドの正反射光成分への変換テーブル
    /// </summary>
    private readonly Dictionary<SensorSpecularComponentEnum, UCR_SpecularComponentEnum> _measCondModeToUcrSpecularComponent = new Dictionary<SensorSpecularComponentEnum, UCR_SpecularComponentEnum>
    {
        { SensorSpecularComponentEnum.NONE, UCR_SpecularComponentEnum.SCI },
        { SensorSpecularComponentEnum.SCI, UCR_SpecularComponentEnum.SCI },
        { SensorSpecularComponentEnum.SCE, UCR_SpecularComponentEnum.SCE },
    };

    /// <summary>
    /// 計測モードからUCSコマンドの計測モードへの変換テーブル
    /// </summary>
    private readonly Dictionary<SensorMeasModeEnum, UCS_MeasCondModeEnum> _measAreaToUcsMeasCondMode = new Dictionary<SensorMeasModeEnum, UCS_MeasCondModeEnum>
    {
        { SensorMeasModeEnum.NONE, UCS_MeasCondModeEnum.REFLECTANCE },
        { SensorMeasModeEnum.REFLECTANCE, UCS_MeasCondModeEnum.REFLECTANCE },
        { SensorMeasModeEnum.TRANSMITTANCE, UCS_MeasCondModeEnum.TRANSMITTANCE },
        { SensorMeasModeEnum.REFLECTANCE_PLATE, UCS_MeasCondModeEnum.REFLECTANCE_PLATE },
        { SensorMeasModeEnum.TRANSMITTANCE_LIQUID, UCS_MeasCondModeEnum.TRANSMITTANCE_LIQUID },
    };

    /// <summary>
    /// 計測エリアからUCSコマンドの計測エリアへの変換テーブル
    /// </summary>
    private readonly Dictionary<SensorMeasAreaEnum, UCS_MeasCondAreaEnum> _measAreaToUcsMeasCondArea = new Dictionary<SensorMeasAreaEnum, UCS_MeasCondAreaEnum>
    {
        { SensorMeasAreaEnum.NONE, UCS_MeasCondAreaEnum.LAV },
        { SensorMeasAreaEnum.LAV, UCS_MeasCondAreaEnum.LAV },
        { SensorMeasAreaEnum.SAV, UCS_MeasCondAreaEnum.SAV },
        { SensorMeasAreaEnum.MAV, UCS_MeasCondAreaEnum.MAV },
    };

    /// <summary>
    /// 正反射光成分からUCSコマンドの正反射光成分への変換テーブル
    /// </summary>
    private readonly Dictionary<SensorSpecularComponentEnum, UCS_SpecularComponentEnum> _measCondModeToUcsSpecularComponent = new Dictionary<SensorSpecularComponentEnum, UCS_SpecularComponentEnum>
    {
        { SensorSpecularComponentEnum.NONE, UCS_SpecularComponentEnum.SCI },
        { SensorSpecularComponentEnum.SCI, UCS_SpecularComponentEnum.SCI },
        { SensorSpecularComponentEnum.SCE, UCS_SpecularComponentEnum.SCE },
    };

    /// <summary>
    /// 計測条件：オート平均回数（保存用）
    /// </summary>
    private int _autoAverageTimesStore = 1;

    /// <summary>
    /// CM5 抽象クラス
    /// </summary>
    /// <param name="serialCommandRunner">Serial communicator object to be used in this class</param>
    protected AbstractCM5Series(SerialCommandRunner serialCommandRunner)
    {
        // The runner is kept before the capability and data-count calls below, since those may use
        // the device link.
        this._serialCommandRunner = serialCommandRunner;
        // Each response code maps to the setter that raises its warning bit; codes not in this
        // table raise no warning.
        this._responsCodeToWarningTable = new Dictionary<string, Action>
        {
            {"OK02", this.SetWarnningOk02},
            {"OK09", this.SetWarnningOk09}
        };
        this._info = new SensorInfo();
        this._mode = SensorMode.Sensor();
        // These abstract calls run inside the base constructor, so derived overrides execute
        // before the derived constructor body and must not depend on its fields.
        this._capability = this.DecideCapability();
        this._capabilityOnDeviceCondition = this.CreateSensorCapabilityOnDeviceCondition();
        this._status = new SensorStatus();
        // Both warnings start at NORMAL, so a fresh sensor reports no warning until a response
        // sets one.
        this._warnings = new SensorWarningStatus
        {
            LampPowerForColorIsLow = SensorWarning.NORMAL,
            SpecifiedReflectanceOver = SensorWarning.NORMAL,
        };
        // Starts empty; entries are filled in later, so lookups before that find nothing.
        this._sampleTable = new Dictionary<int, SPR_Command>();

        // Called last so the fields above are ready when the stored data counts are read.
        this.GetDataCount();
    }

    #region ISensor

    /// <summary>
    /// 実センサー
    /// </summary>
    public ISensor RealSensor => this;

    /// <summary>
    /// センサー情報
    /// </summary>
    public ISensorInfo Info => this._info;

    /// <summary>
    /// センサー能力
    /// </summary>
    public ISensorCapability Capability => this._capability;

    /// <summary>
    /// センサー能力：機器状態
    /// </summary>
    public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition => this._capabilityOnDeviceCondition;

    /// <summary>
    /// センサー状態
    /// </summary>
    public ISensorStatus Status => this._status;

    /// <summary>
    /// センサー警告状態
    /// </summary>
    public ISensorWarningStatus Warnings => this._warnings;

    /// <summary>
    /// 計測モード
    /// </summary>
    public ISensorMode Mode => this._mode;

    /// <summary>
    /// 計測データ保存数
    /// </summary>
    public int MeasurementDataCount => this._measurementDataCount;

    /// <summary>
    /// 標準データ保存数
    /// </summary>
    public int StandardDataCount => this._standardDataCount;

    /// <summary>
    /// 計測データ保存数上限
    /// </summary>
    public int MeasurementSaveDataCountLimit => this._measurementSaveDataCountLimit;

    /// <summary>
    /// 標準データ保存数上限
    /// </summary>
    public int StandardSaveDataCountLimit => this._standardSaveDataCountLimit;

    /// <summary>
    /// デモモード
    /// </summary>
    public bool IsDemo => false;

    /// <summary>
    /// 白色校正板ID
    /// </summary>
    public WhiteCalibrationPlateId WhiteCalibrationPlateId => this._whiteCalibrationPlateId;

    /// <summary>
    /// 光沢度校正板（CG15)のロットID
    /// </summary>
    public GlossCalibrationPlateId GlossCalibrationPlateId
        => throw new NotSupportedException();

    /// <summary>
    /// 計測モード
    /// </summary>
    public CM5Const.CM5MeasCondModeEnum MeasCondMode
    {
        // Setters below go through SetProperty so bound views are notified only when the value
        // changes.
        get => this._measCondMode;
        private set => SetProperty(ref this._measCondMode, value);
    }

    /// <summary>
    /// 照明条件
    /// </summary>
    public CM5Const.CM5MeasurementAreaEnum MeasurementArea
    {
        get => this._measuementArea;
        private set => SetProperty(ref this._measuementArea, value);
    }

    /// <summary>
    /// 計測：正反射光成分
    /// </summary>
    public CM5Const.CM5SpecularComponentEnum MeasSpecularComponent
    {
        get => this._measSpecularComponent;
        protected set => SetProperty(ref this._measSpecularComponent, value);
    }

    /// <summary>
    /// 計測条件：オート平均回数
    /// </summary>
    public int MeasCondAutoAverageTimes 
    {
        get => this._measCondAutoAverage;
        private set => SetProperty(ref this._measCondAutoAverage, value);
    }

    /// <summary>
    /// 計測条件：オート平均回数（保存用）状態
    /// </summary>
    public int MeasCondAutoAverageTimesForStore
    {
        // Holds the averaging count written back on Dispose, so temporary changes to the working
        // count are not left on the device; it starts at 1.
        get => this._autoAverageTimesStore;
        internal set => SetProperty(ref this._autoAverageTimesStore, value);
    }

    /// <summary>
    /// 透過濃度値取得可能
    /// </summary>
    /// <remarks>
    /// CM5デバイスが透過濃度値を現在取得できるか否かを、
    /// Hathorアプリケーションに指示する。この状態は、たとえばサンプルセルが
    /// 装着されているかどうかによっても、変化する可能性がある。そのため
    /// プロパティ値は変更可能。
    /// </remarks>
    public bool IsGetTransmittanceIndex
    {
        get => this._isGetTransmittanceIndex;
        internal set => SetProperty(ref this._isGetTransmittanceIndex, value);
    }

    /// <summary>
    /// スペクトルまたは色度値の Observer 種別
    /// </summary>
    public ObserverEnum Observer
    {
        // Unlike the properties above, these setters raise no change notification.
        get => this._observer;
        private set => this._observer = value;
    }

    /// <summary>
    /// スペクトルまたは色度値の Illuminant1 種別
    /// </summary>
    public IlluminantEnum Illuminant1
    {
        get => this._illuminant1;
        private set => this._illuminant1 = value;
    }

    /// <summary>
    /// スペクトルまたは色度値の Illuminant2 種別
    /// </summary>
    public IlluminantEnum Illuminant2
    {
        get => this._illuminant2;
        private set => this._illuminant2 = value;
    }

    /// <summary>
    /// カメラファインダー用の1CHファイルカメラで撮影したビットマップ画像
    /// </summary>
    public Bitmap FinderImage
        => throw new NotSupportedException();

    /// <summary>
    /// 指定機種に使用可能なセンサーカテゴリを列挙する
    /// </summary>
    /// <returns>センサーカテゴリの列挙</returns>
    /// <remarks>
    /// CM5 系列は、個体毎に根底となるセンサーカテゴリが異なり、個体作成時に一旦利用可能なセンサーカテゴリを決定する。
    /// </remarks>
    public static IEnumerable<SensorCategory> GetSensorCategories()
        => new List<SensorCategory> { SensorCategory.SensorCategory_d8 };

    /// <summary>
    /// UnderAppCommandInTriggerMeasurementProcess
    /// </summary>
    public bool UnderAppCommandInTriggerMeasurementProcess { get; set; }

    /// <summary>
    /// リモート計測モード中で、かつ追加計測が必要な場合
    /// </summary>
    public bool IsNeedAdditionalTriggerMeasurement => false;

    /// <summary>
    /// CM5（使用可能条件測定器専用）使用可能フラグ
    /// </summary>
    /// <remarks>
    /// 使用可能設定をしている場合：True.
    /// 使用可能設定をしていない場合：False.
    /// </remarks>
    public bool IsInstrumentSettings => false;

    /// <summary>
    /// 微弱光しきい値
    /// <remarks>テンプレートに不純物を含ませないためにこのプロパティを追加した
    ///         このクラスではこのプロパティを使うことは無いのでこのクラスでの実装は不要</remarks>
    /// </summary>
    public int IsLowLightThreshold { get; set; }

    /// <summary>
    /// CM5（初期化ジョブ専用）初期調整フラグ
    /// </summary>
    /// <remarks>
    /// 初期調整中：True.
    /// 初期調整中でない場合：False.
    /// </remarks>
    public bool IsInstrumentInitialization => false;

    #endregion // ISensor

    /// <summary>
    /// 指定機種にHathor-SDK（調整用SDK）使用可否を返す
    /// </summary>
    /// <returns>使用可:true、使用不可:false</returns>
    public static bool IsUseSdkStatic() => false;

    /// <summary>
    /// デバイスの種類を返す。Hathorに接続できる専用のハードウェア機器はHARDWARE
    /// </summary>
    /// <returns>HARDWARE</returns>
    public static InstrumentTypeEnum InstrumentType() => InstrumentTypeEnum.HARDWARE;

    /// <summary>
    /// [Function]透過率測定をサポートするか
    /// </summary>
    /// <returns>true</returns>
    public static bool HasTransmittance() => true;

    /// <summary>
    /// [Function]光沢度、写像性測定をサポートするか
    /// </summary>
    /// <returns>false: 光沢度、写像性測定をサポートしない</returns>
    public static bool HasGloss() => false;

    /// <summary>
    /// [Function]不透明度計測をサポートするか
    /// </summary>
    /// <returns>true 不透明度計測をサポートする</returns>
    public static bool HasOpacity() => true;

    /// <summary>
    /// [Function]霧度計測をサポートするか
    /// </summary>
    /// <returns>true 霧度計測をサポートする</returns>
    public static bool HasHaze() => true;

    /// <summary>
    /// [Function]ユーザー校正実行モードをサポートするか
    /// </summary>
    /// <returns>true: ユーザー校正実行モードをサポートする</returns>
    public static bool HasUserCalibration() => true;

    /// <summary>
    /// [Function]校正板IDをサポートするか
    /// </summary>
    /// <returns>true: 校正板IDをサポートする</returns>
    public static bool HasUserCalibrationPlateID() => true;

    /// <summary>
    /// [Function]Bluetoothによる接続をサポートしているか
    /// </summary>
    /// <returns>false</returns>
    public static bool HasBlutoothConnect() => false;

    /// [Function]データ保存設定
    public void SetMeasurementSampleImageSaved(bool isImageSaved)
    {
    }

    /// <summary>
    /// 簡易接続時に、disposeにて終了時計測条件の書き戻しを行わないようにするよう
    /// その旨を記録する
    /// </summary>
    protected bool SimpleConnectFlag { get; set; }

    #region Dispose

    /// <summary>
    /// センサーを破棄する
    /// </summary>
    public void Dispose()
    {
        // Disposal never throws: a failure writing the conditions back is only logged, and the
        // runner is still disposed in the finally block.
        try
        {
            // 簡易接続の場合は計測条件の書き戻しなし
            if (!SimpleConnectFlag)
            {
                // プロパティを変更しないように、保存しておいたオート平均回数で計測条件を書き戻す
                this.SetMeasurementCondition(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimesForStore);
            }
        }
        catch (Exception ex)
        {
            // Only the message is logged; the exception is swallowed so the serial runner below is
            // always released.
            TheLogger.Error(ex.Message);
        }
        finally
        {
            // Reset so a later connect on this object writes the conditions back again unless it
            // sets the flag anew.
            SimpleConnectFlag = false;
            // The runner is disposed last because the write-back above still needs it.
            this._serialCommandRunner.Dispose();
        }
    }
    #endregion // Dispose

    #region IHasStatus
    /// <summary>
    /// センサー状態（発光可能か）を、デバイスから取得して状態を更新する
    /// </summary>
    /// <returns>true:発光可能 false:発光不可</returns>
    public bool CanEmitLight()
    {
        // 発光可否を判定する
        StatusUpdate();

        // 発光可否を返す
        return this._status.EmitLightStatus;
    }
    #endregion // IHasStatus

    #region IAdjustableDevice
    /// <summary>
    /// IAdjustableDeviceである
    /// </summary>
    public bool IsUseSdk()
    {
        // Delegates to the static check, which always returns false for this family.
        return AbstractCM5Series.IsUseSdkStatic();
    }
    #endregion // IAdjustableDevice

    /// <summary>
    /// 不透明度ヘイズ専用バッキング指示
    /// </summary>
    public HazeBackingEnum HazeBackingType { get; set; }

    /// <summary>
    /// ダーク校正を実行する
    /// </summary>
    [Execute]
    public void DarkCalibration()
    {
        // ダーク校正
        this.ExecuteDarkCalibration();
        // 正反射成分が"SCI+SCE"の場合
        if (MeasSpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
        {
            // 計測条件を再設定して再度実行する
            SetMeasurementConditionMain(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimes);
            // With SCI+SCE the device calibrates one component per run; re-sending the same
            // conditions switches it to the other component, so the second run covers both.
            this.ExecuteDarkCalibration();
        }
    }

    /// <summary>
    /// 白色校正を実行する
    /// </summary>
    [Execute]
    public void WhiteCalibration()
    {
        // 白色校正
        this.ExecuteWhiteCalibration();
        // 正反射成分が"SCI+SCE"の場合
        if (MeasSpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
        {
            // 計測条件を再設定して再度実行する
            this.SetMeasurementConditionMain(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimes);
            // Same two-pass rule as dark calibration: the second run after re-sending the
            // conditions calibrates the other specular component.
            this.ExecuteWhiteCalibration();
        }
    }

    /// <summary>
    /// ユーザー校正を実行する
    /// </summary>
    [Execute]
    public void UserCalibration()
    {
        // ユーザー校正
        this.ExecuteWhiteCalibration();
        // 正反射成分が"SCI+SCE"の場合
        if (MeasSpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
        {
            // 計測条件を再設定して再度実行する
            this.SetMeasurementConditionMain(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimes);
            // User calibration uses the same white calibration command, done twice under SCI+SCE
            // like the white calibration.
            this.ExecuteWhiteCalibration();
        }
    }

    /// <summary>
    /// 光沢度校正実行
    /// </summary>
    public void GlossCalibration()
    {
        // Gloss is not supported by this family, so calling it is always an error.
        throw new InvalidOperationException();
    }

    /// <summary>
    /// User校正モード取得
    /// </summary>
    /// <remarks>
    /// CM5系列の機器の場合、センサー能力でUserキャリブレーションをサポートする場合のみ適用する
    /// </remarks>
    [Execute]
    public CM5Const.CM5UserCalibrationModeEnum GetUserCalibrationMode()
    {
        // userキャリブレーションコマンド(CMR) を組み立てて実行する
        var command = new CMR_Command();
        // Execute must precede the reads below, since the response code and calibration type are
        // filled from the reply.
        this._serialCommandRunner.Execute(command);

        // アスキーに戻してレスポンスを判定、Okでなければ例外を返す
        this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

        // 白色校正種別を取得し、Userキャリブレーションモードの更新
        this.UserCalibrationModeUpdate(command.Recv_WhiteCalType.Value == CMR_WhiteCalTypeEnum.USER_CALIBRATION);

        // The cast relies on the CMR white-calibration values matching the user-calibration-mode
        // values one to one.
        return (CM5Const.CM5UserCalibrationModeEnum)command.Recv_WhiteCalType.Value;
    }

    /// <summary>
    /// 年校自動起動設定が有効かを返す
    /// </summary>
    /// <returns>有効:true、無効:false</returns>
    [Execute]
    public bool IsActiveAnnualCalibrationInvoke()
    {
        // Only ON counts as active; any other value returns false.
        return this._isActiveAnnualCalibrationInvoke == CM5Const.CM5OnOffAttributeEnum.ON;
    }

    /// <summary>
    /// 計測デバイスソフトウェアによる計測命令で、現在の計測条件で計測を実行する
    /// </summary>
    /// <returns>計測結果のオブジェクト</returns>
    public MeasuredData MeasureByCurrentMeasurementCondition()
    {
        // 計測実行
        var measurementRecieveDataList = new List<Tuple<ISerialCommand, CM5Const.CM5SpecularComponentEnum>>();
        // 計測を実行し、結果を保持
        measurementRecieveDataList.Add(this.ExecuteMeasure());

        // This list gets one entry per pass only when transmittance index is available, so it can
        // be shorter than the measurement list or empty.
        var colorimetricDataList = new List<Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>>();
        // 透過濃度値が取得できるかどうかを判定し、取得できる場合は透過濃度値を取得し、保持
        if (this.IsGetTransmittanceIndex)
        {
            // Read right after the first measurement so the index belongs to the same specular
            // component as that pass.
            colorimetricDataList.Add(this.GetColorAbsoluteTransparentIndexRead());
        }

        // 正反射光成分を切り替えた場合、再度計測する
        if (this.InvertSpeclarComponent())
        {
            // 計測を実行し、結果を保持
            measurementRecieveDataList.Add(this.ExecuteMeasure());

            // 透過濃度値取得可能
            if (this.IsGetTransmittanceIndex)
            {
                // 透過濃度値を取得し、保持
                colorimetricDataList.Add(this.GetColorAbsoluteTransparentIndexRead());
            }
        }

        // Two entries in the measurement list mean an SCI+SCE pair; one means a single component.
        return this.BuildMeasuredData(measurementRecieveDataList, this._info, this._status, this._warnings, this.MeasurementArea, this.MeasCondMode, colorimetricDataList);
    }

    /// <summary>
    /// リモート計測モード開始要求（EMT＆SWSr=1)
    /// </summary>
    /// <param name="onMeasured">リモート計測成功後のコールバック</param>
    /// <param name="onMeasuredError">リモート計測失敗後のコールバック</param>
    [Execute]
    public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<HathorRuntimeException> onMeasuredError)
    {
        // Set before sending so the state reads as remote while the device is switching; both
        // catch branches undo it.
        this._status.IsRemoteTriggerMode = true;
        // リモート計測モード開始要求（EMT＆SWSr=1)
        try
        {
            this.ExecuteSWS(SWS_RemoteStatusEnum.ON);
        }
        catch (WhiteCalibrationUnexecutedSensorException)
        {
            // The flag is raised before the request and lowered on failure, so callers that read
            // the status see remote mode only while it is actually being entered or active.
            this._status.IsRemoteTriggerMode = false;       // リモートモード初期化処理中断の目的
            // A missing white calibration is reported as its own exception type so the caller can
            // tell it apart from other sensor failures in trigger mode.
            throw new HathorCalibrationUnexecutedInTriggerModeException();
        }
        catch (HathorSensorException)
        {
            this._status.IsRemoteTriggerMode = false;       // リモートモード初期化処理中断の目的
            throw;
        }

        // The callbacks are stored only after the device has accepted remote mode, so a failed
        // start leaves the previous callbacks in place.
        this._onRemoteMeasured = onMeasured;
        this._onRemoteMeasuredError = onMeasuredError;

        // A fresh source is made on every start, so a token cancelled by an earlier stop does not
        // end the new loop at once.
        this._remoteCts = new CancellationTokenSource();
        // The task is created unstarted so both fields are assigned before it runs; the lambda
        // reads _remoteCts when it executes, so replacing _remoteCts before this task observes it
        // would hand the loop a different token.
        this._taskRemote = new Task(() => { this.RemoteMeasureTask(this._remoteCts.Token); }, this._remoteCts.Token);
        this._taskRemote.Start();
    }
}
}
