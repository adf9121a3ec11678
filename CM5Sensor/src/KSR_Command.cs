/*
 * Defines the KSR command, a read that still takes an argument. It sends a key type and expects a
 * response code followed by the on/off state for that key. Send and receive parameters are kept in
 * separate lists, each in the order the constructor adds them.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// KSR command type for reading if the key is available status or not available or not. 
    /// </summary>
    /// <remarks>V1.50_and after</remarks>
    internal class KSR_Command : SerialCommandBase
    {
        public KSR_Command() : base(@"KSR", 1, ',')
        {
            // The key type is the only send parameter and is bounded from MEASUREMENT to RETURN,
            // the same range KSS uses.
            SendParams.Add(Send_KeyType = EnumCommandParameter<KSR_KeyTypeEnum>.Create(@""));
            {
                Send_KeyType.Min = KSR_KeyTypeEnum.MEASUREMENT;
                Send_KeyType.Max = KSR_KeyTypeEnum.RETURN;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<KSR_OnOffAttributeEnum>.Create(@""));
            {
                // The returned state is bounded from INVALID to VALID in KSR_OnOffAttributeEnum,
                // which is a different type from the enum KSS sends.
                Recv_OnOffAttribute.Min = KSR_OnOffAttributeEnum.INVALID;
                Recv_OnOffAttribute.Max = KSR_OnOffAttributeEnum.VALID;
            }
        }
        
        public string Id => @"KeyStateRead";
        
        public string Info => @"";
        
        /// <summary>
        /// Set this before sending, since it selects which key's state the reply describes.
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<KSR_KeyTypeEnum> Send_KeyType { get; }
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<KSR_OnOffAttributeEnum> Recv_OnOffAttribute { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
