/*
 * Builds the CIS serial command, which sends a white calibration plate type plus an identification
 * string and receives only a response code.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CIS_Command : SerialCommandBase
    {
        /// <summary>
        /// CIR_Command also reads its ID with this length, so changing it changes both commands.
        /// </summary>
        public const int SIZE_WHITE_CAL_ID = 7;  // 7byte 固定

        public CIS_Command() :
            base("CIS", 1, ',', false)
        {
            this.SendParams.Add(this.Send_WhiteCalType = EnumCommandParameter<CIS_WhiteCalTypeEnum>.Create(""));
            this.Send_WhiteCalType.Min = CIS_WhiteCalTypeEnum.BUILT_IN_WHITECAL_PLATE;
            this.Send_WhiteCalType.Max = CIS_WhiteCalTypeEnum.USERCAL_WHITECAL_PLATE;
            // The ID string follows the plate type in SendParams.
            this.SendParams.Add(this.Send_WhiteCalId = new VariableLengthStringCommandParameter(SIZE_WHITE_CAL_ID));
            this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "CalibrationPlateIdentificationSet";
        public string Info => string.Empty;
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<CIS_WhiteCalTypeEnum> Send_WhiteCalType { get; }
        public VariableLengthStringCommandParameter Send_WhiteCalId { get; }
    }
}
