/*
 * Defines the DFS command, which sends one date-format enum value and expects a response code in
 * reply.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// DFS command type for setting date format.
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class DFS_Command : SerialCommandBase
    {
        public DFS_Command() : base(@"DFS", 1, ',')
        {
            // This uses DFS_DateFormatEnum, not DFR_DateFormatEnum, so a value read with DFR needs
            // an explicit cast before it can be assigned here.
            SendParams.Add(Send_DateFormat = EnumCommandParameter<DFS_DateFormatEnum>.Create(@""));
            {
                // These bounds match DFR's: YYYYMMDD through DDMMYYYY.
                Send_DateFormat.Min = DFS_DateFormatEnum.YYYYMMDD;
                Send_DateFormat.Max = DFS_DateFormatEnum.DDMMYYYY;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"DateFormatSet";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.EnumCommandParameter<DFS_DateFormatEnum> Send_DateFormat { get; }
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
