/*
 * Describes a query command named "WTR" whose reply is read into a response code and an on/off
 * value bounded OFF to ON, registered in that order in RecvParams. WTS sends the same kind of
 * value.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.17 [WTR] 反射率-波長/吸収率-波長 ターゲット表示読込</summary>
    internal class WTR_Command : SerialCommandBase {
        //========================================
        /// <summary>Get Command</summary>
        public WTR_Command() : base("WTR", 1, ',', false) {
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
            // The on/off value is the second receive entry, after the response code; it is added
            // before its bounds are set.
            RecvParams.Add(
                Recv_OnOffAttribute = EnumCommandParameter<WTR_OnOffAttributeEnum>.Create(
                    ""
                )
            );
            // Both bounds come from WTR_OnOffAttributeEnum, a type separate from the one WTS
            // sends, so a value read here cannot be assigned directly to the WTS send property.
            Recv_OnOffAttribute.Min = WTR_OnOffAttributeEnum.OFF;
            Recv_OnOffAttribute.Max = WTR_OnOffAttributeEnum.ON;
        }

        //========================================
        /// <summary>Command の ID</summary>
        public string Id {
            get {
                return "SpectralWavelengthDataTargetDisplayRead";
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
        public EnumCommandParameter<WTR_OnOffAttributeEnum> Recv_OnOffAttribute {
            get;
        }
    }
}
