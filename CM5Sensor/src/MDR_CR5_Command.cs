/*
 * Defines the "MDR" command variant that reads back a response code followed by three
 * powered-float values bounded -2 to 300; it shares its command string with MDR_CM5_Command and
 * differs only in that count.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class MDR_CR5_Command : SerialCommandBase
    {
        /// <summary>
        /// MDR command for CR5 sensor
        /// </summary>
        public MDR_CR5_Command() :
            base("MDR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // Recv_Ref[i] sits at receive position i + 1, so Recv_Ref[2] is the fourth and last
            // entry.
            Recv_Ref = new PoweredFloatCommandParameter[3];
            foreach (var i in Enumerable.Range(0, 3))
            {
                RecvParams.Add(Recv_Ref[i] = new PoweredFloatCommandParameter(5, 2, "") { Min = -2, Max = 300 });
            }
        }

        public string Id { get { return "MeasurementDataRead"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public PoweredFloatCommandParameter[] Recv_Ref { get; }
    }
}
