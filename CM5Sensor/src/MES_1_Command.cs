/*
 * Defines the command whose string "MES,1" already includes the comma and the 1. It has no send
 * parameters, and the response code is its only reply value.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class MES_1_Command : SerialCommandBase
    {
        public MES_1_Command()
            : base("MES,1", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "Measurement"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
    }
}
