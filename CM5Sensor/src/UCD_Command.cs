/*
 * Defines the "UCD" serial command, which sends three integers created with fixed length 2 and
 * reads back only a response code.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class UCD_Command : SerialCommandBase
    {
        public UCD_Command()
            : base("UCD", 1, ',')
        {
            // The response code is added before the send parameters, but it goes to the receive
            // list, so the send order stays mode, area, specular component.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // These are plain integers with numeric bounds (mode 1 to 4, area 1 to 3, specular
            // component 1 to 2), whereas UCR_Command and UCS_Command send the same three
            // conditions as enums.
            var Send_MeasCondMode_temp = IntCommandParameter.CreateFixedLength(2, "");
            SendParams.Add(Send_MeasCondMode = Send_MeasCondMode_temp);
            Send_MeasCondMode_temp.Min = 1;
            Send_MeasCondMode_temp.Max = 4;
            var Send_MeasCondeArea_temp = IntCommandParameter.CreateFixedLength(2, "");
            SendParams.Add(Send_MeasCondeArea = Send_MeasCondeArea_temp);
            Send_MeasCondeArea_temp.Min = 1;
            Send_MeasCondeArea_temp.Max = 3;
            var Send_SpecularComponnt_temp = IntCommandParameter.CreateFixedLength(2, "");
            SendParams.Add(Send_SpecularComponnt = Send_SpecularComponnt_temp);
            Send_SpecularComponnt_temp.Min = 1;
            Send_SpecularComponnt_temp.Max = 2;
        }

        public string Id { get { return "UserCalibrationDataDelete"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Send_MeasCondMode { get; }
        public IntCommandParameter Send_MeasCondeArea { get; }
        public IntCommandParameter Send_SpecularComponnt { get; }
    }
}
