/*
 * Defines the CER command as a receive-only layout. Its reply is described by a response code
 * followed by a custom display OFF/ON value, in that order in RecvParams. The enum value is
 * bounded from OFF to ON.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CERコマンド
    /// </summary>
    class CER_Command : SerialCommandBase
    {
        public string Id => "CustomDisplayEnableRead";
        public string Info => string.Empty;

        // 戻りパラメータ定義
        public ResponseCommandParameter Recv_ResponseCode { get; }

        public EnumCommandParameter<CER_OnOffAttributeEnum> Recv_OnOffAttribute { get; }


        public CER_Command()
            : base("CER", 1, ',', false)
        {
            // 制御レスポンスコード
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // 独自表示設定OFF/ON
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<CER_OnOffAttributeEnum>.Create(""));
            // The entry is already in RecvParams, so these bounds apply to the listed object.
            Recv_OnOffAttribute.Min = CER_OnOffAttributeEnum.OFF;
            Recv_OnOffAttribute.Max = CER_OnOffAttributeEnum.ON;
        }
    }
}
