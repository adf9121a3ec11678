/*
 * Defines two set commands that both use the name "WDS" and the same Id string; each sends one
 * data attribute and reads back a response code. WDS_Command_BeforeV1_10 sends a WDS_SpectralEnum
 * bounded OFF to ON, and WDS_Command sends a WDS_DataAttrEnum bounded REFLECTANCE to
 * ABSORBANCE_WAVE. Their bounds mirror those of the two WDR classes, and as there, Id alone does
 * not tell the two apart.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.25 [WDS] スペクトルデータ処理「反射率を使う場合」</summary>
    internal class WDS_Command_BeforeV1_10 : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public WDS_Command_BeforeV1_10() : base("WDS", 1, ',', false) {
            // The attribute is the single send entry, and the response code, registered after it,
            // is the single receive entry.
            SendParams.Add(
                Send_DataAttr = EnumCommandParameter<WDS_SpectralEnum>.Create(
                    ""
                )
            );
            // These bounds restrict this variant to the OFF/ON pair; its property type,
            // WDS_SpectralEnum, is distinct from the one in WDS_Command.
            Send_DataAttr.Min = WDS_SpectralEnum.OFF;
            Send_DataAttr.Max = WDS_SpectralEnum.ON;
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
                return "SpectralWavelengthDataDisplaySet";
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
        public EnumCommandParameter<WDS_SpectralEnum> Send_DataAttr {
            get;
        }
        //----------------------------------------
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
    }

    //==============================================================================
    /// <summary>CM-5  6.2.25 [WDS] スペクトルデータ処理「反射率を使わない場合」</summary>
    internal class WDS_Command : SerialCommandBase {
        //========================================
        /// <summary>Set Command</summary>
        public WDS_Command() : base("WDS", 1, ',', false) {
            // Apart from the enum type and bounds, this constructor repeats the one above,
            // including the base arguments and the order of registration.
            SendParams.Add(
                Send_DataAttr = EnumCommandParameter<WDS_DataAttrEnum>.Create(
                    ""
                )
            );
            // REFLECTANCE and ABSORBANCE_WAVE are the two end members of this variant's range,
            // matching the bounds WDR_Command uses when reading.
            Send_DataAttr.Min = WDS_DataAttrEnum.REFLECTANCE;
            Send_DataAttr.Max = WDS_DataAttrEnum.ABSORBANCE_WAVE;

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
                return "SpectralWavelengthDataDisplaySet";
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
        public EnumCommandParameter<WDS_DataAttrEnum> Send_DataAttr {
            get;
        }
        //----------------------------------------
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
    }
}
