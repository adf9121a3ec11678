/*
 * Describes a query command named "WAR" whose reply fills four entries in RecvParams: a response
 * code followed by three wavelength slots. Each slot uses the same enum type and the same bounds,
 * from NONE to WAVE_740, so all three share one range. WAS sends three slots of the same form.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.24 [WAR] スペクトル波長を読み込む</summary>
    internal class WAR_Command : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public WAR_Command() : base("WAR", 1, ',', false) {
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );

            // The three wavelength blocks differ only in which property they store into; their
            // order in RecvParams, slot 1 then 2 then 3, is set by the order of these Add calls.
            RecvParams.Add(
                Recv_Wavelength1 = EnumCommandParameter<WAR_WavelengthEnum>.Create(
                    ""
                )
            );
            // NONE is the lower end of each slot's range, next to the wavelength members up to
            // WAVE_740; each slot gets its own Min and Max rather than sharing one parameter
            // object.
            Recv_Wavelength1.Min = WAR_WavelengthEnum.NONE;
            Recv_Wavelength1.Max = WAR_WavelengthEnum.WAVE_740;

            RecvParams.Add(
                Recv_Wavelength2 = EnumCommandParameter<WAR_WavelengthEnum>.Create(
                    ""
                )
            );
            Recv_Wavelength2.Min = WAR_WavelengthEnum.NONE;
            Recv_Wavelength2.Max = WAR_WavelengthEnum.WAVE_740;

            RecvParams.Add(
                Recv_Wavelength3 = EnumCommandParameter<WAR_WavelengthEnum>.Create(
                    ""
                )
            );
            Recv_Wavelength3.Min = WAR_WavelengthEnum.NONE;
            Recv_Wavelength3.Max = WAR_WavelengthEnum.WAVE_740;
        }

        //========================================
        /// <summary>Command の ID</summary>
        public string Id {
            get {
                return "WavelengthReadForSpectralGraph";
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
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
        //----------------------------------------
        public EnumCommandParameter<WAR_WavelengthEnum> Recv_Wavelength1 {
            get;
        }
        public EnumCommandParameter<WAR_WavelengthEnum> Recv_Wavelength2 {
            get;
        }
        public EnumCommandParameter<WAR_WavelengthEnum> Recv_Wavelength3 {
            get;
        }
    }
}
