// Stand-in for the vendor framework's serial port (DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial).
// A normal port name ("COM3", "/dev/ttyUSB0") opens System.IO.Ports.SerialPort; a name "tcp:HOST:PORT" opens a
// TCP connection instead (a serial-over-network adapter, or a simulated instrument on this machine). The setting
// HATHOR_SERIAL_PORTS (environment, "COM7=tcp:127.0.0.1:5007;COM8=...") sends a port name to such an endpoint.
using System;
using System.IO;
using System.Net.Sockets;
using System.IO.Ports;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows
{
    public class Serial : IDisposable
    {
        public const string TcpPrefix = "tcp:";

        /// <summary>The setting that sends port names elsewhere: "NAME=TARGET" pairs separated by ';'.</summary>
        public const string PortMapSetting = "HATHOR_SERIAL_PORTS";

        public enum Parity
        {
            None = 0,
            Odd = 1,
            Even = 2,
            NoParity = None,
            NOPARITY = None,
        }

        public enum StopBits
        {
            One = 1,
            Two = 2,
            OnestopBit = One,
            ONESTOPBIT = One,
        }

        public enum Handshake
        {
            None = 0,
            XOnXOff = 1,
            RequestToSend = 2,
            noHandshake = None,
            NONE = None,
        }

        private readonly string _port;
        private readonly int _baudRate;
        private readonly Parity _parity;
        private readonly int _dataBits;
        private readonly StopBits _stopBits;
        private readonly Handshake _handshake;
        private readonly bool _dtrEnable;
        private SerialPort _serialPort;
        private TcpClient _tcpClient;

        public Serial(string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, bool dtrEnable)
        {
            _port = port;
            _baudRate = baudRate;
            _parity = parity;
            _dataBits = dataBits;
            _stopBits = stopBits;
            _handshake = handshake;
            _dtrEnable = dtrEnable;
        }

        public string PortName
        {
            get { return _port; }
        }

        /// <summary>The open line, or null before Open and after Close.</summary>
        public Stream Stream { get; private set; }

        public void Open()
        {
            var port = Resolve(_port);
            try
            {
                if (port != null && port.StartsWith(TcpPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    var endpoint = port.Substring(TcpPrefix.Length);
                    var colon = endpoint.LastIndexOf(':');
                    _tcpClient = new TcpClient();
                    _tcpClient.Connect(endpoint.Substring(0, colon), int.Parse(endpoint.Substring(colon + 1)));
                    _tcpClient.NoDelay = true;
                    Stream = _tcpClient.GetStream();
                }
                else
                {
                    _serialPort = new SerialPort(port, _baudRate, (System.IO.Ports.Parity)(int)_parity, _dataBits,
                        (System.IO.Ports.StopBits)(int)_stopBits);
                    _serialPort.Handshake = (System.IO.Ports.Handshake)(int)_handshake;
                    _serialPort.DtrEnable = _dtrEnable;
                    _serialPort.Open();
                    Stream = _serialPort.BaseStream;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is UnauthorizedAccessException
                                       || ex is ArgumentException || ex is FormatException || ex is InvalidOperationException)
            {
                Close();
                throw new Exceptions.ConnectFailedSensorException(string.Format("Cannot open port {0}: {1}", _port, ex.Message));
            }
        }

        /// <summary>The port the name stands for under the PortMapSetting, or the name itself.</summary>
        private static string Resolve(string port)
        {
            var map = Environment.GetEnvironmentVariable(PortMapSetting);
            if (string.IsNullOrEmpty(map) || port == null)
            {
                return port;
            }
            foreach (var entry in map.Split(';'))
            {
                var separator = entry.IndexOf('=');
                if (separator > 0 && string.Equals(entry.Substring(0, separator).Trim(), port, StringComparison.OrdinalIgnoreCase))
                {
                    return entry.Substring(separator + 1).Trim();
                }
            }
            return port;
        }

        public void Close()
        {
            Stream = null;
            _serialPort?.Close();
            _serialPort = null;
            _tcpClient?.Close();
            _tcpClient = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
