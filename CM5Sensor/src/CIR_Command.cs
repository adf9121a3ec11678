/*
 * Builds the CIR serial command, which sends the white calibration plate type and receives a
 * response code and the plate's identification string.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CIR_Command : SerialCommandBase
    {
        public CIR_Command() :
            base("CIR", 1, ',', false)
        {
            this.SendParams.Add(this.Send_WhiteCalType = EnumCommandParameter<CIR_WhiteCalTypeEnum>.Create(""));
            this.Send_WhiteCalType.Min = CIR_WhiteCalTypeEnum.BUILT_IN_WHITECAL_PLATE;
            this.Send_WhiteCalType.Max = CIR_WhiteCalTypeEnum.USERCAL_WHITECAL_PLATE;
            // The response code is registered before the ID, so it is the first entry in
            // RecvParams.
            this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
            // Taking the length from CIS_Command keeps the read and write ID sizes equal.
            this.RecvParams.Add(this.Recv_WhiteCalId = new VariableLengthStringCommandParameter(CIS_Command.SIZE_WHITE_CAL_ID));
        }
        public string Id => "CalibrationPlateIdentificationRead";
        public string Info => string.Empty;
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<CIR_WhiteCalTypeEnum> Send_WhiteCalType { get; }
        public VariableLengthStringCommandParameter Recv_WhiteCalId { get; }
    }
}
