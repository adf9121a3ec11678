/*
 * Describes a serial command named SBR that adds no send parameters. It reads back a response code
 * parameter built with 4, then one SBR_BaudrateEnum value.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class SBR_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<SBR_BaudrateEnum> Recv_Baudrate { get; }
        public SBR_Command()
            : base("SBR", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            RecvParams.Add(Recv_Baudrate = EnumCommandParameter<SBR_BaudrateEnum>.Create(""));
            // The span runs from BAUDRATE_4800BPS to BAUDRATE_19200BPS, the same bounds the SBS
            // set command uses on its own enum type.
            Recv_Baudrate.Min = SBR_BaudrateEnum.BAUDRATE_4800BPS;
            Recv_Baudrate.Max = SBR_BaudrateEnum.BAUDRATE_19200BPS;
        }

        public string Id => "SerialPrinterBaudrateRead";

        public string Info => string.Empty;
    }
}
