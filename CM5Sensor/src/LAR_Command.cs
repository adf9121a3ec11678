/*
 * Defines the LAR read command, which sends no parameters and parses its reply as a response code
 * followed by a language enum value.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// LAR command type for read language setting.(detail please ref serial protocol document and language item description)
    /// </summary>
    /// <remarks>V1.10_and after</remarks>
    internal class LAR_Command : SerialCommandBase
    {
        public LAR_Command() : base(@"LAR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_Language = EnumCommandParameter<LAR_LanguageEnum>.Create(@""));
            {
                // The upper bound is PORTUGUESE. LAR_Command_BeforeV1_10 shares the mnemonic, Id
                // and enum type but stops at CHINESE, so the class chosen sets which upper bound
                // is applied.
                Recv_Language.Min = LAR_LanguageEnum.ENGLISH;
                Recv_Language.Max = LAR_LanguageEnum.PORTUGUESE;
            }
        }
        
        public string Id => @"LanguageRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        public Libs.Sensor.SerialCommand.EnumCommandParameter<LAR_LanguageEnum> Recv_Language { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
