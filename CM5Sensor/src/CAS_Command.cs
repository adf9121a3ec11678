/*
 * Describes a set command named "CAS" built the same way as ATS: one on/off value bounded OFF to
 * ON goes out through SendParams, and a response code is read back through RecvParams. Id and Info
 * return fixed values that do not depend on any parameter.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>EM-2 6.2.6 色評価値を強制的に表示する</summary>
    internal class CAS_Command : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public CAS_Command() : base("CAS", 1, ',', false) {
            // The assignment inside Add both sets the read-only property, which only a constructor
            // may set, and registers it as the single send entry.
            SendParams.Add(
                Send_OnOffAttribute = EnumCommandParameter<CAS_OnOffAttributeEnum>.Create(
                    ""
                )
            );
            Send_OnOffAttribute.Min = CAS_OnOffAttributeEnum.OFF;
            Send_OnOffAttribute.Max = CAS_OnOffAttributeEnum.ON;

            // The response code is the sole receive entry; no other property of this class is
            // placed in RecvParams.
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
                return "ColorAssessmentDisplaySet";
            }
        }

        //========================================
        /// <summary>Command の 説明</summary>
        public string Info {
            get {
                return string.Empty;
            }
        }

        //========================================
        //----------------------------------------
        public EnumCommandParameter<CAS_OnOffAttributeEnum> Send_OnOffAttribute {
            get;
        }
        //----------------------------------------
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
    }
}
