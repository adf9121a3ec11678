/*
 * Defines the "CMS" serial command, which sends one CMS_WhiteCalTypeEnum value bounded from
 * WHITE_CALIBRATION to USER_CALIBRATION and reads back only a response code.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CMS_Command : SerialCommandBase
    {
        public CMS_Command()
            : base("CMS", 1, ',')
        {
            var Send_CalType_temp = EnumCommandParameter<CMS_WhiteCalTypeEnum>.Create("");
            SendParams.Add(Send_WhiteCalType = Send_CalType_temp);
            Send_CalType_temp.Min = CMS_WhiteCalTypeEnum.WHITE_CALIBRATION;
            Send_CalType_temp.Max = CMS_WhiteCalTypeEnum.USER_CALIBRATION;
            // Send and receive parameters go to separate lists, so adding the response code after
            // the send parameter has no effect on where that value is placed.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "CalibrationModeSet"; } }
        public string Info { get { return string.Empty; } }

        public EnumCommandParameter<CMS_WhiteCalTypeEnum> Send_WhiteCalType { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
    }
}
