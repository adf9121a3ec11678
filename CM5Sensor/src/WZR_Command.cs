/*
 * Defines the WZR read command: nothing is sent, and the reply is parsed as a response code
 * followed by an on/off value bounded from OFF to ON.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// WZR command type for reading wizard display on/off setting.
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class WZR_Command : SerialCommandBase
    {
        public WZR_Command() : base(@"WZR", 1, ',')
        {
            // The response code is registered first, so it takes the first position in RecvParams,
            // ahead of the setting.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<WZR_OnOffAttributeEnum>.Create(@""));
            {
                // The bounds use WZR_OnOffAttributeEnum. WZS sends a separate enum type with the
                // same OFF and ON bounds.
                Recv_OnOffAttribute.Min = WZR_OnOffAttributeEnum.OFF;
                Recv_OnOffAttribute.Max = WZR_OnOffAttributeEnum.ON;
            }
        }
        
        public string Id => @"WizardDisplayRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<WZR_OnOffAttributeEnum> Recv_OnOffAttribute { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
