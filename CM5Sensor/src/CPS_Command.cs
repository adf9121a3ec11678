/*
 * Describes the CPS set-condition exchange. The constructor registers four send parameters in
 * SendParams: measurement mode, area, specular component and auto-average count. It then registers
 * one receive parameter, the response code, in RecvParams. The send fields use bounds with the
 * same names as the matching receive fields of CPR_Command, so a maintainer changing a range on
 * one side should check the other.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// 測定条件の設定コマンド
    /// </summary>
    class CPS_Command : SerialCommandBase
    {

        #region public property
        /// <summary>
        /// コマンド名
        /// </summary>
        public string Id => "ConditionParameterSet";

        /// <summary>
        /// コマンドの説明
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 送信パラメータ：分光データ測定モード
        /// </summary>
        public EnumCommandParameter<CPS_MeasCondModeEnum> Send_MeasCondMode { get; }

        /// <summary>
        /// 送信パラメータ：計測エリア
        /// </summary>
        public EnumCommandParameter<CPS_MeasCondAreaEnum> Send_MeasCondArea { get; }

        /// <summary>
        /// 送信パラメータ：正反射除去条件
        /// </summary>
        public EnumCommandParameter<CPS_SpecularComponentEnum> Send_SpecularComponent { get; }

        /// <summary>
        /// 送信パラメータ：自動平均回数
        /// </summary>
        public IntCommandParameter Send_MeasCondAutoAve { get; }

        /// <summary>
        /// 受信パラメータ：レスポンスコマンド
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }

        #endregion

        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPS_Command(DeviceVariation variation) : base("CPS")
        {
            // 送信パラメータの宣言
            SendParams.Add(Send_MeasCondMode = EnumCommandParameter<CPS_MeasCondModeEnum>.Create());

            // The mode is allowed from REFLECTANCE to TRANSMITTANCE_LIQUID.
            Send_MeasCondMode.Min = CPS_MeasCondModeEnum.REFLECTANCE;
            Send_MeasCondMode.Max = CPS_MeasCondModeEnum.TRANSMITTANCE_LIQUID;

            // Keep the SendParams Add calls in this sequence, because moving one changes its
            // position among the send parameters.
            SendParams.Add(Send_MeasCondArea = EnumCommandParameter<CPS_MeasCondAreaEnum>.Create());

            Send_MeasCondArea.Min = CPS_MeasCondAreaEnum.LAV;
            Send_MeasCondArea.Max = CPS_MeasCondAreaEnum.SAV;

            // Specular component bounds run from SCI to SCE, and the area above runs from LAV to
            // SAV.
            SendParams.Add(Send_SpecularComponent = EnumCommandParameter<CPS_SpecularComponentEnum>.Create());

            Send_SpecularComponent.Min = CPS_SpecularComponentEnum.SCI;
            Send_SpecularComponent.Max = CPS_SpecularComponentEnum.SCE;

            // The fixed length of 2 matches the 1 to 10 range, since a count of 10 fills both
            // digits.
            SendParams.Add(Send_MeasCondAutoAve = IntCommandParameter.CreateFixedLength(2, string.Empty));

            Send_MeasCondAutoAve.Min = 1;
            // Only the response code is declared for the reply, and it is added after all send
            // parameters.
            Send_MeasCondAutoAve.Max = 10;

            // 受信パラメータの宣言
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        #endregion
    }
}
