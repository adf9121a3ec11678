/*
 * Defines the "SWS" serial command, which sends a single SWS_RemoteStatusEnum value bounded from
 * OFF to ON and reads back only a response code.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class SWS_Command : SerialCommandBase
    {
        public SWS_Command()
            : base("SWS", 1, ',')
        {
            // SendParams
            var Send_RemoteStatus_temp = EnumCommandParameter<SWS_RemoteStatusEnum>.Create("");
            SendParams.Add(Send_RemoteStatus = Send_RemoteStatus_temp);
            Send_RemoteStatus_temp.Min = SWS_RemoteStatusEnum.OFF;
            Send_RemoteStatus_temp.Max = SWS_RemoteStatusEnum.ON;

            // RecvParams
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "MeasurementSwitchSet"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<SWS_RemoteStatusEnum> Send_RemoteStatus { get; }
    }
}
