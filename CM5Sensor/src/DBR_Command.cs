/*
 * Defines the DBR read command, which sends nothing and expects a response code followed by an
 * integer brightness value.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// DBR command type for reading device display brightness
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class DBR_Command : SerialCommandBase
    {
        public DBR_Command() : base(@"DBR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // CreateFixedLength is given 1 and an empty string. The parameter sits second in
            // RecvParams, after the response code.
            RecvParams.Add(Recv_ScreenBrightness = IntCommandParameter.CreateFixedLength(1, @""));
            {
                // Brightness is bounded between 1 and 5, the same limits DBS applies to the value
                // it sends.
                Recv_ScreenBrightness.Min = 1;
                Recv_ScreenBrightness.Max = 5;
            }
        }
        
        public string Id => @"DisplayBrightnessRead";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
        
        /// <summary>
        /// Unlike the enum-based settings here, this is an integer parameter, so its limits are
        /// plain numbers.
        /// </summary>
        public Libs.Sensor.SerialCommand.IntCommandParameter Recv_ScreenBrightness { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
