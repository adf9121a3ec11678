/*
 * Defines the LAS command, which sends one language enum value and expects a response code in
 * reply.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// LAS command type for setting language.(detail please ref page 46)
    /// </summary>
    /// <remarks>V1.10_and after</remarks>
    internal class LAS_Command : SerialCommandBase
    {
        public LAS_Command() : base(@"LAS", 1, ',')
        {
            SendParams.Add(Send_Language = EnumCommandParameter<LAS_LanguageEnum>.Create(@""));
            {
                // The upper bound is PORTUGUESE. LAS_Command_BeforeV1_10 sends the same enum but
                // caps it at CHINESE.
                Send_Language.Min = LAS_LanguageEnum.ENGLISH;
                Send_Language.Max = LAS_LanguageEnum.PORTUGUESE;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"LanguageSet";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.EnumCommandParameter<LAS_LanguageEnum> Send_Language { get; }
        
        /// <summary>
        /// Only the response code comes back; the language itself is read with LAR.
        /// </summary>
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
