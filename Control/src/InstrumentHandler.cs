/*
 * Connects to measuring instruments on COM ports through one shared SDK object, lists the
 * instruments that can be connected, disconnects them, and after connecting loads calibration
 * dates and standalone settings into per-instance data objects. Every SDK call stores its
 * ReturnMessage in the shared field ret, and the caller reads ret.errorCode right after the call.
 * A failure throws SDKException with a resource ID. Some return codes are handled instead:
 * RESULT_NO_DATA and RESULT_NO_SD map to null, and RESULT_NOT_SUPPORTED records the item in
 * NotSupportItemList and falls back to a default from defultSettingParam. Connect must succeed
 * before LoadInstrumentInfoAndSettings, which builds the defaults and collections that the
 * calibration getters need. Demo mode sends connection and device listing to separate demo
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Dradevio;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    public partial class InstrumentHandler
    {
        #region -------------------- 定数

        /// <summary>
        /// GetConnectableInstInfoList keeps a device only if its reported name contains one of
        /// these entries as a substring (ordinal, case-sensitive). A name with extra characters
        /// after an entry still matches that entry, and the order of the list does not change the
        /// result.
        /// </summary>
        private static readonly List<string> _connectionTargetInstrumentNameList = new List<string>
        {
            "CM-17d",
            "CM-16d",
            "CM-26dG",
            "CM-26d",
            "CM-25d",
            "CM-23d",
            "CM-25cG",
            "CM-M6",
        };

        // SDKのリターンコード
        private const int RESULT_NO_USE_PLATE = 30;
        /// <summary>
        /// The calibration getters below treat these two codes as "no value available" and return
        /// null instead of throwing.
        /// </summary>
        private const int RESULT_NO_DATA = 130;
        private const int RESULT_NO_SD = 131;
        /// <summary>
        /// Getters that see this code add a resource ID to NotSupportItemList and return the
        /// default from defultSettingParam instead of throwing.
        /// </summary>
        private const int RESULT_NOT_SUPPORTED = 190;

        #endregion

        #region -------------------- メンバー変数

        /// <summary>
        /// These two are static, so every InstrumentHandler shares the same SDK object and the same
        /// function-ID converter, while the fields declared below belong to each instance.
        /// </summary>
        private static ColorManagementMISDK theSdk = ColorManagementMISDK.GetInstance();
        private static SDKFunctionIdConverter sDKFunctionIDConverter = new SDKFunctionIdConverter();
        /// <summary>
        /// This converter belongs to the instance, and LoadInstrumentInfoAndSettings rewrites an
        /// entry of its MeasCondModeResourceTable depending on the connected model.
        /// </summary>
        private IDResourceConverter myIDConverter = new IDResourceConverter();

        #endregion

        #region -------------------- プロパティ

        /// <summary>
        /// These properties return the backing fields directly and make no copy. Most of them stay
        /// null until Connect or LoadInstrumentInfoAndSettings assigns the field.
        /// </summary>
        public ConnectedInstInfo ConnectedInstInfo => connectedInstInfo;
        public IDResourceConverter IDResourceConverter => myIDConverter;
        public SDKFunctionIdConverter IDConverter => sDKFunctionIDConverter;
        public List<FunctionID> CapabilityofSettingFunctionList => capabilityofSettingFunctionList;
        public CapabilityofSettingItemList CapabilityofSettingItemList => capabilityofSettingItemList;
        public InstSettingsData InstSettingsData => instSettingsData;
        public CalibrationPlateData CalibPlateData => calibPlateData;
        public CalibrationPlateData_M6 CalibrationPlateData_M6 => calibrationPlateData_M6;

        public bool IsConnected => isConnected;
        public bool IsRemoteMode => isRemoteMode;
        public bool IsUserCalibrated => isUserCalibrated;
        public bool HasUserCalibrattion => hasUserCalibration;
        public bool IsDemo { get; private set; }
        public bool IsGlossCalibSupported { get; private set; }
        /// <summary>
        /// LoadInstrumentInfoAndSettings creates this set before it calls the getters that add
        /// unsupported items, and it creates a new set on each load.
        /// </summary>
        public HashSet<string> NotSupportItemList { get; private set; }
        public Dictionary<string, bool> HasUVCCoefficient { get; set; }

        public WirelessSettingsData WirelessSettingsData => wirelessSettingsData;

        #endregion

        #region -------------------- メンバー変数

        // デフォルト設定情報
        private InstrumentSettingDefaultParam defultSettingParam;
        // 接続中分光の情報
        private ConnectedInstInfo connectedInstInfo;
        // 分光の設定情報
        private InstSettingsData instSettingsData;

        // 校正板の情報
        private CalibrationPlateData calibPlateData;
        private CalibrationPlateData_M6 calibrationPlateData_M6;
        
        private WirelessSettingsData wirelessSettingsData;

        /// <summary>
        /// Using a set means a function ID that is reported more than once is kept only once.
        /// GetStandaloneConfigSettings then copies the set into capabilityofSettingFunctionList.
        /// </summary>
        private HashSet<FunctionID> capabilityofSettingFunctionHashSet;
        private List<FunctionID> capabilityofSettingFunctionList;
        private CapabilityofSettingItemList capabilityofSettingItemList;
        /// <summary>
        /// GetStandaloneConfigSettings fills this from GetFunctionEnable on every load, whether or
        /// not admin functions are enabled.
        /// </summary>
        private Dictionary<FunctionId, OnOff> functionWorkerEnableList;
        /// <summary>
        /// Every SDK call overwrites this field, so read errorCode before making another SDK call.
        /// Local variables named ret inside some methods hide this field and do not change it.
        /// </summary>
        private ReturnMessage ret;

        /// <summary>
        /// Connect resets these flags on success and ClearConnectedInstrumentData resets them on
        /// disconnect. Only GetCalibrationInfo sets hasUserCalibration to true.
        /// </summary>
        private bool isConnected, isRemoteMode, isUserCalibrated, hasUserCalibration;

        #endregion

        //---------------------------------------------------
        // 機能	：コンストラクタ
        // 備考	：
        //---------------------------------------------------
        //
        public InstrumentHandler() : this(false)
        {
        }

        //---------------------------------------------------
        // 機能	：コンストラクタ
        // 備考	：
        //---------------------------------------------------
        //
        public InstrumentHandler(bool isDemo)
        {
            // IsDemo is fixed here. It sends Connect to ConnectDemo and device listing to
            // GetDeviceListForDemo, while every other SDK call in this file runs the same way in
            // demo mode.
            IsDemo = isDemo;
        }

        #region -------------------- 接続

        //---------------------------------------------------
        // 機能	：分光を接続する
        // 備考	：
        //---------------------------------------------------
        //
        public void Connect(int comNum)
        {
            // In demo mode Connect returns early, so none of the state assignments below run on
            // this path.
            if (IsDemo)
            {
                ConnectDemo(comNum, 0);
                return;
            }

            ret = theSdk.Connect(comNum);

            // The instrument info and the variation code are read only after the SDK reports
            // success. Either read can throw SDKException, and then isConnected and the other
            // flags keep their previous values.
            if (IsSucceeded(ret.errorCode))
            {
                connectedInstInfo = new ConnectedInstInfo(comNum, GetInstInfo(comNum));
                connectedInstInfo.VariationCode = GetVariationCode(comNum);

                // These flags are reset so that state from an earlier instrument does not carry
                // over to the new connection.
                isConnected = true;
                isRemoteMode = false;
                isUserCalibrated = false;
                hasUserCalibration = false;
                IsGlossCalibSupported = false;

                TheLogger.Info($"Connected [{connectedInstInfo.InstName}] [{connectedInstInfo.Version}] [{connectedInstInfo.SerialNum}]");
            }
            else
            {
                throw new SDKException("Connect Error", "ID_ERROR_CONNECT", ret);
            }
        }

        //---------------------------------------------------
        // 機能	：分光情報を取得する
        // 備考	：
        //---------------------------------------------------
        //
        private InstrumentInfo GetInstInfo(int comNum)
        {
            InstrumentInfo instInfo;

            // The SDK fills instInfo through the out parameter; its value is used only when the
            // return code is a success.
            ret = theSdk.GetInstrumentInfo(out instInfo, comNum);
            if (IsSucceeded(ret.errorCode))
            {
                return instInfo;
            }
            throw new SDKException("Get inst info Error", "ID_ERROR_CONNECT", ret);
        }

        //---------------------------------------------------
        // 機能	：分光のバリエーションコードを取得する
        // 備考	：
        //---------------------------------------------------
        //
        private int GetVariationCode(int comNum)
        {
            InstInfoEx instInfoEx;

            // A failure here also throws with the connect error ID, so Connect fails even though
            // the SDK connect call itself succeeded.
            ret = theSdk.GetInstrumentInfoEx(out instInfoEx, comNum);
            if (!IsSucceeded(ret.errorCode))
            {
                throw new SDKException("Get inst info Error", "ID_ERROR_CONNECT", ret);
            }

            return instInfoEx.VariationCode;
        }

        //---------------------------------------------------
        // 機能	：	分光を切断する
        // 備考	：
        //---------------------------------------------------
        //
        public void Disconnect(int comNum)
        {
            // The log line reads connectedInstInfo before ClearConnectedInstrumentData replaces
            // it, so these two steps must stay in this order. On failure nothing is cleared.
            ret = theSdk.DisConnect(comNum);
            if (IsSucceeded(ret.errorCode))
            {
                TheLogger.Info($"Disconnected [{connectedInstInfo.InstName}] [{connectedInstInfo.Version}] [{connectedInstInfo.SerialNum}]");
                ClearConnectedInstrumentData();
            }
            else
            {
                throw new SDKException("Disconnect Error", "ID_ERROR_CONNECT", ret);
            }
        }

        //---------------------------------------------------
        // 機能	：接続中分光の情報クリア
        // 備考	：
        //---------------------------------------------------
        //
        private void ClearConnectedInstrumentData()
        {
            // The field gets an empty ConnectedInstInfo instead of null, so ConnectedInstInfo is
            // still an object after a disconnect.
            connectedInstInfo = new ConnectedInstInfo();
            isConnected = false;
            isRemoteMode = false;
            isUserCalibrated = false;
            hasUserCalibration = false;
            IsGlossCalibSupported = false;
        }

        //---------------------------------------------------
        // 機能	：接続可能な分光一覧を取得する
        // 備考	：
        //---------------------------------------------------
        //
        public List<ConnectableInstInfo> GetConnectableInstInfoList()
        {
            List<ConnectableInstInfo> instList = new List<ConnectableInstInfo>();

            try
            {
                // The dictionary maps a port number to the instrument name reported on that port.
                var dic = IsDemo ? GetDeviceListForDemo() : GetDeviceList();

                // The keys are copied into a list so the loop can look up each entry by index.
                var ports = dic.Keys.ToList();

                for (int i = 0; i < dic.Count; i++)
                {
                    // This local bool hides the shared ret field and leaves it unchanged.
                    var ret = AgreeWithConnectableInst(dic[ports[i]]);

                    if (ret)
                    {
                        // Only entries that pass the name filter are kept, each paired with its
                        // port number.
                        instList.Add(new ConnectableInstInfo(ports[i], dic[ports[i]]));
                    }
                }
            }
            catch (SDKException)
            {
            }

            // If GetDeviceList throws SDKException, the catch above swallows it and the list is
            // returned empty. Other exception types still propagate to the caller.
            return instList;
        }

        //---------------------------------------------------
        // 機能	：使用可能な分光のリスト取得
        // 備考	：
        //---------------------------------------------------
        //
        private Dictionary<int, string> GetDeviceList()
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();

            // The SDK fills dic, which is passed by ref, together with the second argument false.
            // The filled dictionary is returned only when the call succeeds.
            ret = theSdk.GetDeviceList(ref dic, false);

            if (IsSucceeded(ret.errorCode))
            {
                return dic;
            }

            throw new SDKException("Get inst list Error", "ID_ERROR_CONNECT", ret);
        }

        //---------------------------------------------------
        // 機能	：接続可能な機種名をチェック
        // 備考	：
        //---------------------------------------------------
        //
        private bool AgreeWithConnectableInst(string pInstName)
        {
            var ret = false;

            // Any stops at the first entry found inside the name. The names are compared by
            // substring here, while LoadInstrumentInfoAndSettings compares by exact equality.
            if (_connectionTargetInstrumentNameList.Any(value => pInstName.Contains(value)))
            {
                ret = true;
            }

            return ret;
        }

        #endregion

        #region -------------------- 設定情報

        //---------------------------------------------------
        // 機能	：分光情報と設定情報の読み込み
        // 備考	：
        //---------------------------------------------------
        //
        public void LoadInstrumentInfoAndSettings()
        {
            // Only these two exact names get the alternate resource ID for the color measurement
            // mode, and every other model gets the standard one. The table entry is overwritten on
            // every load, so the value from the previous instrument does not remain.
            if ((this.ConnectedInstInfo.InstName == "CM-17d") ||
                (this.ConnectedInstInfo.InstName == "CM-16d"))
            {
                this.IDResourceConverter.MeasCondModeResourceTable[Dradevio.MeasCondMode.MEASCOND_COLOR] = "ID_STCONFIG_MEASCOND_MEASMODE_COLOR17D";
            }
            else
            {
                this.IDResourceConverter.MeasCondModeResourceTable[Dradevio.MeasCondMode.MEASCOND_COLOR] = "ID_STCONFIG_MEASCOND_MEASMODE_COLOR";
            }

            // New objects are created on each load, so data from an earlier instrument is
            // discarded.
            capabilityofSettingItemList = new CapabilityofSettingItemList();
            instSettingsData = new InstSettingsData();
            NotSupportItemList = new HashSet<string>();

            // The defaults model is chosen by instrument name. It must exist before
            // GetCalibrationInfo and the settings reads, because their RESULT_NOT_SUPPORTED
            // branches return values from it.
            defultSettingParam = InstrumentSettingModelFactory.CreateInstrumentSettingModel(this.connectedInstInfo.InstName, this.IDResourceConverter);
            wirelessSettingsData = new WirelessSettingsData();

            capabilityofSettingItemList.MeasCondAreaTable = GetCapabilityOfMeasArea();
            GetCalibrationInfo();            
            GetCalibrationPlateData();            
            GetStandaloneConfigSettings();            
            GetUserEquationItem();
            // The zero calibration date is read after instSettingsData is created and the
            // standalone settings are read, because it branches on instSettingsData.MeasMode.
            connectedInstInfo.ZeroCalDate = GetZeroCalibrationDate();

            GetWirelessSettings();
        }

        //---------------------------------------------------
        // 機能	：バージョン文字列を数値に変換する
        // 備考	：
        //---------------------------------------------------
        //
        double VersionJudge(string ver)
        {
            // The first four characters are parsed as a double, so the string must be at least
            // four characters long and those characters must parse as a number. For example, a
            // string starting with "1.23" gives 1.23, assuming the current culture uses '.' as the
            // decimal separator.
            return double.Parse( ver.Substring(0, 4) );
        }       

        //---------------------------------------------------
        // 機能	：キャリブレーション情報の更新
        // 備考	：
        //---------------------------------------------------
        //
        public void GetCalibrationInfo()
        {
            connectedInstInfo.WhiteCalDate = GetWhiteCalibrationDate();
            connectedInstInfo.AnnualCalDate = GetAnnualCalibrationDate();
            // The periodical calibration date is the same value as the annual due date, which is
            // the stored date plus the interval.
            connectedInstInfo.PeriodicalCalDate = connectedInstInfo.AnnualCalDate;

            // A user calibration counts as present only when data comes back with a non-empty
            // PlateId. A null result from RESULT_NO_DATA, RESULT_NO_SD or RESULT_NO_USE_PLATE
            // leaves hasUserCalibration and UserCalDate unchanged.
            var calDat = GetUserCalibrationData(CalDataType.CALDATA_COLORANDGLOSS);

            if (calDat != null && !string.IsNullOrEmpty(calDat.PlateId))
            {
                hasUserCalibration = true;
                connectedInstInfo.UserCalDate = GetUserCalibrationDate();
            }

            // The gloss date is stored for every return code the getter accepts, and it is null
            // for the "no value" codes.
            var result = GetGlossCalibrationDate(out var date);

            connectedInstInfo.GlossCalDate = date;
            // Gloss calibration counts as unsupported only when the code is RESULT_NO_USE_PLATE
            // (30). A success, RESULT_NO_DATA, RESULT_NO_SD, or RESULT_NOT_SUPPORTED (which gives
            // a default date) all leave IsGlossCalibSupported true.
            IsGlossCalibSupported = result == RESULT_NO_USE_PLATE ? false : true;
        }

        /// <summary>
        /// A new DataForm and a new InstSettingsData are passed to GetDefaultToleranceM6 along with
        /// the caller's countUpAction, and its result is returned. This method does not assign any
        /// field of the handler.
        /// </summary>
        public InstSettingsData GetInstSettingsDataForToleranceData(Action countUpAction)
        {
            var dataForm = new Dradevio.DataForm();
            var settingData = new InstSettingsData();

            return GetDefaultToleranceM6(dataForm, settingData, countUpAction);
        }

        /// <summary>
        /// Copies 24 tolerance lists, 12 for each of the two observer and illuminant sets, into
        /// instSettingsData. Each list is rebuilt by CopyToleranceData, so later changes to the
        /// list in settingData do not reach the stored one. Every source list must be non-null,
        /// because CopyToleranceData enumerates it.
        /// </summary>
        public void SetInstSettingsDataForToleranceData(InstSettingsData settingData)
        {
            instSettingsData.ObsIllmi1DefaultToleranceLM15 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceLM15);
            instSettingsData.ObsIllmi1DefaultToleranceL15 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceL15);
            instSettingsData.ObsIllmi1DefaultToleranceL25 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceL25);
            instSettingsData.ObsIllmi1DefaultToleranceL45 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceL45);
            instSettingsData.ObsIllmi1DefaultToleranceL75 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceL75);
            instSettingsData.ObsIllmi1DefaultToleranceL110 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceL110);
            instSettingsData.ObsIllmi1DefaultToleranceDPM15 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceDPM15);
            instSettingsData.ObsIllmi1DefaultToleranceDP15 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceDP15);
            instSettingsData.ObsIllmi1DefaultToleranceDP25 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceDP25);
            instSettingsData.ObsIllmi1DefaultToleranceDP45 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceDP45);
            instSettingsData.ObsIllmi1DefaultToleranceDP75 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceDP75);
            instSettingsData.ObsIllmi1DefaultToleranceDP110 = CopyToleranceData(settingData.ObsIllmi1DefaultToleranceDP110);

            instSettingsData.ObsIllmi2DefaultToleranceLM15 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceLM15);
            instSettingsData.ObsIllmi2DefaultToleranceL15 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceL15);
            instSettingsData.ObsIllmi2DefaultToleranceL25 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceL25);
            instSettingsData.ObsIllmi2DefaultToleranceL45 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceL45);
            instSettingsData.ObsIllmi2DefaultToleranceL75 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceL75);
            instSettingsData.ObsIllmi2DefaultToleranceL110 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceL110);
            instSettingsData.ObsIllmi2DefaultToleranceDPM15 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceDPM15);
            instSettingsData.ObsIllmi2DefaultToleranceDP15 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceDP15);
            instSettingsData.ObsIllmi2DefaultToleranceDP25 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceDP25);
            instSettingsData.ObsIllmi2DefaultToleranceDP45 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceDP45);
            instSettingsData.ObsIllmi2DefaultToleranceDP75 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceDP75);
            instSettingsData.ObsIllmi2DefaultToleranceDP110 = CopyToleranceData(settingData.ObsIllmi2DefaultToleranceDP110);
        }

        /// <summary>
        /// Copies the 24 modified-flag dictionaries that match the tolerance lists above into new
        /// Dictionary objects. Each source dictionary must be non-null.
        /// </summary>
        public void SetInstSettingsDataForToleranceDataModifies(InstSettingsData settingData)
        {
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceL15);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL25 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceL25);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL45 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceL45);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL75 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceL75);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL110 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceL110);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75);
            instSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110);

            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceL15);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL25 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceL25);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL45 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceL45);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL75 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceL75);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL110 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceL110);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75);
            instSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110 = CopyModifiedData(settingData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110);
        }

        /// <summary>
        /// Creates a new ToleranceTable for each entry, with the same item code, limits and active
        /// flags, and keeps the order of the source. An empty source gives an empty list.
        /// </summary>
        private List<ToleranceTable> CopyToleranceData(List<ToleranceTable> sourceList)
        {
            var ret = new List<ToleranceTable>();

            foreach (var table in sourceList)
            {
                var copyTable = new ToleranceTable(table.ItemCode, table.UpperLimit, table.LowerLimit, table.IsUpperActive, table.IsLowerActive);
                ret.Add(copyTable);
            }

            return ret;
        }

        /// <summary>
        /// The keys come from a dictionary, so they are unique and Add does not throw for a
        /// duplicate key. The result is always a plain Dictionary, whatever type the source is.
        /// </summary>
        private Dictionary<string, bool> CopyModifiedData(IDictionary<string, bool> sourceData)
        {
            var dic = new Dictionary<string, bool>();

            foreach (var data in sourceData)
            {
                dic.Add(data.Key, data.Value);
            }

            return dic;
        }

        //---------------------------------------------------
        // 機能	：定期校正日を取得
        // 備考	：
        //---------------------------------------------------
        //
        private DateTime? GetAnnualCalibrationDate()
        {
            // The SDK overwrites this value through ref; the new DateTime() is only an initial
            // value.
            DateTime annualCalibrationDate = new DateTime();

            ret = theSdk.GetAnnualCalibrationDate(ref annualCalibrationDate, connectedInstInfo.ComPort);
            if (!IsSucceeded(ret.errorCode))
            {
                throw new SDKException("Get Annual calibration date  Error", "ID_ERROR_SETTING_SET", ret);
            }

            // The returned date is the stored annual date shifted by the interval in months. For
            // example, an interval of 12 gives the same day one year later. AddMonths moves a day
            // 31 to the last day of a shorter target month. Both SDK failures throw, so this
            // method never returns null.
            int interval = 0;
            ret = theSdk.GetAnnualCalibrationInterval(ref interval, connectedInstInfo.ComPort);
            if (IsSucceeded(ret.errorCode))
            {
                return annualCalibrationDate.AddMonths(interval);
            }
            throw new SDKException("Get Annual calibration date  Error", "ID_ERROR_SETTING_SET", ret);
        }

        //---------------------------------------------------
        // 機能	：全白校正日を取得
        // 備考	：
        //---------------------------------------------------
        //
        private DateTime? GetWhiteCalibrationDate()
        {
            // The SDK fills result only on success; the other codes are handled below.
            DateTime result = new DateTime();

            ret = theSdk.GetWhiteCalibrationDate(ref result, connectedInstInfo.ComPort);
            if (IsSucceeded(ret.errorCode))
            {
                return result;
            }

            // リターンコードがRESULT_NO_DAT or RESULT_NO_SDカード 
            if ((ret.errorCode == RESULT_NO_DATA) ||
                (ret.errorCode == RESULT_NO_SD))
            {
                return null;
            }

            // リターンコードが RESULT_NOT_SUPPORTED ⇒Classicのため、サポート外
            if (ret.errorCode == RESULT_NOT_SUPPORTED)
            {
                // The date is recorded as unsupported and the model default is returned, which may
                // differ from the null returned for missing data.
                AddNotSupportItemList("ID_INSTINFO_CALIBRATION_WHITECALDATE");
                return defultSettingParam.GetWhiteCalibrationDateDefault();
            }

            throw new SDKException("Get White calibration date  Error", "ID_ERROR_SETTING_SET", ret);
        }

        //---------------------------------------------------------------------
        // 機能	：グロスキャリブレーション日取得
        // 備考	：返り値(int)が RESULT_NO_DATA / RESULT_NO_SD / RESULT_NO_USE_PLATE の場合
        //         引数 calibrationDate は no date となる
        //---------------------------------------------------------------------
        //
        private int GetGlossCalibrationDate(out DateTime? calibrationDate)
        {
            // calibrationDate starts as null, so every path that neither succeeds nor hits
            // RESULT_NOT_SUPPORTED leaves it null. The raw error code is returned so the caller
            // can tell these cases apart.
            calibrationDate = null;

            DateTime glossCalibrationDate = new DateTime();

            ret = theSdk.GetGlossCalibrationDate(ref glossCalibrationDate, connectedInstInfo.ComPort);

            if (IsSucceeded(ret.errorCode))
            {
                calibrationDate = glossCalibrationDate;
            }
            // リターンコードがRESULT_NO_DATA or RESULT_NO_SD or RESULT_NO_USE_PLATE
            else if ((ret.errorCode == RESULT_NO_DATA) ||
              (ret.errorCode == RESULT_NO_SD) ||
              (ret.errorCode == RESULT_NO_USE_PLATE))
            {
                // calibrationDate は null, エラーコードでハンドリング
            }
            // リターンコードが RESULT_NOT_SUPPORTED ⇒Classic、デフォルト値を表示
            else if (ret.errorCode == RESULT_NOT_SUPPORTED)
            {
                AddNotSupportItemList("ID_INSTINFO_CALIBRATION_GLOSSCALDATE");
                calibrationDate = defultSettingParam.GetGlossCalibrationDateDefault();
            }
            else
            {
                throw new SDKException("Get Gloss calibration date  Error", "ID_ERROR_SETTING_SET", ret);
            }

            // The return value is the SDK code, not a success flag. GetCalibrationInfo compares it
            // with RESULT_NO_USE_PLATE.
            return ret.errorCode;
        }

        //---------------------------------------------------
        // 機能	：ゼロ校正日を取得
        // 備考	：
        //---------------------------------------------------
        //
        private DateTime? GetZeroCalibrationDate()
        {
            // The SDK date type is chosen by the measurement mode string. Gloss mode reads the
            // gloss date, color-and-gloss mode combines both dates, and any other mode, including
            // a null mode, reads the color date.
            if (instSettingsData.MeasMode == "ID_STCONFIG_MEASCOND_MEASMODE_GLOSS")
            {
                return GetZeroCalibrationDate(DateType.DATE_GLOSS);
            }

            if (instSettingsData.MeasMode == "ID_STCONFIG_MEASCOND_MEASMODE_COLORANDGLOSS")
            {
                var colorZero = GetZeroCalibrationDate(DateType.DATE_COLOR);
                var glossZero = GetZeroCalibrationDate(DateType.DATE_GLOSS);

                // If either date is missing, the combined date is null rather than the one date
                // that is present.
                if (colorZero == null || glossZero == null)
                {
                    return null;
                }

                // The earlier of the two dates is returned. When both are equal, the color date
                // wins the tie, which gives the same value.
                if (colorZero <= glossZero)
                {
                    return colorZero;
                }

                return glossZero;
            }

            return GetZeroCalibrationDate(DateType.DATE_COLOR);
        }

        //---------------------------------------------------
        // 機能	：ゼロ校正日を取得
        // 備考	：
        //---------------------------------------------------
        //
        private DateTime? GetZeroCalibrationDate(DateType type)
        {
            DateTime result = new DateTime();

            // The DateType argument selects which zero calibration date the SDK returns. Its
            // return codes are handled the same way as in the white calibration getter.
            ret = theSdk.GetZeroCalibrationDate(type, ref result, connectedInstInfo.ComPort);

            if (IsSucceeded(ret.errorCode))
            {
                return result;
            }

            // リターンコードがRESULT_NO_DAT or RESULT_NO_SDカード
            if ((ret.errorCode == RESULT_NO_DATA) ||
                (ret.errorCode == RESULT_NO_SD))
            {
                return null;
            }

            // リターンコードが RESULT_NOT_SUPPORTED ⇒Classicのため、サポート外
            if (ret.errorCode == RESULT_NOT_SUPPORTED)
            {
                AddNotSupportItemList("ID_INSTINFO_CALIBRATION_ZEROCALDATE");
                return defultSettingParam.GetZeroCalibrationDateDefault();
            }

            // The only code that throws here is one outside the success, "no value" and
            // not-supported cases.
            throw new SDKException("Get Zero calibration date  Error", "ID_ERROR_SETTING_GET", ret);
        }

        //---------------------------------------------------
        // 機能	：ユーザーキャリブレーションを取得
        // 備考	：
        //---------------------------------------------------
        //
        private DateTime? GetUserCalibrationDate()
        {
            DateTime result = new DateTime();

            // Unlike the white and zero getters, this one also returns null for
            // RESULT_NO_USE_PLATE.
            ret = theSdk.GetUserCalibrationDate(ref result, connectedInstInfo.ComPort);

            if (IsSucceeded(ret.errorCode))
            {
                return result;
            }

            // リターンコードがRESULT_NO_DAT or RESULT_NO_SDカード or RESULT_NO_USE_PLATE
            if ((ret.errorCode == RESULT_NO_DATA) ||
                (ret.errorCode == RESULT_NO_SD) ||
                (ret.errorCode == RESULT_NO_USE_PLATE))
            {
                return null;
            }

            // リターンコードが RESULT_NOT_SUPPORTED ⇒Classicのため、サポート外
            if (ret.errorCode == RESULT_NOT_SUPPORTED)
            {
                AddNotSupportItemList("ID_INSTINFO_CALIBRATION_USERCALDATE");
                return defultSettingParam.GetUserCalibrationDateDefault();
            }

            throw new SDKException("Get User calibration date  Error", "ID_ERROR_SETTING_GET", ret);
        }

        //---------------------------------------------------
        // 機能	：ユーザーキャリブレーションデータを取得する
        // 備考	：
        //---------------------------------------------------
        //
        private UserCalData2 GetUserCalibrationData(CalDataType calDataType)
        {
            // The SDK fills this object in place. It is returned only on success, so a caller gets
            // either filled data, null, or the model default.
            UserCalData2 data = new UserCalData2();

            ret = theSdk.GetUserCalibrationData(calDataType, data, connectedInstInfo.ComPort);

            if (IsSucceeded(ret.errorCode))
            {
                return data;
            }

            // リターンコードがRESULT_NO_DATA or RESULT_NO_SD or RESULT_NO_USE_PLATE
            if ((ret.errorCode == RESULT_NO_DATA) ||
                (ret.errorCode == RESULT_NO_SD) ||
                (ret.errorCode == RESULT_NO_USE_PLATE))
            {
                return null;
            }

            // リターンコードが RESULT_NOT_SUPPORTED
            if (ret.errorCode == RESULT_NOT_SUPPORTED)
            {
                AddNotSupportItemList("ID_STCONFIG_SYSTEM_CAL_USER");
                // The unsupported item recorded here is the user calibration setting itself, not
                // only its date.
                return defultSettingParam.GetUserCalibrationDataDefault();
            }

            throw new SDKException("Get user calibration data Error", "ID_ERROR_SETTING_GET", ret);
        }

        //---------------------------------------------------
        // 機能	：分光診断情報を取得する
        // 備考	：
        //---------------------------------------------------
        //
        private void GetInstDiagnosisInfo()
        {
            DiagnosisInfo info = GetDiagnosisInfo();
            connectedInstInfo.DiagnosisDate = info.date;
            connectedInstInfo.Repeatability = info.repeatability;
            connectedInstInfo.Reproductivity = info.reproducibility;
            connectedInstInfo.Lightsource = info.lightsource;
        }

        //---------------------------------------------------
        // 機能	：分光診断情報を取得する
        // 備考	：
        //---------------------------------------------------
        //
        private DiagnosisInfo GetDiagnosisInfo()
        {
            DiagnosisInfo info = new DiagnosisInfo();

            ret = theSdk.GetDiagnosisInfo(info, connectedInstInfo.ComPort);

            if (IsSucceeded(ret.errorCode))
            {
                return info;
            }

            throw new SDKException("Get Diagnosis Info  Error", "ID_ERROR_SETTING_GET", ret);
        }

        #endregion


        #region -------------------- スタンドアロン設定

        /// <summary>
        /// The Set calls run in a fixed order, with the order-related measurement condition first.
        /// The function-enable settings are written only when admin functions are enabled in
        /// instSettingsData.
        /// </summary>
        public void ApplyStandaloneConfigSettings()
        {
            // オーダーがない状態でオーダー表示できる事象に対応
            SetMesConditionForOrder();

            SetGroupSettings();
            SetSystemSettings();
            SetMeasureConditionSettings();
            SetDefaultSettings();
            SetUserEquationSettings();

            if (instSettingsData.IsEnableAdminFunctionEnable)
            {
                SetFunctionEnableSettings();
            }
        }

        //---------------------------------------------------
        // 機能	：機能別スタンドアロン設定情報を取得する
        // 備考	：
        //---------------------------------------------------
        //
        private void GetStandaloneConfigSettings()
        {
            // A new set is created on each load. The Get calls that follow run before the ToList
            // copy below, so the list reflects what they gathered.
            capabilityofSettingFunctionHashSet = new HashSet<FunctionID>();

            GetGroupSettings();

            GetSystemSettings();

            GetMeasureConditionSettings();

            GetDefaultSettings();

            GetUserEquationSettings();

            // 取得可能な設定項目一覧を作成
            capabilityofSettingFunctionList = capabilityofSettingFunctionHashSet.ToList();

            // The function-enable table is read on every load. The admin function-enable settings
            // are read only when instSettingsData reports that admin functions are enabled, which
            // matches the check in ApplyStandaloneConfigSettings.
            functionWorkerEnableList = GetFunctionEnable();

            // 管理者機能が使用可能な場合は取得する
            if (instSettingsData.IsEnableAdminFunctionEnable)
            {
                GetFunctionEnableSettings();
            }
        }

        #endregion

    }
}
