/*
 * Defines the KSS command, which sends a key type and then that key's on/off state, and expects
 * only a response code back. It pairs with KSR, which takes the same key-type range and returns
 * the state.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// KSS command type for setting if the key is available status or not available or not.
    /// </summary>
    /// <remarks>V1.50_and after</remarks>
    internal class KSS_Command : SerialCommandBase
    {
        public KSS_Command() : base(@"KSS", 1, ',')
        {
            // This is added first, so the key type comes before the state in SendParams.
            SendParams.Add(Send_KeyType = EnumCommandParameter<KSS_KeyTypeEnum>.Create(@""));
            {
                // This is the same MEASUREMENT to RETURN range that KSR applies to its key type.
                Send_KeyType.Min = KSS_KeyTypeEnum.MEASUREMENT;
                Send_KeyType.Max = KSS_KeyTypeEnum.RETURN;
            }
            // This is the second send parameter, bounded from INVALID to VALID.
            SendParams.Add(Send_OnOffAttribute = EnumCommandParameter<KSS_OnOffAttributeEnum>.Create(@""));
            {
                Send_OnOffAttribute.Min = KSS_OnOffAttributeEnum.INVALID;
                Send_OnOffAttribute.Max = KSS_OnOffAttributeEnum.VALID;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"KeyStateSet";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.EnumCommandParameter<KSS_KeyTypeEnum> Send_KeyType { get; }
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<KSS_OnOffAttributeEnum> Send_OnOffAttribute { get; }
        
        /// <summary>
        /// The reply holds no key state, so reading it back takes a KSR command for the same key
        /// type.
        /// </summary>
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
