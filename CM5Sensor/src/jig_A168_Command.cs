/*
 * Describes a serial command whose name, "jig,A168", already contains the ',' separator passed to
 * the base. It adds no send parameters and reads back only a response code parameter built with 4.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class jig_A168_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public jig_A168_Command()
            : base("jig,A168", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "jigucommandenable";

        public string Info => string.Empty;
    }
}
