/*
 * Describes the sending counterpart of PAR: a serial command named PAS that sends one
 * PAS_OnOffAttributeEnum value, bounded from OFF to ON, and reads back only a response code.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class PAS_Command : SerialCommandBase
    {
        public EnumCommandParameter<PAS_OnOffAttributeEnum> Send_OnOffAttribute { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public PAS_Command()
            : base("PAS", 1, ',', false)
        {
            SendParams.Add(Send_OnOffAttribute = EnumCommandParameter<PAS_OnOffAttributeEnum>.Create(""));
            Send_OnOffAttribute.Min = PAS_OnOffAttributeEnum.OFF;
            Send_OnOffAttribute.Max = PAS_OnOffAttributeEnum.ON;
            // Nothing but this response code parameter is added to RecvParams.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "PeriodicCalibrationAttributeSet";

        public string Info => string.Empty;
    }
}
