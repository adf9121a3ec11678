/*
 * Describes a set command named "ATS" that sends one on/off value, bounded OFF to ON, and reads a
 * response code back. It mirrors ATR with the on/off value moved from RecvParams to SendParams.
 * The constructor sets up both lists, so the only value left for a caller to fill in is
 * Send_OnOffAttribute.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.15 [ATS] 自動ターゲット認識機能 設定</summary>
    internal class ATS_Command : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public ATS_Command() : base("ATS", 1, ',', false) {
            // The assignment inside the Add call both stores the read-only property, which only a
            // constructor may set, and passes that value to SendParams.
            SendParams.Add(
                Send_OnOffAttribute = EnumCommandParameter<ATS_OnOffAttributeEnum>.Create(
                    ""
                )
            );
            Send_OnOffAttribute.Min = ATS_OnOffAttributeEnum.OFF;
            Send_OnOffAttribute.Max = ATS_OnOffAttributeEnum.ON;

            // No field is registered for the reply besides the response code, unlike ATR, which
            // also reads the on/off value.
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
        }

        //========================================
        // Def for Command
        public string Id {
            get {
                return "AutoTargetSet";
            }
        }
        public string Info {
            get {
                return "";
            }
        }

        //========================================
        // Send
        //============================
        //----------------------------
        // Send Parameters
        public EnumCommandParameter<ATS_OnOffAttributeEnum> Send_OnOffAttribute {
            get;
        }


        //========================================
        // Recv
        //============================
        //----------------------------
        // Rrecv Parameters
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
    }
}
