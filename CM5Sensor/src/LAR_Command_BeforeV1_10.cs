/*
 * Defines the older variant of the LAR read command. It matches LAR_Command in mnemonic, Id and
 * reply layout, but its language range is narrower.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// LAR command type for read language setting.(detail please ref serial protocol document and language item description)
    /// </summary>
    /// <remarks>~V1.10</remarks>
    internal class LAR_Command_BeforeV1_10 : SerialCommandBase
    {
        public LAR_Command_BeforeV1_10() : base(@"LAR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_Language = EnumCommandParameter<LAR_LanguageEnum>.Create(@""));
            {
                // The range is ENGLISH to CHINESE instead of ENGLISH to PORTUGUESE. Both classes
                // use LAR_LanguageEnum, so only Max differs.
                Recv_Language.Min = LAR_LanguageEnum.ENGLISH;
                Recv_Language.Max = LAR_LanguageEnum.CHINESE;
            }
        }
        
        /// <summary>
        /// This Id is the same as LAR_Command's, so the Id alone does not tell the two variants
        /// apart.
        /// </summary>
        public string Id => @"LanguageRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        public Libs.Sensor.SerialCommand.EnumCommandParameter<LAR_LanguageEnum> Recv_Language { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
