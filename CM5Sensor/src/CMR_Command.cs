/*
 * Defines the "CMR" serial command, which sends no parameters and reads back a response code
 * followed by a CMR_WhiteCalTypeEnum value.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CMR_Command : SerialCommandBase
    {
        public CMR_Command()
            : base("CMR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // Min and Max are set through this local after the Add call, bounding the value from
            // WHITE_CALIBRATION to USER_CALIBRATION; the receive list keeps the response code
            // first and this value second.
            var Recv_CalType_temp = EnumCommandParameter<CMR_WhiteCalTypeEnum>.Create("");
            RecvParams.Add(Recv_WhiteCalType = Recv_CalType_temp);
            Recv_CalType_temp.Min = CMR_WhiteCalTypeEnum.WHITE_CALIBRATION;
            Recv_CalType_temp.Max = CMR_WhiteCalTypeEnum.USER_CALIBRATION;
        }

        public string Id { get { return "CalibrationModeRead"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<CMR_WhiteCalTypeEnum> Recv_WhiteCalType { get; }
    }
}
