/*
 * Describes a serial command named PDR that adds no send parameters. It reads back a response code
 * parameter built with 4, then a calibration date as year, month and day, created with fixed
 * lengths 4, 2 and 2.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class PDR_Command : SerialCommandBase
    {
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Recv_PeriodicCalibrationYear { get; }
        public IntCommandParameter Recv_PeriodicCalibrationMonth { get; }
        public IntCommandParameter Recv_PeriodicCalibrationDay { get; }
        public PDR_Command()
			: base("PDR", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_PeriodicCalibrationYear = IntCommandParameter.CreateFixedLength(length: 4));
            // The year spans the full four-digit range 0 to 9999. Month is kept to 1 to 12 and day
            // to 1 to 31 with no check against the month, so day 31 with month 4 lies inside both
            // ranges.
            Recv_PeriodicCalibrationYear.Min = 0;
            Recv_PeriodicCalibrationYear.Max = 9999;
            RecvParams.Add(Recv_PeriodicCalibrationMonth = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_PeriodicCalibrationMonth.Min = 1;
            Recv_PeriodicCalibrationMonth.Max = 12;
            RecvParams.Add(Recv_PeriodicCalibrationDay = IntCommandParameter.CreateFixedLength(length: 2));
            Recv_PeriodicCalibrationDay.Min = 1;
            Recv_PeriodicCalibrationDay.Max = 31;
        }

        public string Id => "PeriodicCalibrationDateRead";

        public string Info => string.Empty;
    }
}
