/*
 * Defines the DFR read command, which has no send parameters and a reply parsed as a response code
 * followed by a date-format enum value.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// DFR command type for read date format.
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class DFR_Command : SerialCommandBase
    {
        public DFR_Command() : base(@"DFR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_DateFormat = EnumCommandParameter<DFR_DateFormatEnum>.Create(@""));
            {
                // The range runs from YYYYMMDD to DDMMYYYY in DFR_DateFormatEnum. DFS bounds its
                // own separate enum type with members of the same names.
                Recv_DateFormat.Min = DFR_DateFormatEnum.YYYYMMDD;
                Recv_DateFormat.Max = DFR_DateFormatEnum.DDMMYYYY;
            }
        }
        
        public string Id => @"DateFormatRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        /// <summary>
        /// This is read from the second receive position, after Recv_ResponseCode.
        /// </summary>
        public Libs.Sensor.SerialCommand.EnumCommandParameter<DFR_DateFormatEnum> Recv_DateFormat { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
