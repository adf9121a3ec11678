/*
 * Defines the VMS command, which sends one hue mode bounded from AUTO to R_FIXED and expects only
 * a response code back. It uses its own enum type rather than the one VMR_Command reads.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// VMSコマンド
    /// </summary>
    class VMS_Command : SerialCommandBase
    {
        public string Id => "CalibrationCurveModeForEuPhSet";
        public string Info => string.Empty;

        public EnumCommandParameter<VMS_HueModeEnum> Send_HueMode { get; }

        public ResponseCommandParameter Recv_ResponseCode { get; }

        public VMS_Command()
            : base("VMS", 1, ',', false)
        {
            // Send parameters
            SendParams.Add(Send_HueMode = EnumCommandParameter<VMS_HueModeEnum>.Create(""));
            // These bounds apply to the entry already in SendParams, since the list and property
            // share the object.
            Send_HueMode.Min = VMS_HueModeEnum.AUTO;
            Send_HueMode.Max = VMS_HueModeEnum.R_FIXED;

            // Recv parameters
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
}
