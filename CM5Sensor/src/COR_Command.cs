/*
 * Defines the "COR" serial command. It sends an observer bounded 1 to 2 and an illuminant bounded
 * 1 to 13, each created with fixed length 2. It reads back a response code, then a color-space
 * value bounded 1 to 92, then a color-absolute value, both also with fixed length 2.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class COR_Command : SerialCommandBase
    {
        public COR_Command()
            : base("COR", 1, ',')
        {
            // The response code is the first receive parameter, ahead of the color space; receive
            // order sets how the reply is split.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            var Recv_DispCondColorSpace_temp = IntCommandParameter.CreateFixedLength(2, "");
            RecvParams.Add(Recv_DispCondColorSpace = Recv_DispCondColorSpace_temp);
            Recv_DispCondColorSpace_temp.Min = 1;
            Recv_DispCondColorSpace_temp.Max = 92;
            var Recv_ColorAbsolute_temp = IntCommandParameter.CreateFixedLength(2, "");
            RecvParams.Add(Recv_ColorAbsolute = Recv_ColorAbsolute_temp);
            // Unlike every other parameter in this class, the color-absolute value gets null for
            // both Min and Max instead of numeric bounds.
            Recv_ColorAbsolute_temp.Min = null;
            Recv_ColorAbsolute_temp.Max = null;
            // Send parameters are listed observer first, then illuminant; the properties below are
            // declared in a different order, which does not change either list.
            var Send_Observer_temp = IntCommandParameter.CreateFixedLength(2, "");
            SendParams.Add(Send_Observer = Send_Observer_temp);
            Send_Observer_temp.Min = 1;
            Send_Observer_temp.Max = 2;
            var Send_Illuminant1_temp = IntCommandParameter.CreateFixedLength(2, "");
            SendParams.Add(Send_Illuminant1 = Send_Illuminant1_temp);
            Send_Illuminant1_temp.Min = 1;
            Send_Illuminant1_temp.Max = 13;
        }

        public string Id { get { return "ColorDataRead"; } }
        public string Info { get { return string.Empty; } }

        public IntCommandParameter Recv_DispCondColorSpace { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Recv_ColorAbsolute { get; }
        public IntCommandParameter Send_Observer { get; }
        public IntCommandParameter Send_Illuminant1 { get; }
    }
}
