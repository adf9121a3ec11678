/*
 * Defines the CES command. It sends one custom display OFF/ON value, bounded from OFF to ON, and
 * expects only a response code back. It is the only file here whose send parameter comes before
 * its receive parameter in the constructor.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CESコマンド
    /// </summary>
    class CES_Command : SerialCommandBase
    {
        public string Id => "CustomDisplayEnableSet";
        public string Info => string.Empty;

        // 独自表示設定ON/OFF
        public EnumCommandParameter<CES_OnOffAttributeEnum> Send_OnOffAttribute { get; }

        // 戻りパラメータ定義
        public ResponseCommandParameter Recv_ResponseCode { get; }

        public CES_Command()
            : base("CES", 1, ',', false)
        {
            // 独自表示設定OFF/ON
            SendParams.Add(Send_OnOffAttribute = EnumCommandParameter<CES_OnOffAttributeEnum>.Create(""));
            // The bounds are set on the object already held in SendParams. Values outside OFF to
            // ON fall outside the declared range.
            Send_OnOffAttribute.Min = CES_OnOffAttributeEnum.OFF;
            Send_OnOffAttribute.Max = CES_OnOffAttributeEnum.ON;

            // 制御レスポンスコード
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
}
