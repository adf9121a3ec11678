/*
 * Defines the "MDR" command variant that reads back a response code followed by 39 powered-float
 * values, each created with arguments 5 and 2 and bounded from -2 to 300.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class MDR_CM5_Command : SerialCommandBase
    {
        /// <summary>
        /// MDR command for CM5 sensor
        /// </summary>
        public MDR_CM5_Command() :
            base("MDR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // The array and the receive list are filled together, so Recv_Ref[i] is receive
            // parameter i + 1: Recv_Ref[0] is second and Recv_Ref[38] is fortieth.
            Recv_Ref = new PoweredFloatCommandParameter[39];
            foreach (var i in Enumerable.Range(0, 39))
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
