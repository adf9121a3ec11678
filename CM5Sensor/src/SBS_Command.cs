/*
 * Describes a serial command named SBS that sends one SBS_BaudrateEnum value and reads back a
 * response code. It mirrors SBR but uses its own enum type.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class SBS_Command : SerialCommandBase
    {
        public EnumCommandParameter<SBS_BaudrateEnum> Send_Baudrate { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public SBS_Command()
            : base("SBS", 1, ',', false)
        {
            SendParams.Add(Send_Baudrate = EnumCommandParameter<SBS_BaudrateEnum>.Create(""));
            Send_Baudrate.Min = SBS_BaudrateEnum.BAUDRATE_4800BPS;
            Send_Baudrate.Max = SBS_BaudrateEnum.BAUDRATE_19200BPS;
            // The send parameter is added before the response code, but the two go to separate
            // lists, SendParams and RecvParams.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "SerialPrinterBaudrateSet";

        public string Info => string.Empty;
    }
}
