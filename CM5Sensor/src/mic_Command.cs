/*
 * Describes a serial command named mic that adds no send parameters. Its constructor adds a single
 * received field, a response code parameter built with 4.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class mic_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public mic_Command()
			: base("mic", 1, ',', false)
        {

            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "measurementinternalcalibration";

        public string Info => string.Empty;
    }
}
