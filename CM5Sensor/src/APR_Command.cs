/*
 * Defines the APR read command: it sends no parameters, and its reply is parsed as a response code
 * followed by an on/off value bounded from OFF to ON.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// APR command type for reading auto print on/off setting in advanced mode.(detail please ref page 60)
    /// </summary>
    /// <remarks>V1.80_and after</remarks>
    internal class APR_Command : SerialCommandBase
    {
        /// <summary>
        /// The base receives the mnemonic "APR" together with 1 and a comma. Only receive
        /// parameters are registered here, so nothing is added to SendParams.
        /// </summary>
        public APR_Command() : base(@"APR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // This is added after the response code, so it is the second entry in RecvParams.
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<APR_OnOffAttributeEnum>.Create(@""));
            {
                // The surrounding braces are a plain block with no declarations, so they only
                // group the bound settings.
                Recv_OnOffAttribute.Min = APR_OnOffAttributeEnum.OFF;
                Recv_OnOffAttribute.Max = APR_OnOffAttributeEnum.ON;
            }
        }
        
        /// <summary>
        /// The identifier is a fixed name that differs from the mnemonic, and Info is empty.
        /// </summary>
        public string Id => @"AutoPrintRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<APR_OnOffAttributeEnum> Recv_OnOffAttribute { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
