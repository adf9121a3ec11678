using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// APS command type for setting auto print on/off setting in adbanced mode. After setting, be sure to send DPS command to make the change effective because it will not be changed until device power is reboot. If not to send DPS command, just reboot the device.(detail please ref page 59)
    /// </summary>
    /// <remarks>V1.80_and after</remarks>
    internal class APS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sets auto print. Per the summary, the new value takes effect only after a DPS command or
        /// a device reboot, so a read straight after this may still show the old value.
        /// </summary>
        public APS_Command() : base(@"APS", 1, ',')
        {
            SendParams.Add(Send_OnOffAttribute = EnumCommandParameter<APS_OnOffAttributeEnum>.Create(@""));
            {
                // The OFF to ON bounds are the same as APR's, so a value read with APR can be sent
                // here.
                Send_OnOffAttribute.Min = APS_OnOffAttributeEnum.OFF;
                Send_OnOffAttribute.Max = APS_OnOffAttributeEnum.ON;
            }
            // Only a response code comes back, with no echo of the new setting.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"AutoPrintSet";
        
        public string Info => @"";
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<APS_OnOffAttributeEnum> Send_OnOffAttribute { get; }
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
