/*
 * Defines the CAR command as a receive-only layout. It registers no send parameters, and its reply
 * is described by a response code followed by a color assessment OFF/ON value, in the order the
 * constructor adds them to RecvParams.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CARコマンド
    /// </summary>
    class CAR_Command : SerialCommandBase
    {
        public string Id => "ColorAssessmentDisplayRead";
        public string Info => string.Empty;

        /// <summary>
        /// 制御レスポンスコード
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }

        /// <summary>
        /// カラー判定OFF/ON
        /// </summary>
        public EnumCommandParameter<CAR_OnOffAttributeEnum> Recv_OnOffAttribute { get; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CAR_Command()
            : base("CAR", 1, ',', false)
        {
            // 制御レスポンスコード
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // カラー判定OFF/ON
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<CAR_OnOffAttributeEnum>.Create(""));
            // Bounds are set after Add and still apply to the listed entry, because the property
            // and RecvParams hold the same object. The range is OFF to ON.
            Recv_OnOffAttribute.Min = CAR_OnOffAttributeEnum.OFF;
            Recv_OnOffAttribute.Max = CAR_OnOffAttributeEnum.ON;
        }
    }
}
