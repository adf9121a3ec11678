/*
 * Describes a serial command named zcr that sends three integers of fixed length 2 and then reads
 * back a response code parameter built with 4. In order, they are a condition type of 1 to 4, a
 * condition area of 1 to 3 and a specular component of 1 or 2.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class zcr_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }

        public IntCommandParameter Send_MeasCondType { get; }
        public IntCommandParameter Send_MeasCondArea { get; }
        public IntCommandParameter Send_SpecularComponent { get; }
        public zcr_Command()
			: base("zcr", 1, ',', false)
        {
            SendParams.Add(Send_MeasCondType = IntCommandParameter.CreateFixedLength(length: 2));
            Send_MeasCondType.Min = 1;
            Send_MeasCondType.Max = 4;
            SendParams.Add(Send_MeasCondArea = IntCommandParameter.CreateFixedLength(length: 2));
            Send_MeasCondArea.Min = 1;
            Send_MeasCondArea.Max = 3;
            SendParams.Add(Send_SpecularComponent = IntCommandParameter.CreateFixedLength(length: 2));
            Send_SpecularComponent.Min = 1;
            Send_SpecularComponent.Max = 2;

            // The response code is declared above the send properties but added last, and it goes
            // to RecvParams, so it does not change the order of the three send parameters.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "zerocountread";

        public string Info => string.Empty;
    }
}
