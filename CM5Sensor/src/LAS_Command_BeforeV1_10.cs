/*
 * Defines the older variant of the LAS command. It matches LAS_Command in mnemonic, Id and reply,
 * but its send range is narrower.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// LAS command type for setting language.(detail please ref page 46)
    /// </summary>
    /// <remarks>~V1.10</remarks>
    internal class LAS_Command_BeforeV1_10 : SerialCommandBase
    {
        public LAS_Command_BeforeV1_10() : base(@"LAS", 1, ',')
        {
            SendParams.Add(Send_Language = EnumCommandParameter<LAS_LanguageEnum>.Create(@""));
            {
                // The ENGLISH to CHINESE range is the only difference from LAS_Command, which
                // allows up to PORTUGUESE in the same LAS_LanguageEnum.
                Send_Language.Min = LAS_LanguageEnum.ENGLISH;
                Send_Language.Max = LAS_LanguageEnum.CHINESE;
            }
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        /// <summary>
        /// This Id is the same as LAS_Command's, so the two cannot be told apart by Id.
        /// </summary>
        public string Id => @"LanguageSet";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.EnumCommandParameter<LAS_LanguageEnum> Send_Language { get; }
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
