/*
 * Defines the AWS command, which sends one on/off value bounded from INVALID to VALID and expects
 * only a response code in reply. It mirrors AWR, which returns a value of its own enum type with
 * the same bounds.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// AWS command type for setting white calibration reminder message.(NEED to query&setting if ON,detail please ref page40) 
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class AWS_Command : SerialCommandBase
    {
        public AWS_Command() : base(@"AWS", 1, ',')
        {
            // The send parameter is added before the receive one, but the two go into separate
            // lists, so each list holds a single entry.
            SendParams.Add(Send_OnOffAttribute = EnumCommandParameter<AWS_OnOffAttributeEnum>.Create(@""));
            {
                // Both bounds are members of AWS_OnOffAttributeEnum rather than plain numbers.
                Send_OnOffAttribute.Min = AWS_OnOffAttributeEnum.INVALID;
                Send_OnOffAttribute.Max = AWS_OnOffAttributeEnum.VALID;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"AutoWhiteCalibrationSet";
        
        public string Info => @"";
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<AWS_OnOffAttributeEnum> Send_OnOffAttribute { get; }
        
        /// <summary>
        /// This is the only receive parameter, so the reply carries no setting value; the setting
        /// is read back with AWR.
        /// </summary>
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
