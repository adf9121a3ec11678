/*
 * Describes a serial command named DTS that sends a date and time as six fixed-length integer
 * parameters and reads back a response code parameter built with 4. The send fields are appended
 * to SendParams in the order year, month, day, hour, minute, second, each with its Min and Max set
 * right after creation.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class DTS_Command : SerialCommandBase
    {
        public IntCommandParameter Send_Year { get; }
        public IntCommandParameter Send_Month { get; }
        public IntCommandParameter Send_Day { get; }
        public IntCommandParameter Send_Hour { get; }
        public IntCommandParameter Send_Minute { get; }
        public IntCommandParameter Send_Second { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public DTS_Command()
            : base("DTS", 1, ',', false)
        {
            SendParams.Add(Send_Year = IntCommandParameter.CreateFixedLength(length: 4));
            // The year is held to 2009 through 2050, narrower than the 0 to 9999 the DTR read
            // command allows. A year read back through DTR may therefore fall outside what this
            // command accepts.
            Send_Year.Min = 2009;
            Send_Year.Max = 2050;
            SendParams.Add(Send_Month = IntCommandParameter.CreateFixedLength(length: 2));
            Send_Month.Min = 1;
            Send_Month.Max = 12;
            SendParams.Add(Send_Day = IntCommandParameter.CreateFixedLength(length: 2));
            Send_Day.Min = 1;
            Send_Day.Max = 31;
            SendParams.Add(Send_Hour = IntCommandParameter.CreateFixedLength(length: 2));
            Send_Hour.Min = 0;
            Send_Hour.Max = 23;
            SendParams.Add(Send_Minute = IntCommandParameter.CreateFixedLength(length: 2));
            Send_Minute.Min = 0;
            Send_Minute.Max = 59;
            SendParams.Add(Send_Second = IntCommandParameter.CreateFixedLength(length: 2));
            Send_Second.Min = 0;
            Send_Second.Max = 59;

            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id => "DateAndTimeSet";

        public string Info => string.Empty;
    }
}
