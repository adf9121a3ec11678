/*
 * Defines the WZS command, which sends one on/off enum value and expects only a response code
 * back.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// WZS command type for setting wizard display on/off setting.
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class WZS_Command : SerialCommandBase
    {
        public WZS_Command() : base(@"WZS", 1, ',')
        {
            // The assignment inside Add sets the getter-only property and appends the parameter to
            // SendParams in one expression.
            SendParams.Add(Send_OnOffAttribute = EnumCommandParameter<WZS_OnOffAttributeEnum>.Create(@""));
            {
                // This is bounded from OFF to ON in WZS_OnOffAttributeEnum, a different type from
                // the enum WZR returns, so a read value needs a cast before it can be sent.
                Send_OnOffAttribute.Min = WZS_OnOffAttributeEnum.OFF;
                Send_OnOffAttribute.Max = WZS_OnOffAttributeEnum.ON;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"WizardDisplaySet";
        
        public string Info => @"";
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<WZS_OnOffAttributeEnum> Send_OnOffAttribute { get; }
        
        /// <summary>
        /// Only the response code comes back; the new setting is read with WZR.
        /// </summary>
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
