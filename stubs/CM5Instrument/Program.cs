// Stand-in for a CM-5 / CR-5 instrument: runs the simulated instrument until Enter is pressed.
using System;

namespace CM5Instrument
{
    public static class Program
    {
        /// <summary>Arguments: [port (0 picks a free one)] [product code: 500 for CM-5, 510 for CR-5].</summary>
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 0;
            var model = args.Length > 1 ? args[1] : SimulatedInstrument.CM5;
            using (var instrument = new SimulatedInstrument(model, port))
            {
                Console.WriteLine("Simulated instrument {0} on port name {1}; Enter stops it.", model, instrument.PortName);
                Console.ReadLine();
            }
        }
    }
}
