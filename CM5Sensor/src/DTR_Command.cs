/*
 * Describes a serial command named DTR that adds no send parameters. It reads back a response code
 * parameter built with 4, then six integer fields for year, month, day, hour, minute and second.
 * The year is created with fixed length 4 and the others with fixed length 2. The constructor
 * appends each field to RecvParams in that order and sets its Min and Max right after creating it.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class DTR_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Recv_Year { get; }
        public IntCommandParameter Recv_Month { get; }
        public IntCommandParameter Recv_Day { get; }
        public IntCommandParameter Recv_Hour { get; }
        public IntCommandParameter Recv_Minute { get; }
        public IntCommandParameter Recv_Second { get; }
        public DTR_Command()
            : base("DTR", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_Year = IntCommandParameter.CreateFixedLength(length: 4));
            // Each Max fits its field width: 9999 is the largest four-digit value, and 59 fits in
            // two digits. Days run 1 to 31 with no check against the month, so day 31 with month 2
            // lies inside both ranges.
            Recv_Year.Min = 0;
            Recv_Year.Max = 9999;
            RecvParams.Add(Recv_Month = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_Month.Min = 1;
            Recv_Month.Max = 12;
            RecvParams.Add(Recv_Day = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_Day.Min = 1;
            Recv_Day.Max = 31;
            RecvParams.Add(Recv_Hour = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_Hour.Min = 0;
            Recv_Hour.Max = 23;
            RecvParams.Add(Recv_Minute = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_Minute.Min = 0;
            Recv_Minute.Max = 59;
            RecvParams.Add(Recv_Second = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_Second.Min = 0;
            Recv_Second.Max = 59;
        }

        public string Id => "DateAndTimeRead";

        public string Info => string.Empty;
    }
}
