using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// AWR command type for reading white calibration reminder message setting.(NEED to query&setting if ON,detail please ref page40) 
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class AWR_Command : SerialCommandBase
    {
        /// <summary>
        /// Reads the white-calibration reminder setting. The reply carries a response code followed
        /// by the on/off value, and no send parameters are added.
        /// </summary>
        public AWR_Command() : base(@"AWR", 1, ',')
        {
            // The response code is added first so it stays ahead of the setting value in the
            // receive list. Keep this order if more fields are added.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_OnOffAttribute = EnumCommandParameter<AWR_OnOffAttributeEnum>.Create(@""));
            {
                // Only values from INVALID through VALID are accepted for the reply value.
                // Widening this means the enum must also cover the new values.
                Recv_OnOffAttribute.Min = AWR_OnOffAttributeEnum.INVALID;
                Recv_OnOffAttribute.Max = AWR_OnOffAttributeEnum.VALID;
            }
        }
        
        /// <summary>
        /// The read and set commands pair by Id, so AutoWhiteCalibrationRead matches
        /// AutoWhiteCalibrationSet.
        /// </summary>
        public string Id => @"AutoWhiteCalibrationRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        /// <summary>
        /// ON/OFF attribute
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<AWR_OnOffAttributeEnum> Recv_OnOffAttribute { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
