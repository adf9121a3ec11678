/*
 * Describes a set command named "WTS" that sends one on/off value bounded OFF to ON through
 * SendParams and reads back only a response code through RecvParams. It is the send counterpart of
 * WTR.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.18 [WTS] 反射率-波長/吸収率-波長 ターゲット表示設定</summary>
    internal class WTS_Command : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public WTS_Command() : base("WTS", 1, ',', false) {
            // The assignment inside Add both stores the read-only property, settable only in the
            // constructor, and registers it as the sole send entry.
            SendParams.Add(
                Send_OnOffAttribute = EnumCommandParameter<WTS_OnOffAttributeEnum>.Create(
                    ""
                )
            );
            Send_OnOffAttribute.Min = WTS_OnOffAttributeEnum.OFF;
            Send_OnOffAttribute.Max = WTS_OnOffAttributeEnum.ON;
            // The response code is the only receive entry; unlike WTR, no on/off value is
            // registered for the reply.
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
                return "SpectralWavelengthDataTargetDisplaySet";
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
        public EnumCommandParameter<WTS_OnOffAttributeEnum> Send_OnOffAttribute {
            get;
        }
        //----------------------------------------
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
    }
}
