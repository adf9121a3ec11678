/*
 * Defines the "TIR" serial command, which sends one TIR_ColorAbsoluteEnum index bounded from
 * GARDNER to US_PHAMA and reads back a response code followed by a variable-length string.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class TIR_Command : SerialCommandBase
    {
        public TIR_Command()
            : base("TIR", 1, ',')
        {
            var Send_Index_temp = EnumCommandParameter<TIR_ColorAbsoluteEnum>.Create("");
            SendParams.Add(Send_Index = Send_Index_temp);
            Send_Index_temp.Min = TIR_ColorAbsoluteEnum.GARDNER;
            Send_Index_temp.Max = TIR_ColorAbsoluteEnum.US_PHAMA;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // Created with argument 8, the string parameter follows the response code, so it is
            // the second reply value and is exposed as text, not as a number.
            RecvParams.Add(Recv_ColorAbsolute = new VariableLengthStringCommandParameter(8));
        }

        public string Id { get { return "TransparentIndexRead"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public VariableLengthStringCommandParameter Recv_ColorAbsolute { get; }
        public EnumCommandParameter<TIR_ColorAbsoluteEnum> Send_Index { get; }
    }
}
