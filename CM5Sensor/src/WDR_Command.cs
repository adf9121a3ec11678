/*
 * Defines two query commands that both use the name "WDR" and the same Id string, each with a
 * reply of a response code followed by one data attribute. They differ only in that attribute:
 * WDR_Command_BeforeV1_10 reads a WDR_SpectralEnum bounded OFF to ON, while WDR_Command reads a
 * WDR_DataAttrEnum bounded REFLECTANCE to ABSORBANCE_WAVE. Because their Id values match, Id alone
 * does not tell the two classes apart; their types do.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.26 [WDR] スペクトルデータ処理「反射率を使う場合」</summary>
    internal class WDR_Command_BeforeV1_10 : SerialCommandBase {
        //========================================
        /// <summary>Get Command</summary>
        public WDR_Command_BeforeV1_10() : base("WDR", 1, ',', false) {
            // The base arguments are the same as in WDR_Command, so the two classes are built
            // identically apart from the attribute's enum type and bounds.
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
            RecvParams.Add(
                Recv_DataAttr = EnumCommandParameter<WDR_SpectralEnum>.Create(
                    ""
                )
            );
            // This variant limits the attribute to its OFF and ON members.
            Recv_DataAttr.Min = WDR_SpectralEnum.OFF;
            Recv_DataAttr.Max = WDR_SpectralEnum.ON;
        }

        //========================================
        /// <summary>Command の ID</summary>
        public string Id {
            get {
                return "SpectralWavelengthDataDisplayRead";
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
        public EnumCommandParameter<WDR_SpectralEnum> Recv_DataAttr {
            get;
        }
    }


    //==============================================================================
    /// <summary>CM-5  6.2.26 [WDR] スペクトルデータ処理「反射率を使わない場合」</summary>
    internal class WDR_Command : SerialCommandBase {
        //========================================
        /// <summary>Get Command</summary>
        public WDR_Command() : base("WDR", 1, ',', false) {
            // The response code is registered first in both classes, so the attribute is the
            // second RecvParams entry in either one.
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
            RecvParams.Add(
                Recv_DataAttr = EnumCommandParameter<WDR_DataAttrEnum>.Create(
                    ""
                )
            );
            // These bounds come from a different enum than the OFF/ON pair above, so the two
            // Recv_DataAttr properties have different types and cannot be assigned to each other.
            Recv_DataAttr.Min = WDR_DataAttrEnum.REFLECTANCE;
            Recv_DataAttr.Max = WDR_DataAttrEnum.ABSORBANCE_WAVE;
        }

        //========================================
        /// <summary>Command の ID</summary>
        public string Id {
            get {
                return "SpectralWavelengthDataDisplayRead";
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
        public EnumCommandParameter<WDR_DataAttrEnum> Recv_DataAttr {
            get;
        }
    }
}
