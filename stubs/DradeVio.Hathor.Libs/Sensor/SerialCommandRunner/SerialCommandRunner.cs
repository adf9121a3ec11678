// Stand-in for the vendor framework's command runner (DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.SerialCommandRunner).
using System;
using System.Collections.Generic;
using System.IO;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommandRunner
{
    /// <summary>
    /// Sends a command's packet, ended by CR LF, and hands each reply line (without CR LF) to the command to parse.
    /// </summary>
    public class SerialCommandRunner : IDisposable
    {
        private readonly Serial _serial;
        private readonly int _receiveTimeoutMsec;
        private readonly object _lock = new object();

        public SerialCommandRunner(Serial serial, int receiveTimeoutMsec)
        {
            _serial = serial;
            _receiveTimeoutMsec = receiveTimeoutMsec;
        }

        public void Execute(ISerialCommand command)
        {
            Execute(command, _receiveTimeoutMsec);
        }

        public void Execute(ISerialCommand command, int receiveTimeoutMsec)
        {
            lock (_lock)
            {
                var stream = _serial.Stream;
                if (stream == null)
                {
                    throw new CommunicationSensorException(string.Format("Port {0} is not open.", _serial.PortName));
                }
                var packet = command.ToPacket();
                var line = new byte[packet.Length + 2];
                packet.CopyTo(line, 0);
                line[packet.Length] = (byte)'\r';
                line[packet.Length + 1] = (byte)'\n';
                try
                {
                    stream.ReadTimeout = receiveTimeoutMsec;
                    stream.Write(line, 0, line.Length);
                    stream.Flush();
                    for (var i = 0; i < command.ResponseCount; i++)
                    {
                        var reply = ReadLine(stream);
                        if (command.IsResponseArray)
                        {
                            command.FromPacket(reply, i);
                        }
                        else
                        {
                            command.FromPacket(reply);
                        }
                    }
                }
                catch (IOException ex)
                {
                    TheLogger.Error(string.Format("{0}: {1}", command.Command, ex.Message));
                    throw new SensorTimeoutException(string.Format("No reply to the command ({0}).", command.Command));
                }
                catch (TimeoutException)
                {
                    throw new SensorTimeoutException(string.Format("No reply to the command ({0}).", command.Command));
                }
            }
        }

        private static byte[] ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            while (true)
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    throw new CommunicationSensorException("The line was closed.");
                }
                if (b == '\n')
                {
                    break;
                }
                bytes.Add((byte)b);
            }
            if (bytes.Count > 0 && bytes[bytes.Count - 1] == '\r')
            {
                bytes.RemoveAt(bytes.Count - 1);
            }
            return bytes.ToArray();
        }

        public void Dispose()
        {
            _serial.Close();
        }
    }
}
