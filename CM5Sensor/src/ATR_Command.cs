/*
 * Describes a query command named "ATR" whose reply is read into two parameters: a response code
 * and an on/off value bounded OFF to ON. Everything is built in the constructor, and the parameter
 * properties are get-only, so the objects cannot be swapped out later.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.14 [ATR] 自動ターゲット認識機能 読込</summary>
    internal class ATR_Command : SerialCommandBase {
        //========================================
        /// <summary>Get Command</summary>
        public ATR_Command() : base("ATR", 1, ',', false) {
            // The response code is added first, so the on/off value is the second entry in
            // RecvParams.
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
            RecvParams.Add(
                Recv_OnOffAttribute = EnumCommandParameter<ATR_OnOffAttributeEnum>.Create(
                    ""
                )
            );
            // The bounds are set after registration, on the same property whose value was handed
            // to Add above.
            Recv_OnOffAttribute.Min = ATR_OnOffAttributeEnum.OFF;
            Recv_OnOffAttribute.Max = ATR_OnOffAttributeEnum.ON;
        }

        //========================================
        // Def for Command
        public string Id {
            get {
                return "AutoTargetRead";
            }
        }
        public string Info {
            get {
                return "";
            }
        }

        //========================================
        // Recv
        //============================
        //----------------------------
        // Rrecv Parameters
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
        public EnumCommandParameter<ATR_OnOffAttributeEnum> Recv_OnOffAttribute {
            get;
        }
    }
}
