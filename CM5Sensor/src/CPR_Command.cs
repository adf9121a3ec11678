/*
 * Describes the CPR read-condition exchange, which declares no send parameters. The constructor
 * registers five receive parameters in RecvParams: a response code, then measurement mode,
 * measurement area, specular component setting and auto-average count. Each value parameter gets
 * its Min and Max right after it is registered, so each reply field carries the range it may take.
 * These fields and bounds match the send fields of CPS_Command by name.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// 測定条件の読込コマンド
    /// </summary>
    class CPR_Command : SerialCommandBase
    {
        #region public property
        /// <summary>
        /// コマンド名
        /// </summary>
        public string Id => "ConditionParameterRead";

        /// <summary>
        /// コマンドの説明
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信パラメータ：レスポンスコマンド
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }

        /// <summary>
        /// 受信パラメータ：分光データ測定モード
        /// </summary>
        public EnumCommandParameter<CPR_MeasCondModeEnum> Recv_MeasCondMode { get; }

        /// <summary>
        /// 受信パラメータ：計測エリア
        /// </summary>
        public EnumCommandParameter<CPR_MeasCondAreaEnum> Recv_MeasCondArea { get; }

        /// <summary>
        /// 受信パラメータ：正反射光除去条件
        /// </summary>
        public EnumCommandParameter<CPR_SpecularComponentEnum> Recv_SpecularComponent { get; }

        /// <summary>
        /// 受信パラメータ：自動平均回数
        /// </summary>
        public IntCommandParameter Recv_MeasCondAutoAve { get; }
        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPR_Command(DeviceVariation variation) : base("CPR")
        {
            // 受信パラメータの宣言
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // Keep the Add calls in this sequence, because moving one changes the position of its
            // parameter in RecvParams.
            RecvParams.Add(Recv_MeasCondMode = EnumCommandParameter<CPR_MeasCondModeEnum>.Create());

            Recv_MeasCondMode.Min = CPR_MeasCondModeEnum.REFLECTANCE;
            // The mode is bounded from REFLECTANCE through TRANSMITTANCE_LIQUID, the same named
            // bounds that CPS_Command uses for sending.
            Recv_MeasCondMode.Max = CPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID;

            // Area bounds run from LAV to SAV, and the specular setting below runs from SCI to
            // SCE.
            RecvParams.Add(Recv_MeasCondArea = EnumCommandParameter<CPR_MeasCondAreaEnum>.Create());

            Recv_MeasCondArea.Min = CPR_MeasCondAreaEnum.LAV;
            Recv_MeasCondArea.Max = CPR_MeasCondAreaEnum.SAV;

            RecvParams.Add(Recv_SpecularComponent = EnumCommandParameter<CPR_SpecularComponentEnum>.Create());

            Recv_SpecularComponent.Min = CPR_SpecularComponentEnum.SCI;
            Recv_SpecularComponent.Max = CPR_SpecularComponentEnum.SCE;

            // The fixed length of 2 is enough for the range 1 to 10, since the top value, 10, has
            // two digits.
            RecvParams.Add(Recv_MeasCondAutoAve = IntCommandParameter.CreateFixedLength(2, string.Empty));

            Recv_MeasCondAutoAve.Min = 1;
            Recv_MeasCondAutoAve.Max = 10;
        }

        #endregion
    }
}
