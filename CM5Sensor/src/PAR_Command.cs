/*
 * Describes a serial command named PAR that adds no send parameters. It reads back a response code
 * parameter built with 4, then one PAR_OnOffAttributeEnum value bounded from OFF to ON.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class PAR_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<PAR_OnOffAttributeEnum> Recv_OnOffAttribute { get; }
        public PAR_Command()
            : base("PAR", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The enum parameter is created with an empty string argument, unlike the fixed-length
            // integer fields the date commands use.
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<PAR_OnOffAttributeEnum>.Create(""));
            Recv_OnOffAttribute.Min = PAR_OnOffAttributeEnum.OFF;
            Recv_OnOffAttribute.Max = PAR_OnOffAttributeEnum.ON;
        }

        public string Id => "PeriodicCalibrationAttributeRead";

        public string Info => string.Empty;
    }
}
