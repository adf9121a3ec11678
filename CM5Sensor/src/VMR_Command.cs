/*
 * Defines the VMR command as a receive-only layout. Its reply is described by a response code
 * followed by a hue mode, bounded from AUTO to R_FIXED, in that order in RecvParams.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// VMRコマンド
    /// </summary>
    class VMR_Command : SerialCommandBase
    {
        public string Id =>  "CalibrationCurveModeForEuPhRead";
        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode { get; }

        public EnumCommandParameter<VMR_HueModeEnum> Recv_HueMode { get; }

        public VMR_Command()
            : base("VMR", 1, ',', false)
        {
            // Recv parameters
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_HueMode = EnumCommandParameter<VMR_HueModeEnum>.Create("") );
            // Bounds are set on the object already added to RecvParams.
            Recv_HueMode.Min = VMR_HueModeEnum.AUTO;
            Recv_HueMode.Max = VMR_HueModeEnum.R_FIXED;
        }
    }
}
