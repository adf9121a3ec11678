/*
 * Defines the "CAL" serial command, which sends no parameters and reads back only a response code,
 * exposed as Recv_ResponseCode; its Id names it WhiteCalibration.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CAL_Command : SerialCommandBase
    {
        public CAL_Command()
            : base("CAL", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "WhiteCalibration"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
    }
}
