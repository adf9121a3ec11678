/*
 * Defines the "ZRC" serial command, which sends no parameters and reads back only a response code,
 * exposed as Recv_ResponseCode; its Id names it UserZeroCalibration.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class ZRC_Command : SerialCommandBase
    {
        public ZRC_Command()
            : base("ZRC", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "UserZeroCalibration"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
    }
}
