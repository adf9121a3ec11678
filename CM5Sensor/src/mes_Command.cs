/*
 * Describes a serial command named mes that sends one integer of fixed length 2 and reads back a
 * response code parameter built with 4.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class mes_Command : SerialCommandBase
    {
        public IntCommandParameter Send_SpecularComponent { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public mes_Command()
			: base("mes", 1, ',', false)
        {

            SendParams.Add(Send_SpecularComponent = IntCommandParameter.CreateFixedLength(length: 2));
            // This SpecularComponent is limited to 3 or 4, while zcr_Command's parameter of the
            // same name allows only 1 or 2.
            Send_SpecularComponent.Min = 3;
            Send_SpecularComponent.Max = 4;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "measurementcountvalue";

        public string Info => string.Empty;
    }
}
