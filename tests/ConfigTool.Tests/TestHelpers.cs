using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CM5Instrument;
using Control;
using Dradevio;
using DradeVio.Hathor.Libs.Sensor;

namespace ConfigTool.Tests
{
    /// <summary>The steps several test classes share: connecting as the program does, and reading a written CSV file.</summary>
    internal static class TestHelpers
    {
        /// <summary>Lists the SDK instrument (fields: its entry's firmware and targets, e.g. ":1.30.0000" or "::2") beside another, connects to it as the connect page does and loads it.</summary>
        public static InstrumentHandler ConnectListed(string model, int serial, string fields = "")
        {
            Environment.SetEnvironmentVariable(ColorManagementMISDK.DevicesVariable, $"CM-23d:500;{model}:{serial}{fields}");
            var handler = new InstrumentHandler();
            var instrument = handler.GetConnectableInstInfoList().Single(x => x.InstName == $"{model}({serial})");
            handler.Connect(instrument.ComPort);
            handler.LoadInstrumentInfoAndSettings();
            return handler;
        }

        /// <summary>A COM port name the program lists, which the setting sends to the simulated instrument.</summary>
        public static string ComPort(SimulatedInstrument instrument)
        {
            string com = "COM" + (1000 + instrument.Port);
            Environment.SetEnvironmentVariable("HATHOR_SERIAL_" + com, instrument.PortName);
            return com;
        }

        /// <summary>Creates the legacy model's handler through the factory, connects it on the port and loads it.</summary>
        public static T ConnectAndLoad<T>(string instName, string com) where T : ILegacyInstrumentHandler
        {
            var handler = (T)InstrumentHandlerFactory.Create(instName);
            handler.Connect(new SerialSensorArg() { ComPort = com });
            handler.LoadInstrumentInfoAndSettings();
            return handler;
        }

        /// <summary>The lines a CSV writer writes to a file (the writers separate cells with the culture's list separator).</summary>
        public static string[] Output(Action<string> write)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            try
            {
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                write(file);
                return File.ReadAllLines(file);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.Delete(file);
            }
        }
    }
}
