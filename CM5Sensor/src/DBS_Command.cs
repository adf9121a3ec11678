/*
 * Defines the DBS command, which sends one integer brightness setting and expects only a response
 * code back.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

#region GENEARTED

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    
    #region Command definition
    
    /// <summary>
    /// DBS command type for setting device display brightness
    /// </summary>
    /// <remarks>V1.01_and after</remarks>
    internal class DBS_Command : SerialCommandBase
    {
        public DBS_Command() : base(@"DBS", 1, ',')
        {
            // This uses the same fixed length 1 and the same bounds of 1 to 5 as the brightness
            // that DBR receives.
            SendParams.Add(Send_ScreenBrightness = IntCommandParameter.CreateFixedLength(1, @""));
            {
                Send_ScreenBrightness.Min = 1;
                Send_ScreenBrightness.Max = 5;
            }
            // The reply holds only the response code, so checking the new brightness takes a
            // separate DBR read.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        
        public string Id => @"DisplayBrightnessSet";
        
        public string Info => @"";
        
        public Libs.Sensor.SerialCommand.IntCommandParameter Send_ScreenBrightness { get; }
        
        public Libs.Sensor.SerialCommand.ResponseCommandParameter Recv_ResponseCode { get; }
    }
    #endregion //Command definition
}
#endregion //GENEARTED
