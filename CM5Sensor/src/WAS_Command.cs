/*
 * Describes a set command named "WAS" that sends three wavelength slots and reads a single
 * response code. The slots are registered in SendParams as 1, 2, 3, each bounded from NONE to
 * WAVE_740, mirroring the receive side of WAR. Callers fill the three Send_Wavelength properties;
 * the response code is the only receive entry.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.23 [WAS] スペクトル波長を設定する</summary>
    internal class WAS_Command : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public WAS_Command() : base("WAS", 1, ',', false) {
            // Each slot is a separate parameter object with its own bounds, so changing the range
            // for one slot means editing only its Min and Max lines.
            SendParams.Add(
                Send_Wavelength1 = EnumCommandParameter<WAS_WavelengthEnum>.Create(
                    ""
                )
            );
            Send_Wavelength1.Min = WAS_WavelengthEnum.NONE;
            Send_Wavelength1.Max = WAS_WavelengthEnum.WAVE_740;
            SendParams.Add(
                Send_Wavelength2 = EnumCommandParameter<WAS_WavelengthEnum>.Create(
                    ""
                )
            );
            Send_Wavelength2.Min = WAS_WavelengthEnum.NONE;
            Send_Wavelength2.Max = WAS_WavelengthEnum.WAVE_740;
            // The third slot is added last, so SendParams holds slot 1, slot 2, slot 3 in that
            // order, regardless of the order the properties are declared below.
            SendParams.Add(
                Send_Wavelength3 = EnumCommandParameter<WAS_WavelengthEnum>.Create(
                    ""
                )
            );
            Send_Wavelength3.Min = WAS_WavelengthEnum.NONE;
            Send_Wavelength3.Max = WAS_WavelengthEnum.WAVE_740;

            // Registering the response code after the send values does not affect its position in
            // RecvParams, where it is the only entry.
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
        }

        //========================================
        /// <summary>Command の ID</summary>
        public string Id {
            get {
                return "WavelengthSetForSpectralGraph";
            }
        }

        //========================================
        /// <summary>Command の 説明</summary>
        public string Info {
            get {
                return "";
            }
        }

        //========================================
        //----------------------------------------
        public EnumCommandParameter<WAS_WavelengthEnum> Send_Wavelength1 {
            get;
        }
        //----------------------------------------
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
        //----------------------------------------
        public EnumCommandParameter<WAS_WavelengthEnum> Send_Wavelength2 {
            get;
        }
        //----------------------------------------
        public EnumCommandParameter<WAS_WavelengthEnum> Send_Wavelength3 {
            get;
        }
    }
}
