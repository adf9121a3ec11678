using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// A sample data read (SDR) command; each model parses its own reply (SDR_CM5_Command, SDR_CR5_Command).
    /// </summary>
    internal interface ISDR_Command : ISerialCommand
    {
    }
}
