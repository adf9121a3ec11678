/*
 * Describes a serial command named mdr that sends two integers of fixed length 2 and reads back a
 * response code. The first is a lamp setting of 0 or 1, and the second a light mode of 0 to 2.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class mdr_Command : SerialCommandBase
    {
        public IntCommandParameter Send_LampXe { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Send_LightMode { get; }
        public mdr_Command()
			: base("mdr", 1, ',', false)
        {

            SendParams.Add(Send_LampXe = IntCommandParameter.CreateFixedLength(length: 2));
            Send_LampXe.Min = 0; // LampXe タングステンランプ最大光源光  キセノンランプ100％
            Send_LampXe.Max = 1; // LampXe 指定条件取り込む　タングステンランプ指定条件取り込み　キセノンランプ指定条件（光源光量）取り込み
            // The response code is added between the two send parameters, but it goes to
            // RecvParams. SendParams therefore still holds LampXe first and LightMode second.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            SendParams.Add(Send_LightMode = IntCommandParameter.CreateFixedLength(length: 2));
            Send_LightMode.Min = 0; // 0: D50,    1: D65,    2: Other
            Send_LightMode.Max = 2; // 0: D50,    1: D65,    2: Other
        }

        public string Id => "memorydataread";

        public string Info => string.Empty;
    }
}
